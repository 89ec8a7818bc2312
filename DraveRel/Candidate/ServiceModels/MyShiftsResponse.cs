/*
 * Carries a candidate's list of shifts with their planned and actual times, pay, breaks and venue.
 * Each MyShift holds one timesheet, its per-day schedule in allShifts and its breaks in
 * breakDetails. Break fields and the paid-break flag are bound to JSON names through Newtonsoft
 * attributes, so the C# names can differ from the names in the payload.
 */
using Core.Base;
using DraveRel.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DraveRel.Candidate.ServiceModels
{
    public class MyShiftsResponse : BaseResponse
    {
        public List<MyShift> myShifts { get; set; }
    }


    public class MyShift
    {
        public int timesheetId { get; set; }
        public bool isConfirmed { get; set; }
        public int candidateId { get; set; }
        public string candidateName { get; set; }
        public string role { get; set; }
        public string eventName { get; set; }
        /// <summary>
        /// timesheetStatus and assignmentStatus are two separate status members with different enum
        /// types.
        /// </summary>
        public AssignmentStatus timesheetStatus { get; set; }
        public DateTimeOffset plannedCheckInTime { get; set; }
        public DateTimeOffset plannedCheckOutTime { get; set; }
        /// <summary>
        /// Actual times are non-nullable DateTimeOffset values, so an unset one holds
        /// default(DateTimeOffset), which is midnight on 0001-01-01 at offset zero, not null.
        /// </summary>
        public DateTimeOffset actualCheckInTime { get; set; }
        public DateTimeOffset actualCheckOutTime { get; set; }
        public int groupId { get; set; }
        public int experienceLevel { get; set; }
        public double hourlyRate { get; set; }
        public double totalHours { get; set; }
        public string clientName { get; set; }
        public string clientPhoneNumber { get; set; }
        public string stateCode { get; set; }
        public int dialogId { get; set; }
        public int isinteractivityEnabled { get; set; }
        public bool isShiftEnabled { get; set; }
        public bool isLocationCaptureEnabled { get; set; }
        public bool enablePlanShift { get; set; }
        public DateTimeOffset confirmedDate { get; set; }
        public DateTimeOffset paymentDate { get; set; }
        public string dressCode { get; set; }
        public int plannedBreakDuration { get; set; }

        /// <summary>
        /// The JSON key breakPaid is read into and written from AreMealBreaksPaid, so renaming the
        /// property leaves the payload unchanged, while changing the attribute string changes it.
        /// </summary>
        [JsonProperty("breakPaid")]
        public bool AreMealBreaksPaid { get; set; }

        public int staffRequestId { get; set; }
        public int jobOrderId { get; set; }
        public bool overnightShift { get; set; }
        public List<AllShift> allShifts { get; set; }

        public List<BreakDetail> breakDetails { get; set; }
        public VenueAddress venueAddress { get; set; }
        public double totalEarning { get; set; }
        public PaymentPreference paymentMethod { get; set; }
        public double estimatedCost { get; set; }
        public string roleImageUrl { get; set; }
        public AssignmentHiredStatus assignmentStatus { get; set; }
        public string jobDescription { get; set; }
        public string generalInstruction { get; set; }
    }

    public class BreakDetail
    {
        [JsonProperty("breakId")]
        public int BreakId { get; set; }

        /// <summary>
        /// plannedBreakCheckInTime maps to PlannedBreakStartTime and plannedBreakCheckOutTime maps
        /// to PlannedBreakEndTime, so a check-in in the payload is the start of a break; the actual
        /// times follow the same pattern.
        /// </summary>
        [JsonProperty("plannedBreakCheckInTime")]
        public DateTimeOffset PlannedBreakStartTime { get; set; }

        [JsonProperty("plannedBreakCheckOutTime")]
        public DateTimeOffset PlannedBreakEndTime { get; set; }

        [JsonProperty("actualBreakCheckInTime")]
        public DateTimeOffset ActualBreakStartTime { get; set; }

        [JsonProperty("actualBreakCheckOutTime")]
        public DateTimeOffset ActualBreakEndTime { get; set; }

        [JsonProperty("actualBreakDuration")]
        public int ActualBreakDuration { get; set; }

        [JsonProperty("editable")]
        public bool Editable { get; set; }

        [JsonProperty("breakCategory")]
        public BreakType BreakCategory { get; set; }

        [JsonProperty("breakStatus")]
        public BreakStatus BreakStatus { get; set; }
    }

    public class AllShift
    {
        public DateTimeOffset fromTime { get; set; }
        public DateTimeOffset toTime { get; set; }
        /// <summary>
        /// dayOfWeek is an int rather than the DayOfWeek enum, so its numbering is whatever the
        /// sender supplies.
        /// </summary>
        public int dayOfWeek { get; set; }
        public bool overnightShift { get; set; }
    }

    public class VenueAddress
    {
        public string locationName { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
        /// <summary>
        /// distanceToVenue is a non-nullable double here, so an absent value reads as 0, unlike the
        /// nullable distance on Candidate.
        /// </summary>
        public double distanceToVenue { get; set; }
    }
}
