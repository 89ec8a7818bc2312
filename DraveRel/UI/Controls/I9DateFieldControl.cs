using System;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A date field of the I-9 forms: a date picker that opens at DefaultDate while Date is empty,
    /// writes the picked day to Date and shows ErrorMessage under it. FocusedField is the form
    /// field the page marks as focused while the picker is used.
    /// </summary>
    public class I9DateFieldControl : ContentView
    {
        public static readonly BindableProperty DateProperty =
            BindableProperty.Create(nameof(Date), typeof(DateTime?), typeof(I9DateFieldControl), null, BindingMode.TwoWay,
                propertyChanged: (bindable, _, value) => ((I9DateFieldControl)bindable).ShowDate());

        public static readonly BindableProperty ErrorMessageProperty =
            BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(I9DateFieldControl), null,
                propertyChanged: (bindable, _, value) => ((I9DateFieldControl)bindable)._error.Text = (string)value);

        public static readonly BindableProperty FocusedFieldProperty =
            BindableProperty.Create(nameof(FocusedField), typeof(object), typeof(I9DateFieldControl), null, BindingMode.TwoWay);

        private readonly DatePicker _picker = new DatePicker();
        private readonly Label _error = new Label();

        public I9DateFieldControl()
        {
            _picker.DateSelected += (sender, e) => Date = e.NewDate;
            // The picker carries the control's x:Name (StyleId), so it can be found by that name.
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(StyleId)) _picker.StyleId = StyleId;
            };
            Content = new StackLayout { Children = { _picker, _error } };
        }

        public DateTime? Date
        {
            get => (DateTime?)GetValue(DateProperty);
            set => SetValue(DateProperty, value);
        }

        public string ErrorMessage
        {
            get => (string)GetValue(ErrorMessageProperty);
            set => SetValue(ErrorMessageProperty, value);
        }

        public object FocusedField
        {
            get => GetValue(FocusedFieldProperty);
            set => SetValue(FocusedFieldProperty, value);
        }

        public DateTime DefaultDate
        {
            get => _picker.Date;
            set
            {
                if (Date == null)
                    _picker.Date = value;
            }
        }

        private void ShowDate()
        {
            if (Date.HasValue)
                _picker.Date = Date.Value;
        }
    }
}
