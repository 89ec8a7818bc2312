/*
 * Flat view model for one timesheet entry. It holds candidate and shift identity, planned, actual
 * and confirmed times, overtime, wage and rate figures, job and venue details, location-capture
 * settings, and the list of breaks. None of the types holds logic.
 */
using System;
using System.Collections.Generic;

namespace DraveRel
{
    public class TimeSheetDetails
    {
        public ClientCandidateInteractivity IsinteractivityEnabled { get; set; }
        public int TimesheetId { get; set; }
        public DateTime CheckInTime { get; set; }
        public DateTime CheckOutTime { get; set; }
        public int OvertimeHours { get; set; }
        /// <summary>
        /// Overtime is split into hours and minutes, as in ShiftSubmitForApproval.
        /// </summary>
        public int OvertimeMinuts { get; set; }
        /// <summary>
        /// Typed as DateTime, while TotalHours below is a string. Nothing in this type links the
        /// two values.
        /// </summary>
        public DateTime TotalHoursWorked { get; set; }
        public string CandidateId { get; set; }
        public string CandidateName { get; set; }
        public string ImageUrl { get; set; }
        /// <summary>
        /// A string, while ShiftDate and the planned and actual times are DateTime values.
        /// </summary>
        public string AssignedDate { get; set; }
        public string Status { get; set; }
        public DateTime ShiftDate { get; set; }
        public DateTime ShiftStartTime { get; set; }
        public DateTime ShiftEndTime { get; set; }
        public bool IsShiftStartPlanned { get; set; }
        public bool IsShiftEndPlanned { get; set; }
        public string EventLocation { get; set; }
        public string RoleName { get; set; }
        public long PhoneNumber { get; set; }
        public int GroupId { get; set; }
        public int JobOrderId { get; set; }
        public string TotalHours { get; set; }
        public double TotalWage { get; set; }

        public string JobStartDate { get; set; }
        public string JobEndDate { get; set; }
        public int ExperienceLevel { get; set; }
        public int Gender { get; set; }
        public int AgeSlab { get; set; }
        public double HourlyRate { get; set; }
        public string EventName { get; set; }
        public string Role { get; set; }
        public int StaffRequestId { get; set; }
        public string VenueAdress { get; set; }
        public string ClientName { get; set; }
        public bool IsOverNightShift { get; set; }
        /// <summary>
        /// Starts as a zero TimeSpan, so an entry reports no break until a value is set.
        /// </summary>
        public TimeSpan BreakTime { get; set; } = new TimeSpan();
        public bool IsBreakPaid { get; set; }
        public bool IsShiftEnabled { get; set; }

        public bool IsConfirmed { get; set; }
        public bool IsOpenOrder { get; set; }
        public bool enablePlanShift { get; set; }
        public bool IsLocationCaptureEnabled { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        /// <summary>
        /// Null until assigned, so readers must check it before iterating.
        /// </summary>
        public List<ShiftBreakDetails> ShiftBreakDetailsList { get; set; }
        public string StateCode { get; set; }
        public DateTime ConfirmedDate { get; set; }
        /// <summary>
        /// The planned and actual times are non-nullable, so an unset time reads as
        /// DateTime.MinValue and not as null.
        /// </summary>
        public DateTime PlannedCheckInTime { get; set; }
        public DateTime PlannedCheckOutTime { get; set; }
        public DateTime ActualCheckInTime { get; set; }
        public DateTime ActualCheckOutTime { get; set; }
        public DateTime PaymentDate { get; set; }
    }
}
