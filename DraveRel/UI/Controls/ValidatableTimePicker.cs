/*
 * Wraps a TimePicker in the shared validatable layout and mirrors its time into a nullable Time.
 * It watches the picker's Time property and copies each new value into Time. A Time set from
 * outside is pushed into the picker.
 */
using System;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A labelled time picker with its validation message; Time stays null until a time is picked.
    /// </summary>
    public class ValidatableTimePicker : ValidatableControlBase
    {
        public static readonly BindableProperty PickerLabelTextProperty =
            BindableProperty.Create(nameof(PickerLabelText), typeof(string), typeof(ValidatableTimePicker), default(string),
                propertyChanged: (b, o, n) => ((ValidatableTimePicker)b).SetHeading((string)n));

        /// <summary>
        /// A null Time leaves the picker showing its current time.
        /// </summary>
        public static readonly BindableProperty TimeProperty =
            BindableProperty.Create(nameof(Time), typeof(TimeSpan?), typeof(ValidatableTimePicker), default(TimeSpan?), BindingMode.TwoWay,
                propertyChanged: (b, o, n) => { if (n is TimeSpan time) ((ValidatableTimePicker)b).picker.Time = time; });

        private readonly TimePicker picker;

        public ValidatableTimePicker() : this(new TimePicker())
        {
        }

        private ValidatableTimePicker(TimePicker picker) : base(picker)
        {
            this.picker = picker;
            picker.PropertyChanged += (sender, e) =>
            {
                // Only a change of the picker's time is reported, so accepting the time it already
                // shows leaves Time null.
                if (e.PropertyName == TimePicker.TimeProperty.PropertyName) Time = picker.Time;
            };
        }

        public string PickerLabelText { get => (string)GetValue(PickerLabelTextProperty); set => SetValue(PickerLabelTextProperty, value); }

        public TimeSpan? Time { get => (TimeSpan?)GetValue(TimeProperty); set => SetValue(TimeProperty, value); }
    }
}
