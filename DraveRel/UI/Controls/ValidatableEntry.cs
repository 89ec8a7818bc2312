/*
 * Wraps an Entry in the shared validatable layout, keeps its text in two-way sync with Text, and
 * can reformat input to fit Mask. Every change of the entry's text, whether typed or pushed in
 * from Text, goes through ApplyMask. If masking alters the text, the masked text is written back
 * into the entry, which raises the change again, and only then does Text receive the masked value.
 * A value the view model sets is therefore replaced by its masked form through the two-way
 * binding.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A labelled entry with its validation message. With a Mask such as "XXX-XX-XXXX", typed
    /// characters fill the X places and the other mask characters are inserted between them.
    /// </summary>
    public class ValidatableEntry : ValidatableControlBase
    {
        public static readonly BindableProperty EntryLabelTextProperty =
            BindableProperty.Create(nameof(EntryLabelText), typeof(string), typeof(ValidatableEntry), default(string),
                propertyChanged: (b, o, n) => ((ValidatableEntry)b).SetHeading((string)n));

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ValidatableEntry), default(string), BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((ValidatableEntry)b).entry.Text = (string)n);

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(ValidatableEntry), default(string),
                propertyChanged: (b, o, n) => ((ValidatableEntry)b).entry.Placeholder = (string)n);

        public static readonly BindableProperty MaxLengthProperty =
            BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(ValidatableEntry), int.MaxValue,
                propertyChanged: (b, o, n) => ((ValidatableEntry)b).entry.MaxLength = (int)n);

        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(ValidatableEntry), Keyboard.Default,
                propertyChanged: (b, o, n) => ((ValidatableEntry)b).entry.Keyboard = (Keyboard)n);

        public static readonly BindableProperty ReturnTypeProperty =
            BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(ValidatableEntry), ReturnType.Default,
                propertyChanged: (b, o, n) => ((ValidatableEntry)b).entry.ReturnType = (ReturnType)n);

        /// <summary>
        /// Stored only; it is read on each text change, so a new mask applies from the next edit
        /// and not to the text already shown.
        /// </summary>
        public static readonly BindableProperty MaskProperty =
            BindableProperty.Create(nameof(Mask), typeof(string), typeof(ValidatableEntry), default(string));

        private readonly Entry entry;

        public ValidatableEntry() : this(new Entry())
        {
        }

        private ValidatableEntry(Entry entry) : base(entry)
        {
            this.entry = entry;
            entry.TextChanged += (sender, e) =>
            {
                // With mask "XXX-XX-XXXX", typing "1234" gives "123-4", which differs, so it goes
                // back into the entry. The second pass sees "123-4", strips the '-', rebuilds the
                // same "123-4" and stores it in Text.
                var text = ApplyMask(e.NewTextValue);
                if (text != e.NewTextValue)
                    entry.Text = text;
                else
                    Text = text;
            };
        }

        public string EntryLabelText { get => (string)GetValue(EntryLabelTextProperty); set => SetValue(EntryLabelTextProperty, value); }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }

        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }

        public Keyboard Keyboard { get => (Keyboard)GetValue(KeyboardProperty); set => SetValue(KeyboardProperty, value); }

        public ReturnType ReturnType { get => (ReturnType)GetValue(ReturnTypeProperty); set => SetValue(ReturnTypeProperty, value); }

        public string Mask { get => (string)GetValue(MaskProperty); set => SetValue(MaskProperty, value); }

        private string ApplyMask(string text)
        {
            // No mask, or null or empty text, passes through unchanged.
            if (string.IsNullOrEmpty(Mask) || string.IsNullOrEmpty(text)) return text;

            // Keeps only characters that are not mask literals, plus a typed 'X'. A '-' typed by
            // the user or left over from earlier formatting is dropped and then reinserted from
            // the mask, so deleting a separator just brings it back.
            var typed = new Queue<char>(text.Where(c => Mask.IndexOf(c) < 0 || c == 'X'));
            var masked = new StringBuilder();
            foreach (var m in Mask)
            {
                // Stopping when input runs out means a literal appears only once a character
                // follows it, so "123" stays "123" and does not become "123-". Input beyond the
                // mask's X places is dropped; ten digits against nine X places keep nine.
                if (typed.Count == 0) break;
                masked.Append(m == 'X' ? typed.Dequeue() : m);
            }
            return masked.ToString();
        }
    }
}
