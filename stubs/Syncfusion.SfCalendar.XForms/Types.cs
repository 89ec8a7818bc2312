// Stand-in for Syncfusion.SfCalendar.XForms' settings, events and enums (MonthViewSettings, CalendarInlineEvent, CalendarEventCollection, event args).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfCalendar.XForms
{
    /// <summary>
    /// This enum has only single and multiple selection, while the Syncfusion SelectionMode also
    /// offers range selection.
    /// </summary>
    public enum SelectionMode { SingleSelection, MultiSelection }
    public enum ViewMode { MonthView, YearView }
    public enum InlineViewMode { Inline, Agenda }
    public enum CellGridOptions { None, HorizontalLines, VerticalLines, Both }
    public enum SelectionShape { Fill, Circle }
    public enum DateTextAlignment { Center, TopLeft }
    public enum DayLabelTextAlignment { Left, Start, Center }

    /// <summary>How the month view is drawn; the values are kept for a renderer.</summary>
    public class MonthViewSettings
    {
        public Color BlackoutColor { get; set; }
        public Color BorderColor { get; set; }
        public CellGridOptions CellGridOptions { get; set; }
        public Color DateSelectionColor { get; set; }
        public DateTextAlignment DateTextAlignment { get; set; }
        public Font DayCellFont { get; set; }
        public string DayCellFontFamily { get; set; }
        public Color DayHeaderBackgroundColor { get; set; }
        public string DayHeaderFontFamily { get; set; }
        public double DayHeight { get; set; }
        public DayLabelTextAlignment DayLabelTextAlignment { get; set; }
        public Color DisabledTextColor { get; set; }
        public Color HeaderBackgroundColor { get; set; }
        public Font HeaderFont { get; set; }
        public string HeaderFontFamily { get; set; }
        public Color HeaderTextColor { get; set; }
        public Color PreviousMonthBackgroundColor { get; set; }
        public Color PreviousMonthTextColor { get; set; }
        public Color SelectedDayTextColor { get; set; }
        public SelectionShape SelectionShape { get; set; }
        public Color TodayTextColor { get; set; }
    }

    public class CalendarInlineEvent
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string Subject { get; set; }
        public Color Color { get; set; }
    }

    public class CalendarEventCollection : ObservableCollection<CalendarInlineEvent>
    {
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public List<DateTime> DateAdded { get; set; } = new List<DateTime>();
        public List<DateTime> DateRemoved { get; set; } = new List<DateTime>();
    }

    public class MonthChangedEventArgs : EventArgs
    {
        public DateTime CurrentValue { get; set; }
        public DateTime PreviousValue { get; set; }
        /// <summary>The same values, as the callers that read them through args.args see them.</summary>
        public MonthChangedEventArgs args => this;
    }

    public class CalendarTappedEventArgs : EventArgs
    {
        public SfCalendar Calendar { get; set; }
        public DateTime datetime { get; set; }
    }

    /// <summary>One day cell of the month view, handed to OnMonthCellLoaded as it is laid out.</summary>
    public class MonthCell : EventArgs
    {
        public DateTime Date { get; set; }
        public Color BorderColor { get; set; }
    }
}
