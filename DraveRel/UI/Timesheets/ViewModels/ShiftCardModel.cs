/*
 * Turns one MyShiftDetails into the flat values a My Shifts card binds to, and answers which
 * tracker action the card offers now. FromShift copies and formats the shift once. The state
 * checks then compare the copied planned and actual times against the current clock, with an unset
 * actual time (default DateTime) meaning the step has not happened. The checks build on each
 * other: the check-in checks need a confirmed shift that is not yet checked in, and the check-out
 * and meal break checks need a checked-in shift that is not yet checked out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Models;
using Syncfusion.SfCalendar.XForms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// One card of the My Shifts list: the shift of a timesheet as the card, the calendar entry and
    /// the shift details popup show it. The state checks read the shift's planned and actual times.
    /// </summary>
    public class ShiftCardModel
    {
        public int TimeSheetID { get; set; }
        public int JobOrderId { get; set; }
        public double HourlyRate { get; set; }
        public string RoleName { get; set; }
        public string RoleImage { get; set; }
        public string EventName { get; set; }
        public string ClientName { get; set; }
        public string JobDescription { get; set; }
        public string Dresscode { get; set; }
        public double DistanceToVenue { get; set; }
        public string VenueAdress { get; set; }
        public double ImageLatitude { get; set; }
        public double ImageLongitude { get; set; }
        public List<AllShift> Shifts { get; set; }
        public CalendarEventCollection Appointments { get; set; }
        public DateTime JobStartTime { get; set; }
        public string Time { get; set; }
        public bool IsShiftVisible { get; set; }
        public bool CardVisibility { get; set; } = true;
        public bool IsConfirmed { get; set; }
        public DateTime PlannedCheckInDateTime { get; set; }
        public DateTime PlannedCheckOutDateTime { get; set; }
        public DateTime ActualCheckInDateTime { get; set; }
        public DateTime ActualCheckOutDateTime { get; set; }
        public List<ShiftBreakDetail> BreakDetails { get; set; }
        /// <summary>
        /// Never null: true as soon as an actual check-out time is set.
        /// </summary>
        public bool? IsCheckedOut => ActualCheckOutDateTime != default;
        public bool? GetPaidVisible { get; set; }
        public string CalendarDeeplink { get; set; }
        public string AdditionalNotes { get; set; }
        public string FormatedEventDescription { get; set; }

        public static ShiftCardModel FromShift(MyShiftDetails shift)
        {
            // A missing or unparseable coordinate leaves 0; parsing uses the invariant culture.
            double.TryParse(shift.VenueAddress?.latitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude);
            double.TryParse(shift.VenueAddress?.longitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude);
            // Sorted by start time; a null AllShifts becomes an empty list, which leaves
            // IsShiftVisible false and no calendar entries.
            var shifts = shift.AllShifts?.OrderBy(x => x.fromTime).ToList() ?? new List<AllShift>();
            var appointments = new CalendarEventCollection();
            // One calendar entry per day, however many shift entries fall on it.
            foreach (var day in shifts.GroupBy(x => x.fromTime.Date))
            {
                appointments.Add(new CalendarInlineEvent { StartTime = day.Key, EndTime = day.Key, Subject = shift.Role, Color = Utilities.Colors.MyShiftCalenderDaySelectedTextBavkgroundColor });
            }
            return new ShiftCardModel
            {
                TimeSheetID = shift.TimesheetId,
                JobOrderId = shift.JobOrderId,
                HourlyRate = shift.HourlyRate,
                RoleName = shift.Role,
                RoleImage = shift.RoleImageUrl,
                EventName = shift.EventName,
                ClientName = shift.ClientName,
                JobDescription = shift.JobDescription,
                Dresscode = shift.DressCode,
                DistanceToVenue = shift.VenueAddress?.distanceToVenue ?? 0,
                VenueAdress = shift.VenueAddress?.locationName,
                ImageLatitude = latitude,
                ImageLongitude = longitude,
                Shifts = shifts,
                Appointments = appointments,
                JobStartTime = shift.PlannedCheckInTime,
                Time = string.Format("{0:hh:mm tt} - {1:hh:mm tt}", shift.PlannedCheckInTime, shift.PlannedCheckOutTime),
                IsShiftVisible = shifts.Count > 0,
                IsConfirmed = shift.IsConfirmed,
                PlannedCheckInDateTime = shift.PlannedCheckInTime,
                PlannedCheckOutDateTime = shift.PlannedCheckOutTime,
                ActualCheckInDateTime = shift.ActualCheckInTime,
                ActualCheckOutDateTime = shift.ActualCheckOutTime,
                BreakDetails = shift.BreakDetails,
                GetPaidVisible = shift.TimesheetStatus != AssignmentStatus.SHIFT_DROPPED
            };
        }

        bool IsCheckedIn => ActualCheckInDateTime != default;

        /// <summary>
        /// The earliest planned meal break that is neither skipped nor waived and has no actual end
        /// yet; null when there are no break details or all such breaks have ended.
        /// </summary>
        ShiftBreakDetail NextMealBreak => BreakDetails?
            .Where(x => x.BreakCategory == BreakType.Meal && x.BreakStatus != BreakStatus.Skipped && x.BreakStatus != BreakStatus.Waived)
            .OrderBy(x => x.PlannedBreakStartTime)
            .FirstOrDefault(x => x.ActualBreakEndTime == default);

        /// <summary>
        /// Asks for an RSVP only while the planned start is still ahead.
        /// </summary>
        public bool IsRSVPActionNeeded() => !IsConfirmed && !IsCheckedIn && PlannedCheckInDateTime > DateTime.Now;

        public bool IsCheckInState() => IsConfirmed && !IsCheckedIn;

        /// <summary>
        /// A window from 15 minutes before the planned start up to the start, both ends included:
        /// with a 9:00 start, 8:45 through 9:00; after that IsCheckInActionLate takes over.
        /// </summary>
        public bool IsCheckInActionNeeded() => IsCheckInState() && DateTime.Now >= PlannedCheckInDateTime.AddMinutes(-15) && DateTime.Now <= PlannedCheckInDateTime;

        public bool IsCheckInActionLate() => IsCheckInState() && DateTime.Now > PlannedCheckInDateTime;

        public bool IsCheckOutState() => IsCheckedIn && IsCheckedOut != true;

        public bool IsCheckOutActionLate() => IsCheckOutState() && DateTime.Now > PlannedCheckOutDateTime;

        /// <summary>
        /// Start and end are told apart by whether the next meal break has an actual start time
        /// yet.
        /// </summary>
        public bool IsMealBreakStartNextAction() => IsCheckOutState() && NextMealBreak != null && NextMealBreak.ActualBreakStartTime == default;

        public bool IsMealBreakEndNextAction() => IsCheckOutState() && NextMealBreak != null && NextMealBreak.ActualBreakStartTime != default;

        public bool IsViewTimesheetState() => IsCheckedOut == true;

        /// <summary>
        /// False for a dropped shift, since GetPaidVisible is false only for SHIFT_DROPPED, and
        /// false once the planned start has passed.
        /// </summary>
        public bool IsCalendarAttacheable() => GetPaidVisible == true && PlannedCheckInDateTime > DateTime.Now;
    }
}
