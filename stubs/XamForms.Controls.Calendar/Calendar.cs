// Stand-in for XamForms.Controls.Calendar (Calendar, SpecialDate, DateTimeEventArgs): a month calendar that keeps its shown month, selection, limits and special dates, and raises its click events; it draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace XamForms.Controls
{
    public class DateTimeEventArgs : EventArgs
    {
        public DateTime DateTime { get; set; }
    }

    public class SpecialDate
    {
        public SpecialDate(DateTime date) { Date = date; }

        public DateTime Date { get; set; }
        public Color TextColor { get; set; }
        public Color BackgroundColor { get; set; }
        public bool Selectable { get; set; }
    }

    public class Calendar : View
    {
        public static readonly BindableProperty SelectedDatesProperty = BindableProperty.Create(nameof(SelectedDates), typeof(List<DateTime>), typeof(Calendar), null, BindingMode.TwoWay);

        public event EventHandler<DateTimeEventArgs> DateClicked;
        public event EventHandler<DateTimeEventArgs> LeftArrowClicked;
        public event EventHandler<DateTimeEventArgs> RightArrowClicked;

        public List<DateTime> SelectedDates { get => (List<DateTime>)GetValue(SelectedDatesProperty); set => SetValue(SelectedDatesProperty, value); }
        /// <summary>
        /// A plain property here, so setting it raises no property-changed notification and a
        /// binding to it never updates, unlike the library, where SelectedDate, StartDate and
        /// SpecialDates are bindable properties.
        /// </summary>
        public DateTime? SelectedDate { get; set; }
        public List<SpecialDate> SpecialDates { get; set; } = new List<SpecialDate>();
        /// <summary>First day of the month shown.</summary>
        public DateTime StartDate { get; set; } = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        public DateTime MinDate { get; set; } = DateTime.MinValue;
        public DateTime MaxDate { get; set; } = DateTime.MaxValue;
        public bool DisableDatesLimitToMaxMinRange { get; set; }
        public bool MultiSelectDates { get; set; }
        public bool ShowInBetweenMonthLabels { get; set; }

        public double DatesFontSize { get; set; }
        public double DisabledFontSize { get; set; }
        public double SelectedFontSize { get; set; }
        public double WeekdaysFontSize { get; set; }
        public double TitleLabelFontSize { get; set; }
        public double TitleLeftArrowFontSize { get; set; }
        public double TitleRightArrowFontSize { get; set; }
        public FontAttributes TitleLabelFontAttributes { get; set; }
        public string DatesFontFamily { get; set; }
        public string DisabledFontFamily { get; set; }
        public string SelectedFontFamily { get; set; }
        public string WeekdaysFontFamily { get; set; }
        public string TitleLabelFontFamily { get; set; }
        public string TitleLeftArrowFontFamily { get; set; }
        public string TitleRightArrowFontFamily { get; set; }
        public string DatesFontFamilyOutsideMonth { get; set; }
        public string TitleLabelFormat { get; set; } = "MMM yyyy";
        public Color BorderColor { get; set; }
        public Color DisabledBorderColor { get; set; }
        public Color SelectedBorderColor { get; set; }
        public int SelectedBorderWidth { get; set; }
        public Color TitleLabelTextColor { get; set; }
        public Color TitleLeftArrowTextColor { get; set; }
        public Color TitleRightArrowTextColor { get; set; }
        public Color DatesTextColor { get; set; }
        public Color SelectedTextColor { get; set; }
        public Color DisabledTextColor { get; set; }
        public Color DatesTextColorOutsideMonth { get; set; }
        public Color DisabledBackgroundColor { get; set; }
        public Color WeekdaysBackgroundColor { get; set; }
        public Color TitleLeftArrowBackgroundColor { get; set; }
        public Color TitleRightArrowBackgroundColor { get; set; }
        public Color SelectedBackgroundColor { get; set; }
        public Color DatesBackgroundColor { get; set; }

        /// <summary>What a finger on a date button does. A date outside MinDate..MaxDate (when limited) or on an unselectable
        /// special date does nothing; otherwise it becomes SelectedDate, is toggled in (or, without MultiSelectDates, replaces)
        /// SelectedDates, and DateClicked is raised.</summary>
        public void TapDate(DateTime date)
        {
            date = date.Date;
            if (!IsEnabled
                || (DisableDatesLimitToMaxMinRange && (date < MinDate.Date || date > MaxDate.Date))
                || SpecialDates.Any(s => s.Date.Date == date && !s.Selectable))
                return;
            SelectedDate = date;
            var dates = MultiSelectDates ? new List<DateTime>(SelectedDates ?? new List<DateTime>()) : new List<DateTime>();
            if (dates.RemoveAll(d => d.Date == date) == 0)
                dates.Add(date);
            SelectedDates = dates;
            DateClicked?.Invoke(this, new DateTimeEventArgs { DateTime = date });
        }

        /// <summary>The left arrow: shows the month before and raises LeftArrowClicked with its first day.</summary>
        public void TapLeftArrow()
        {
            StartDate = StartDate.AddMonths(-1);
            LeftArrowClicked?.Invoke(this, new DateTimeEventArgs { DateTime = StartDate });
        }

        /// <summary>The right arrow: shows the month after and raises RightArrowClicked with its first day.</summary>
        public void TapRightArrow()
        {
            StartDate = StartDate.AddMonths(1);
            RightArrowClicked?.Invoke(this, new DateTimeEventArgs { DateTime = StartDate });
        }
    }
}
