// Stand-in for Syncfusion.SfCalendar.XForms.SfCalendar: a month calendar that keeps its shown month, selection, limits and events, and raises its events; it draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfCalendar.XForms
{
    public class SfCalendar : View
    {
        public static readonly BindableProperty DataSourceProperty =
            BindableProperty.Create(nameof(DataSource), typeof(CalendarEventCollection), typeof(SfCalendar), null, BindingMode.TwoWay);

        DateTime? selectedDate;
        List<DateTime> selectedDates = new List<DateTime>();
        DateTime displayDate = DateTime.Today;

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;
        public event EventHandler<MonthChangedEventArgs> MonthChanged;
        public event EventHandler<CalendarTappedEventArgs> OnCalendarTapped;
        public event EventHandler<MonthCell> OnMonthCellLoaded;

        public CalendarEventCollection DataSource
        {
            get => (CalendarEventCollection)GetValue(DataSourceProperty);
            set => SetValue(DataSourceProperty, value);
        }

        public ViewMode ViewMode { get; set; }
        public SelectionMode SelectionMode { get; set; }
        public InlineViewMode InlineViewMode { get; set; }
        public bool ShowInlineEvents { get; set; }
        public int MaximumEventIndicatorCount { get; set; }
        public MonthViewSettings MonthViewSettings { get; set; } = new MonthViewSettings();
        public string[] CustomDayLabels { get; set; }
        public int FirstDayofWeek { get; set; }
        public double HeaderHeight { get; set; }
        public double NavigationArrowThickness { get; set; }
        public double NavigationButtonHeight { get; set; }
        public double NavigationButtonWidth { get; set; }
        public bool NavigateToMonthOnInActiveDatesSelection { get; set; }
        public bool ShowNavigationButtons { get; set; }
        public bool ShowYearView { get; set; }
        public DateTime MinDate { get; set; } = DateTime.MinValue;
        public DateTime MaxDate { get; set; } = DateTime.MaxValue;
        public List<DateTime> BlackoutDates { get; set; } = new List<DateTime>();

        /// <summary>A day inside the month shown.</summary>
        public DateTime DisplayDate => displayDate;

        /// <summary>Setting it shows that date's month, raising MonthChanged when the month differs.</summary>
        public DateTime MoveToDate
        {
            get => displayDate;
            set => ShowMonthOf(value);
        }

        /// <summary>The single selected day (DateTime.MinValue before any). Setting it raises SelectionChanged.</summary>
        public DateTime SelectedDate
        {
            get => selectedDate ?? DateTime.MinValue;
            set
            {
                var removed = selectedDate.HasValue && selectedDate.Value.Date != value.Date ? new List<DateTime> { selectedDate.Value } : new List<DateTime>();
                var changed = !selectedDate.HasValue || selectedDate.Value != value;
                selectedDate = value;
                if (SelectionMode == SelectionMode.SingleSelection)
                    selectedDates = new List<DateTime> { value };
                if (changed)
                    SelectionChanged?.Invoke(this, new SelectionChangedEventArgs { DateAdded = new List<DateTime> { value }, DateRemoved = removed });
            }
        }

        /// <summary>The selected days. Setting it raises SelectionChanged with the days added and removed.</summary>
        public List<DateTime> SelectedDates
        {
            get => selectedDates;
            set
            {
                var next = value ?? new List<DateTime>();
                var added = next.Where(d => !selectedDates.Any(o => o.Date == d.Date)).ToList();
                var removed = selectedDates.Where(o => !next.Any(d => d.Date == o.Date)).ToList();
                selectedDates = next;
                if (added.Count > 0 || removed.Count > 0)
                    SelectionChanged?.Invoke(this, new SelectionChangedEventArgs { DateAdded = added, DateRemoved = removed });
            }
        }

        /// <summary>Lays the shown month out again: OnMonthCellLoaded for each of its days.</summary>
        public void Refresh()
        {
            var first = new DateTime(displayDate.Year, displayDate.Month, 1);
            // Cells are raised only for the days of the shown month. The Syncfusion month view
            // also lays out cells for the leading and trailing days of the neighbouring months,
            // which PreviousMonthTextColor and PreviousMonthBackgroundColor style.
            for (var day = first; day.Month == first.Month; day = day.AddDays(1))
                OnMonthCellLoaded?.Invoke(this, new MonthCell { Date = day, BorderColor = MonthViewSettings?.BorderColor ?? Color.Default });
        }

        /// <summary>What a finger on a day cell does: OnCalendarTapped, then the selection by SelectionMode
        /// (a day outside MinDate..MaxDate or blacked out is not selected).</summary>
        public void TapDate(DateTime date)
        {
            OnCalendarTapped?.Invoke(this, new CalendarTappedEventArgs { Calendar = this, datetime = date });
            if (!IsEnabled || date.Date < MinDate.Date || date.Date > MaxDate.Date || (BlackoutDates?.Any(d => d.Date == date.Date) ?? false))
                return;
            if (NavigateToMonthOnInActiveDatesSelection)
                ShowMonthOf(date);
            if (SelectionMode == SelectionMode.SingleSelection)
            {
                SelectedDate = date;
                return;
            }
            var next = new List<DateTime>(selectedDates);
            var added = next.RemoveAll(d => d.Date == date.Date) == 0;
            if (added)
                next.Add(date);
            selectedDate = added ? date : (DateTime?)null;
            SelectedDates = next;
        }

        void ShowMonthOf(DateTime date)
        {
            var previous = displayDate;
            displayDate = date;
            if (previous.Year == date.Year && previous.Month == date.Month)
                return;
            MonthChanged?.Invoke(this, new MonthChangedEventArgs { PreviousValue = previous, CurrentValue = date });
            Refresh();
        }
    }
}
