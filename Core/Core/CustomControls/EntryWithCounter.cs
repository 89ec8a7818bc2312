/*
 * Wraps an Entry and a Label stacked under it, keeping the Entry's text, placeholder, length limit
 * and focus in step with bindable properties. Typed text flows out through Value. A Value set from
 * outside flows back into the Entry, whose TextChanged then refreshes the counter.
 */
using Xamarin.Forms;

namespace Core.CustomControls
{
    /// <summary>
    /// An entry with a "typed/maximum" counter under it; Value follows the text, and SetFocused
    /// focuses the entry when it turns true.
    /// </summary>
    public class EntryWithCounter : StackLayout
    {
        /// <summary>
        /// Value and the Entry's TextChanged handler feed each other; the round trip ends because
        /// setting an equal value raises no further change.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(string), typeof(EntryWithCounter), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((EntryWithCounter)b).entry.Text = (string)n);

        /// <summary>
        /// The default of int.MaxValue leaves the Entry effectively unlimited, and the counter then
        /// reads like "3/2147483647".
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty =
            BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(EntryWithCounter), int.MaxValue,
                propertyChanged: (b, o, n) => ((EntryWithCounter)b).UpdateCounter());

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(EntryWithCounter), null,
                propertyChanged: (b, o, n) => ((EntryWithCounter)b).entry.Placeholder = (string)n);

        /// <summary>
        /// Only a change to true focuses; setting true while it is already true raises no change,
        /// so it has to go back to false before it can focus again.
        /// </summary>
        public static readonly BindableProperty SetFocusedProperty =
            BindableProperty.Create(nameof(SetFocused), typeof(bool), typeof(EntryWithCounter), false,
                propertyChanged: (b, o, n) => { if ((bool)n) ((EntryWithCounter)b).entry.Focus(); });

        readonly Entry entry = new Entry();
        readonly Label counter = new Label { HorizontalOptions = LayoutOptions.End, FontSize = 12 };

        public EntryWithCounter()
        {
            entry.TextChanged += (s, e) =>
            {
                Value = e.NewTextValue;
                UpdateCounter();
            };
            Children.Add(entry);
            Children.Add(counter);
            UpdateCounter();
        }

        public string Value { get => (string)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public bool SetFocused { get => (bool)GetValue(SetFocusedProperty); set => SetValue(SetFocusedProperty, value); }

        void UpdateCounter()
        {
            entry.MaxLength = MaxLength;
            // With MaxLength 20 and the text "hello" this shows "5/20"; null text, as before any
            // typing, counts as 0.
            counter.Text = $"{entry.Text?.Length ?? 0}/{MaxLength}";
        }
    }
}
