/*
 * Builds the interview scheduling screen's day tiles and time slots from the holiday calendar that
 * ProfileService returns. The constructor adds the calendar tile and the next working days from
 * tomorrow, selects the first of them and builds its slots. SetupPartialHolidayIntervals rebuilds
 * the slots for another day and clears the chosen time. Setting ScheduledTime to anything but
 * MinValue turns EnableSaveButton on. SaveInterviewScheduledDate joins ScheduledDate's day with
 * that time before sending it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Models;
using DraveRel.UI.Theming;
using DraveRel.Utilities;

namespace DraveRel.UI.JobOffers.ViewModels
{
    /// <summary>
    /// Schedule the interview call: the next working days (weekend and public holidays of the
    /// loaded holiday calendar left out) and, for the chosen day, the working hours in steps of the
    /// interview interval, the booked and past ones disabled. Saving sends the chosen date and time.
    /// </summary>
    public class ScheduleInterviewPageVM : BaseViewModel
    {
        /// <summary>
        /// The number of working-day tiles after the calendar tile, so the collection ends with six
        /// entries.
        /// </summary>
        const int WorkingDaysShown = 5;

        ObservableCollection<InterviewDateSource> _interviewDateSources = new ObservableCollection<InterviewDateSource>();
        ObservableCollection<InterviewTimeSource> _interviewTimeSources = new ObservableCollection<InterviewTimeSource>();
        DateTime _scheduledTime;

        public ObservableCollection<InterviewDateSource> InterviewDateSources
        {
            get { return _interviewDateSources; }
            set { SetProperty(ref _interviewDateSources, value); }
        }

        public ObservableCollection<InterviewTimeSource> InterviewTimeSources
        {
            get { return _interviewTimeSources; }
            set { SetProperty(ref _interviewTimeSources, value); }
        }

        public DateTime ScheduledDate { get; set; }

        public DateTime ScheduledTime
        {
            get { return _scheduledTime; }
            set
            {
                SetProperty(ref _scheduledTime, value);
                // EnableSaveButton is derived from ScheduledTime, so its change is announced here.
                OnPropertyChanged(nameof(EnableSaveButton));
            }
        }

        public bool EnableSaveButton => ScheduledTime != DateTime.MinValue;

        /// <summary>
        /// Tomorrow at midnight: today is never offered, and the day tiles start here.
        /// </summary>
        public DateTime CalenderMindate => DateTime.Now.Date.AddDays(1);

        public ScheduleInterviewPageVM()
        {
            InterviewDateSources.Add(new InterviewDateSource
            {
                IsAddDate = true,
                IsShowWeekdayLabel = false,
                DateStringText = Localize.GetString("res_cand_interview_pick_a_day"),
                FrameBackgroundColor = Colors.WhiteColor,
                DateStringTextTextColor = Colors.IconGreen
            });
            var day = CalenderMindate;
            // The count includes the calendar tile, so the loop runs until five working days are
            // added. Skipped weekend and holiday days only move the date on.
            while (InterviewDateSources.Count <= WorkingDaysShown)
            {
                if (IsWorkingDay(day))
                {
                    InterviewDateSources.Add(new InterviewDateSource
                    {
                        ScheduleDate = day,
                        WeekdayText = day.DayOfWeek.ToString(),
                        DateStringText = day.ToString("MMM dd, yyyy")
                    });
                }
                day = day.AddDays(1);
            }
            ResetSelectedItem();
            // Index 1 is the first working day, because index 0 is the calendar tile.
            var first = InterviewDateSources[1];
            first.FrameBackgroundColor = ResourceManager.Instance.GetColor("verditer");
            first.WeekdayTextColor = Colors.WhiteColor;
            first.DateStringTextTextColor = Colors.WhiteColor;
            first.IsSelected = true;
            ScheduledDate = first.ScheduleDate;
            SetupPartialHolidayIntervals(ScheduledDate);
        }

        public HolidayModel GetAllHolidays()
        {
            return ProfileService.Instance().GetAllHolidays();
        }

        bool IsWorkingDay(DateTime day)
        {
            var holidays = GetAllHolidays();
            // weekendHolidays holds DayOfWeek numbers, from Sunday 0 to Saturday 6. With {0, 6},
            // every Saturday and Sunday is skipped.
            if (holidays?.weekendHolidays != null && holidays.weekendHolidays.Contains((int)day.DayOfWeek))
                return false;
            // Only public holidays on that calendar day exclude it. Other holiday types, or a
            // missing list, leave the day as a working day.
            return holidays?.holidays == null || !holidays.holidays.Any(h => h.holidayType == HolidayType.Public && h.date.Date == day);
        }

        /// <summary>
        /// Every day tile back to unselected colours.
        /// </summary>
        public void ResetSelectedItem()
        {
            // The calendar tile is skipped so it keeps its own colours.
            foreach (var item in InterviewDateSources.Where(d => !d.IsAddDate))
            {
                item.FrameBackgroundColor = Colors.WhiteColor;
                item.WeekdayTextColor = Colors.BlackColor;
                item.DateStringTextTextColor = Colors.BlackColor;
                item.IsSelected = false;
            }
        }

        /// <summary>
        /// The time slots of the day: working hours stepped by the interview interval (minutes);
        /// booked slots and past times are disabled. The choice of time is cleared.
        /// </summary>
        public void SetupPartialHolidayIntervals(DateTime date)
        {
            var holidays = GetAllHolidays();
            var slots = new ObservableCollection<InterviewTimeSource>();
            // Without working hours, or with a zero or negative interval, no slots are made,
            // because the loop below could not advance.
            if (holidays?.workingHours != null && holidays.InterviewInterval > 0)
            {
                // Example: hours 09:00 to 11:00 with a 30-minute interval give 09:00, 09:30, 10:00
                // and 10:30. The end time itself is never offered.
                for (var time = date.Date + holidays.workingHours.fromTime; time < date.Date + holidays.workingHours.toTime; time = time.AddMinutes(holidays.InterviewInterval))
                {
                    // A booked slot must match the slot's date and time exactly to disable it.
                    bool enabled = time > DateTime.Now && (holidays.FullFilledSlots == null || !holidays.FullFilledSlots.Contains(time));
                    slots.Add(new InterviewTimeSource
                    {
                        ScheduleTime = time,
                        DisplayTime = time.ToString("hh:mm tt"),
                        IsEnable = enabled,
                        FrameBackgroundColor = enabled ? Colors.WhiteColor : Colors.BackgroundGrey,
                        LabelTextColor = enabled ? ResourceManager.Instance.GetColor("verditer") : Colors.GrayBandColor
                    });
                }
            }
            InterviewTimeSources = slots;
            // Clearing the time disables saving until a slot of the new day is picked.
            ScheduledTime = DateTime.MinValue;
        }

        /// <summary>
        /// The chosen date and time sent to the server; MinValue when it was not saved.
        /// </summary>
        public async Task<DateTime> SaveInterviewScheduledDate()
        {
            var scheduled = ScheduledDate.Date + ScheduledTime.TimeOfDay;
            // Example: a ScheduledDate at midnight and a ScheduledTime of 10:30 send that date at
            // 10:30. A false answer from the server gives MinValue.
            return await ProfileService.Instance().SaveInterviewScheduledDate(scheduled) ? scheduled : DateTime.MinValue;
        }
    }
}
