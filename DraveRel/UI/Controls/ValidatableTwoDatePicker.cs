/*
 * Offers a picker with exactly two entries, the calendar day of StartDate and the day after, and
 * maps the chosen entry back to a DateTime in SelectedItem. Setting StartDate rebuilds both the
 * date list and the labels shown. Any change to StartDate or SelectedItem works out the picker's
 * index again from SelectedItem, so the two stay matched.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A labelled choice between StartDate and the day after it (for shifts that run past
    /// midnight), with its validation message.
    /// </summary>
    public class ValidatableTwoDatePicker : ValidatableControlBase
    {
        public static readonly BindableProperty PickerLabelTextProperty =
            BindableProperty.Create(nameof(PickerLabelText), typeof(string), typeof(ValidatableTwoDatePicker), default(string),
                propertyChanged: (b, o, n) => ((ValidatableTwoDatePicker)b).SetHeading((string)n));

        public static readonly BindableProperty StartDateProperty =
            BindableProperty.Create(nameof(StartDate), typeof(DateTime), typeof(ValidatableTwoDatePicker), default(DateTime),
                propertyChanged: (b, o, n) => ((ValidatableTwoDatePicker)b).UpdateItems());

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(DateTime?), typeof(ValidatableTwoDatePicker), default(DateTime?), BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((ValidatableTwoDatePicker)b).UpdateSelection());

        private readonly Picker picker;
        /// <summary>
        /// Holds the DateTimes behind the picker's text labels, in the same order; it is empty
        /// until StartDate is first set to a value other than its default.
        /// </summary>
        private List<DateTime> dates = new List<DateTime>();

        public ValidatableTwoDatePicker() : this(new Picker())
        {
        }

        private ValidatableTwoDatePicker(Picker picker) : base(picker)
        {
            this.picker = picker;
            picker.SelectedIndexChanged += (sender, e) =>
            {
                // A picked index stores the midnight DateTime for that day; index 1 stores
                // StartDate's date plus one day.
                if (picker.SelectedIndex >= 0) SelectedItem = dates[picker.SelectedIndex];
            };
        }

        public string PickerLabelText { get => (string)GetValue(PickerLabelTextProperty); set => SetValue(PickerLabelTextProperty, value); }

        public DateTime StartDate { get => (DateTime)GetValue(StartDateProperty); set => SetValue(StartDateProperty, value); }

        public DateTime? SelectedItem { get => (DateTime?)GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }

        private void UpdateItems()
        {
            dates = new List<DateTime> { StartDate.Date, StartDate.Date.AddDays(1) };
            // Each label shows the short weekday name, the short month name and the day number of
            // its date, in the current culture.
            picker.ItemsSource = dates.ConvertAll(date => date.ToString("ddd, MMM d"));
            UpdateSelection();
        }

        private void UpdateSelection()
        {
            // Only the date part is compared, so a SelectedItem at any time on the day after
            // StartDate selects the second entry; a null value or a day outside the two clears the
            // selection to -1.
            picker.SelectedIndex = SelectedItem.HasValue ? dates.IndexOf(SelectedItem.Value.Date) : -1;
        }
    }
}
