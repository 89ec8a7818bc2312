/*
 * Bindable tile items for the interview scheduling page: InterviewDateSource for a day or for the
 * calendar tile, and InterviewTimeSource for a time slot. The colours and IsSelected raise change
 * notifications, so ScheduleInterviewPageVM can restyle a tile after it is shown. The plain
 * properties do not, so they are set when the tile is created.
 */
using System;
using DraveRel.Core.Base;
using Xamarin.Forms;

namespace DraveRel.UI.JobOffers.ViewModels
{
    /// <summary>
    /// A day the interview call can be scheduled on, or (IsAddDate) the tile that opens the calendar.
    /// </summary>
    public class InterviewDateSource : BindableBase
    {
        Color _frameBackgroundColor;
        Color _weekdayTextColor;
        Color _dateStringTextTextColor;
        bool _isSelected;

        /// <summary>
        /// Midnight of the offered day. The calendar tile leaves it at DateTime.MinValue.
        /// </summary>
        public DateTime ScheduleDate { get; set; }
        public string WeekdayText { get; set; }
        public string DateStringText { get; set; }
        public bool IsAddDate { get; set; }
        /// <summary>
        /// On by default. The calendar tile turns it off because it has no weekday.
        /// </summary>
        public bool IsShowWeekdayLabel { get; set; } = true;
        public bool IsEnable { get; set; } = true;

        public Color FrameBackgroundColor
        {
            get { return _frameBackgroundColor; }
            set { SetProperty(ref _frameBackgroundColor, value); }
        }

        public Color WeekdayTextColor
        {
            get { return _weekdayTextColor; }
            set { SetProperty(ref _weekdayTextColor, value); }
        }

        public Color DateStringTextTextColor
        {
            get { return _dateStringTextTextColor; }
            set { SetProperty(ref _dateStringTextTextColor, value); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }
    }

    /// <summary>
    /// A time of the chosen day; a slot already taken, or past, is shown but not enabled.
    /// </summary>
    public class InterviewTimeSource : BindableBase
    {
        Color _frameBackgroundColor;
        Color _labelTextColor;
        bool _isSelected;

        public DateTime ScheduleTime { get; set; }
        public string DisplayTime { get; set; }
        /// <summary>
        /// False by default. SetupPartialHolidayIntervals enables only slots that are later than
        /// the current time and not booked.
        /// </summary>
        public bool IsEnable { get; set; }

        public Color FrameBackgroundColor
        {
            get { return _frameBackgroundColor; }
            set { SetProperty(ref _frameBackgroundColor, value); }
        }

        public Color LabelTextColor
        {
            get { return _labelTextColor; }
            set { SetProperty(ref _labelTextColor, value); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }
    }
}
