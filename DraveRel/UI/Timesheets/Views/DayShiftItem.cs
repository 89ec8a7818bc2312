/*
 * A code-built day cell for the My Shifts strip that takes its data from the ShiftDaysModel it is
 * given and reports taps to its owner through OnSelected.
 */
using System;
using DraveRel.UI.Timesheets.ViewModels;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.Views
{
    /// <summary>
    /// A day of the My Shifts day strip: weekday and day number, green when selected. A tap raises
    /// OnSelected with the day as the tap's parameter.
    /// </summary>
    public class DayShiftItem : ContentView
    {
        /// <summary>
        /// Setting the day rebinds the frame built in the constructor, so the labels and the
        /// selection trigger follow the new day.
        /// </summary>
        public static readonly BindableProperty ShiftDaysModelProperty = BindableProperty.Create(
            nameof(ShiftDaysModel), typeof(ShiftDaysModel), typeof(DayShiftItem), null,
            propertyChanged: (b, o, n) => ((DayShiftItem)b).Content.BindingContext = n);

        public event EventHandler OnSelected;

        public ShiftDaysModel ShiftDaysModel
        {
            get => (ShiftDaysModel)GetValue(ShiftDaysModelProperty);
            set => SetValue(ShiftDaysModelProperty, value);
        }

        public DayShiftItem()
        {
            var dayName = new Label { HorizontalTextAlignment = TextAlignment.Center, FontSize = 12 };
            dayName.SetBinding(Label.TextProperty, "DayName");
            var dayNumber = new Label { HorizontalTextAlignment = TextAlignment.Center, FontSize = 18 };
            dayNumber.SetBinding(Label.TextProperty, "DayNumber");
            var frame = new Frame { WidthRequest = 55, Padding = 5, HasShadow = false, BackgroundColor = Colors.WhiteColor, Content = new StackLayout { Spacing = 0, Children = { dayName, dayNumber } } };
            // Green while IsSelected is true; the frame returns to white when it turns false.
            frame.Triggers.Add(new DataTrigger(typeof(Frame)) { Binding = new Binding("IsSelected"), Value = true, Setters = { new Setter { Property = BackgroundColorProperty, Value = Colors.PrimaryGreen } } });
            var tap = new TapGestureRecognizer();
            // The tapped day travels as the event argument's Parameter, with the item as sender.
            tap.Tapped += (s, e) => OnSelected?.Invoke(this, new TappedEventArgs(ShiftDaysModel));
            frame.GestureRecognizers.Add(tap);
            Content = frame;
        }
    }
}
