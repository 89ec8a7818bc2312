/*
 * Wraps a Picker in the shared validatable layout and exposes its list, selection and title as
 * bindable properties. ItemsSource, Placeholder, SelectedItem and SelectedIndex are forwarded into
 * the picker as they change. Every selection change in the picker is written back into both
 * SelectedIndex and SelectedItem, so either one can be bound two-way.
 */
using System.Collections;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A labelled picker with its validation message; Placeholder is the picker's title.
    /// </summary>
    public class ValidatablePicker : ValidatableControlBase
    {
        public static readonly BindableProperty PickerLabelTextProperty =
            BindableProperty.Create(nameof(PickerLabelText), typeof(string), typeof(ValidatablePicker), default(string),
                propertyChanged: (b, o, n) => ((ValidatablePicker)b).SetHeading((string)n));

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(ValidatablePicker), default(IList),
                propertyChanged: (b, o, n) => ((ValidatablePicker)b).picker.ItemsSource = (IList)n);

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ValidatablePicker), default(object), BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((ValidatablePicker)b).picker.SelectedItem = n);

        /// <summary>
        /// -1 means nothing is selected and is the starting value, so the callback does not run
        /// until a different index is set.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(ValidatablePicker), -1, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((ValidatablePicker)b).picker.SelectedIndex = (int)n);

        /// <summary>
        /// Placeholder becomes the picker's Title.
        /// </summary>
        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(ValidatablePicker), default(string),
                propertyChanged: (b, o, n) => ((ValidatablePicker)b).picker.Title = (string)n);

        private readonly Picker picker;

        public ValidatablePicker() : this(new Picker())
        {
        }

        private ValidatablePicker(Picker picker) : base(picker)
        {
            this.picker = picker;
            picker.SelectedIndexChanged += (sender, e) =>
            {
                // Both properties are set from the picker's own state; writing them pushes the
                // same values back into the picker, which leaves its selection as it is, so the
                // exchange stops here.
                SelectedIndex = picker.SelectedIndex;
                // SelectedIndex is written first, so a handler reacting to SelectedItem already
                // sees the matching index.
                SelectedItem = picker.SelectedItem;
            };
        }

        public string PickerLabelText { get => (string)GetValue(PickerLabelTextProperty); set => SetValue(PickerLabelTextProperty, value); }

        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }

        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
    }
}
