using System;
using System.Collections.Generic;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Utilities;

namespace DraveRel.Models
{
    /// <summary>
    /// One of the candidate's shifts as the shift pages and the job tracker show it: the assignment
    /// service's shift (MyShift) in local times, with its breaks and tracker steps.
    /// </summary>
    public class MyShiftDetails
    {
        public int TimesheetId { get; set; }
        public bool IsConfirmed { get; set; }
        public int CandidateId { get; set; }
        public string CandidateName { get; set; }
        public string Role { get; set; }
        public string RoleImageUrl { get; set; }
        public string EventName { get; set; }
        public string JobDescription { get; set; }
        public string GeneralInstruction { get; set; }
        public string DressCode { get; set; }
        public AssignmentStatus TimesheetStatus { get; set; }
        public AssignmentHiredStatus assignmentStatus { get; set; }
        public DateTime Date { get; set; }
        public DateTime PlannedCheckInTime { get; set; }
        public DateTime PlannedCheckOutTime { get; set; }
        public DateTime ActualCheckInTime { get; set; }
        public DateTime ActualCheckOutTime { get; set; }
        public DateTimeOffset PlannedCheckInTimeForLogging { get; set; }
        public DateTimeOffset PlannedCheckOutTimeForLogging { get; set; }
        public bool IsActualCheckInTimeEmpty => ActualCheckInTime == DateTime.MinValue;
        public bool IsActualCheckOutTimeEmpty => ActualCheckOutTime == DateTime.MinValue;
        public DateTime ConfirmedDate { get; set; }
        public DateTime PaymentDate { get; set; }
        public int GroupId { get; set; }
        public int JobOrderId { get; set; }
        public int StaffRequestId { get; set; }
        public int ExperienceLevel { get; set; }
        public double HourlyRate { get; set; }
        public double TotalHours { get; set; }
        public double TotalEarning { get; set; }
        public double EstimatedCost { get; set; }
        public double TipReceived { get; set; }
        public string ClientName { get; set; }
        public string ClientPhoneNumber { get; set; }
        public string StateCode { get; set; }
        public int DialogId { get; set; }
        public int IsinteractivityEnabled { get; set; }
        public bool IsShiftEnabled { get; set; }
        public bool IsLocationCaptureEnabled { get; set; }
        public bool EnablePlanShift { get; set; }
        public int PlannedBreakDuration { get; set; }
        public bool AreMealBreaksPaid { get; set; }
        public bool BreakPaid { get; set; }
        public bool OvernightShift { get; set; }
        public VenueAddress VenueAddress { get; set; }
        public PaymentPreference PaymentMethod { get; set; }
        public List<AllShift> AllShifts { get; set; }
        public List<ShiftBreakDetail> BreakDetails { get; set; }
        public List<JobTrackerTemplateBaseModel> JobTrackerItemList { get; set; }
    }
}
