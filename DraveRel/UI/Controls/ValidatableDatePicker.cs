/*
 * Wraps a DatePicker in the shared validatable layout and mirrors its date into a nullable Date. A
 * picked date is written to Date, and a Date set from outside is pushed back into the picker.
 * Because the picker only reports a change of value, that round trip settles after one step.
 */
using System;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A labelled date picker with its validation message. With MustBe18 the latest date offered
    /// is eighteen years ago today.
    /// </summary>
    public class ValidatableDatePicker : ValidatableControlBase
    {
        public static readonly BindableProperty PickerLabelTextProperty =
            BindableProperty.Create(nameof(PickerLabelText), typeof(string), typeof(ValidatableDatePicker), default(string),
                propertyChanged: (b, o, n) => ((ValidatableDatePicker)b).SetHeading((string)n));

        /// <summary>
        /// A null Date leaves the picker showing its current date instead of clearing it.
        /// </summary>
        public static readonly BindableProperty DateProperty =
            BindableProperty.Create(nameof(Date), typeof(DateTime?), typeof(ValidatableDatePicker), default(DateTime?), BindingMode.TwoWay,
                propertyChanged: (b, o, n) => { if (n is DateTime date) ((ValidatableDatePicker)b).picker.Date = date; });

        /// <summary>
        /// The limit is computed from today's date at the moment MustBe18 changes and is not
        /// recomputed later; turning the flag off sets the limit to DateTime.MaxValue, so no upper
        /// limit applies.
        /// </summary>
        public static readonly BindableProperty MustBe18Property =
            BindableProperty.Create(nameof(MustBe18), typeof(bool), typeof(ValidatableDatePicker), false,
                propertyChanged: (b, o, n) => ((ValidatableDatePicker)b).picker.MaximumDate = (bool)n ? DateTime.Today.AddYears(-18) : DateTime.MaxValue);

        private readonly DatePicker picker;

        /// <summary>
        /// The picker is created here and passed through a private constructor so the same instance
        /// can be handed to the base constructor and also kept in the field.
        /// </summary>
        public ValidatableDatePicker() : this(new DatePicker())
        {
        }

        private ValidatableDatePicker(DatePicker picker) : base(picker)
        {
            this.picker = picker;
            // DateSelected fires only when the date changes, so confirming the date the picker
            // already shows leaves Date null.
            picker.DateSelected += (sender, e) => Date = e.NewDate;
        }

        public string PickerLabelText { get => (string)GetValue(PickerLabelTextProperty); set => SetValue(PickerLabelTextProperty, value); }

        public DateTime? Date { get => (DateTime?)GetValue(DateProperty); set => SetValue(DateProperty, value); }

        public bool MustBe18 { get => (bool)GetValue(MustBe18Property); set => SetValue(MustBe18Property, value); }
    }
}
