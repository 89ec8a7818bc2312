/*
 * A TimePicker that carries extra bindable settings for a header text, focusing the current time,
 * a date, a 24-hour flag and a minute interval. It also gives code outside the control a way to
 * talk to it. One integer callback can be registered and later invoked, and two events can be
 * raised on demand. The control never calls these members itself, so every call must come from
 * outside.
 */
using System;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class Custom24HrTimePicker : TimePicker
    {
        public static BindableProperty PickerHeaderTextProperty = BindableProperty.Create(propertyName: nameof(PickerHeaderText),
        returnType: typeof(string), declaringType: typeof(Custom24HrTimePicker), propertyChanged: null,
        defaultBindingMode: BindingMode.TwoWay, defaultValue: string.Empty);
        public static readonly BindableProperty FocusCurrenttimeProperty =
        BindableProperty.Create(propertyName: nameof(FocusCurrenttime),
       returnType: typeof(bool), declaringType: typeof(Custom24HrTimePicker), defaultValue: false, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// A static initializer sets this default. It is today's date when the type is first
        /// initialized, not when each picker is built.
        /// </summary>
        public static readonly BindableProperty DateTimeProperty =
        BindableProperty.Create(propertyName: nameof(DateAndTime),
       returnType: typeof(DateTime), declaringType: typeof(Custom24HrTimePicker), defaultValue: DateTime.Now.Date, defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty Is24HrProperty =
BindableProperty.Create(propertyName: nameof(Is24HrProperty),
returnType: typeof(bool), declaringType: typeof(Custom24HrTimePicker), defaultValue: true, defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Defaults to 1, meaning each minute can be chosen.
        /// </summary>
        public static readonly BindableProperty PickerMinutIntervalProperty =
BindableProperty.Create(propertyName: nameof(PickerMinutIntervalProperty),
returnType: typeof(int), declaringType: typeof(Custom24HrTimePicker), defaultValue: 1, defaultBindingMode: BindingMode.TwoWay);


        public string PickerHeaderText
        {
            get { return (string)GetValue(PickerHeaderTextProperty); }
            set { SetValue(PickerHeaderTextProperty, value); }
        }

        public bool FocusCurrenttime
        {
            get { return (bool)GetValue(FocusCurrenttimeProperty); }
            set { SetValue(FocusCurrenttimeProperty, value); }
        }

        public DateTime DateAndTime
        {
            get { return (DateTime)GetValue(DateTimeProperty); }
            set { SetValue(DateTimeProperty, value); }
        }


        public bool Is24Hr
        {
            get { return (bool)GetValue(Is24HrProperty); }
            set { SetValue(Is24HrProperty, value); }
        }

        public int PickerMinutInterval
        {
            get { return (int)GetValue(PickerMinutIntervalProperty); }
            set { SetValue(PickerMinutIntervalProperty, value); }
        }

        public event EventHandler OKButtonClick;
        public event EventHandler openDialog;
        /// <summary>
        /// Holds at most one callback, and each RegisterAction call replaces the previous one.
        /// </summary>
        private System.Action<int> action;


        public Custom24HrTimePicker()
        {

        }
        public void RegisterAction(System.Action<int> callback)
        {
            action = callback;
        }

        /// <summary>
        /// Drops the callback reference, after which InvokeAction does nothing until a new
        /// registration.
        /// </summary>
        public void Cleanup()
        {
            action = null;
        }

        /// <summary>
        /// Passes data on only when a callback exists and data is zero or more. For example,
        /// InvokeAction(-1) returns without calling anything.
        /// </summary>
        public void InvokeAction(int data)
        {
            if (action == null || data < 0)
                return;
            action(data);
        }

        /// <summary>
        /// Raises the event with null EventArgs, and does nothing when there are no subscribers.
        /// </summary>
        public void OKButtonClicked()
        {
            OKButtonClick?.Invoke(this, null);
        }
        public void RaisedOpenDialog()
        {
            openDialog?.Invoke(this, null);
        }
    }
}
