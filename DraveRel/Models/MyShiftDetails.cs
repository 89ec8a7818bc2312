/*
 * Holds one shift's data as plain settable properties with no checks; the only computed members
 * are the two flags that test the actual clock times against DateTime.MinValue. No property has an
 * initializer, so a new instance starts with every DateTime at MinValue (both flags true), every
 * number at zero and every list or reference at null until something assigns them.
 */
using System;
using System.Collections.Generic;
using DraveRel.Candidate.ServiceModels;

namespace DraveRel.Models
{
    /// <summary>
    /// One shift as the shift pages and the job tracker use it: TimeSheetService fills it from the
    /// server's MyShift (times turned to local time, DateTime.MinValue when unset) and the clock-in,
    /// break and clock-out steps update it.
    /// </summary>
    public class MyShiftDetails
    {
        public int TimesheetId { get; set; }
        public int JobOrderId { get; set; }
        public int StaffRequestId { get; set; }
        public int CandidateId { get; set; }
        public string CandidateName { get; set; }
        public string Role { get; set; }
        public string RoleImageUrl { get; set; }
        public string EventName { get; set; }
        public string ClientName { get; set; }
        public string ClientPhoneNumber { get; set; }
        public string StateCode { get; set; }
        public VenueAddress VenueAddress { get; set; }
        public string DressCode { get; set; }
        public string JobDescription { get; set; }
        public string GeneralInstruction { get; set; }
        public int DialogId { get; set; }
        public int GroupId { get; set; }
        public int ExperienceLevel { get; set; }
        public bool IsConfirmed { get; set; }
        public DateTime ConfirmedDate { get; set; }
        public bool IsShiftEnabled { get; set; }
        public bool EnablePlanShift { get; set; }
        /// <summary>
        /// Held as an int, unlike the bool flags around it, so read it by comparing numbers; no
        /// meaning is given to its values here.
        /// </summary>
        public int IsinteractivityEnabled { get; set; }
        public bool IsLocationCaptureEnabled { get; set; }
        public AssignmentStatus TimesheetStatus { get; set; }
        public AssignmentHiredStatus assignmentStatus { get; set; }

        public DateTime Date { get; set; }
        public DateTime PlannedCheckInTime { get; set; }
        public DateTime PlannedCheckOutTime { get; set; }
        /// <summary>
        /// This pair repeats the planned times as DateTimeOffset, which keeps an offset from UTC
        /// beside the time; the DateTime pair above carries no offset.
        /// </summary>
        public DateTimeOffset PlannedCheckInTimeForLogging { get; set; }
        public DateTimeOffset PlannedCheckOutTimeForLogging { get; set; }
        public DateTime ActualCheckInTime { get; set; }
        public DateTime ActualCheckOutTime { get; set; }
        // No check-in or check-out yet: the service maps a missing time to DateTime.MinValue.
        public bool IsActualCheckInTimeEmpty => ActualCheckInTime == DateTime.MinValue;
        public bool IsActualCheckOutTimeEmpty => ActualCheckOutTime == DateTime.MinValue;
        public bool OvernightShift { get; set; }

        public int PlannedBreakDuration { get; set; }
        public TimeSpan BreakTime { get; set; }
        public bool BreakPaid { get; set; }
        public bool AreMealBreaksPaid { get; set; }
        /// <summary>
        /// None of these three lists is created here, so each stays null until assigned and must be
        /// null-checked before it is iterated.
        /// </summary>
        public List<ShiftBreakDetail> BreakDetails { get; set; }
        public List<AllShift> AllShifts { get; set; }
        public List<JobTrackerTemplateBaseModel> JobTrackerItemList { get; set; }

        public double HourlyRate { get; set; }
        public double TotalHours { get; set; }
        public double EstimatedCost { get; set; }
        public double TotalEarning { get; set; }
        /// <summary>
        /// A float among double amounts: summed with them it is widened to double and may bring
        /// float rounding digits, for instance 0.1f becomes 0.100000001490116.
        /// </summary>
        public float TipReceived { get; set; }
        public PaymentPreference PaymentMethod { get; set; }
        public DateTime PaymentDate { get; set; }
    }
}
