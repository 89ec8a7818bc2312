/*
 * Request and model shapes for shift attendance. They cover recording a check-in or check-out with
 * coordinates, submitting a worked shift for approval with overtime, breaks and tip, saving a
 * location fix for a timesheet, and describing breaks. The classes contain no logic. Phase is a
 * plain int, and PhaseType names the values 1 to 4 for planned and actual check-in and check-out.
 * Nothing here checks that a Phase falls in that range.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Core.Base;
using Utilities;

namespace DraveRel
{
    public class MyShiftsCheckInCheckOut
    {
        public int AssignmentId { get; set; }
        public int jobOrderID { get; set; }
        public int candidateId { get; set; }
        public int staffRequestId { get; set; }
        public DateTime date { get; set; }
        public DateTimeOffset checkInTime { get; set; }
        public DateTimeOffset checkOutTime { get; set; }
        public double latitude { get; set; }
        public double longitude { get; set; }
        /// <summary>
        /// Serialized as a number, so it is set from a PhaseType cast, e.g.
        /// (int)PhaseType.ACTUAL_CHECKOUT gives 4.
        /// </summary>
        public int Phase { get; set; }
        public enum PhaseType
        {
            /// <summary>
            /// Values start at 1, so a Phase left at its default of 0 matches no named phase.
            /// </summary>
            PLANNED_CHECKIN = 1, 
            PLANNED_CHECKOUT = 2,
            ACTUAL_CHECKIN = 3,
            ACTUAL_CHECKOUT = 4
        }
    }

    public class ShiftSubmitForApproval
    {
        public int AssignmentId { get; set; }
        public int jobOrderID { get; set; }
        public int assignedCandidateID { get; set; }
        public int staffRequestID { get; set; }
        public DateTime assignmentDate { get; set; }
        public DateTimeOffset checkInTime { get; set; }
        public DateTimeOffset checkOutTime { get; set; }
        /// <summary>
        /// Overtime is carried as separate whole hours and minutes, and nothing here normalizes
        /// minutes above 59.
        /// </summary>
        public int overTimeHours { get; set; }
        public int overTimeMinutes { get; set; }
        /// <summary>
        /// A bare int whose unit the type does not state.
        /// </summary>
        public int BreakDuration { get; set; }
        public bool IsBreakPaid { get; set; }
        public float TipAmount { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        /// <summary>
        /// Per-break entries sent alongside the summary BreakDuration and IsBreakPaid, and nothing
        /// here keeps them consistent with each other.
        /// </summary>
        public List<ShiftBreakRequestModel> BreakDetails { get; set; }
        public string StateCode { get; set; }
    }

    public class SaveLocationForCheckInCheckOut
    {
        public int TimeSheetId { get; set; }
        public int CandidateId { get; set; }
        public int Phase { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        /// <summary>
        /// AccuracyH is nullable, so a location fix can be saved without it.
        /// </summary>
        public double? AccuracyH { get; set; }
    }

    /// <summary>
    /// Holds break times as DateTime. ShiftBreakRequestModel holds the same times as DateTimeOffset
    /// with an id and status, so converting between them has to drop or supply an offset.
    /// </summary>
    public class ShiftBreakDetails
    {
        public BreakType Type { get; set; }
        public DateTime PlannedBreakCheckInTime { get; set; }
        public DateTime PlannedBreakCheckOutTime { get; set; }
        public DateTime ActualBreakCheckInTime { get; set; }
        public DateTime ActualBreakCheckOutTime { get; set; }
        public bool Editable { get; set; }
    }

    public class ShiftBreakRequestModel
    {
        public int BreakId { get; set; }
        public BreakStatus BreakStatus { get; set; }
        public BreakType Type { get; set; }
        public DateTimeOffset PlannedBreakCheckInTime { get; set; }
        public DateTimeOffset PlannedBreakCheckOutTime { get; set; }
        public DateTimeOffset ActualBreakCheckInTime { get; set; }
        public DateTimeOffset ActualBreakCheckOutTime { get; set; }
        public bool Editable { get; set; }
    }

    /// <summary>
    /// The names cross over: BreakCategory holds a BreakType, while the property named BreakType
    /// holds a BreakPaymentType.
    /// </summary>
    public class SaveBreakRequestModel
    {
        public int BreakId { get; set; }
        public BreakType BreakCategory { get; set; }
        public DateTimeOffset ActualBreakStartTime { get; set; }
        public DateTimeOffset ActualBreakEndTime { get; set; }
        public int BreakDuration { get; set; }
        public BreakPaymentType BreakType { get; set; }
        public BreakStatus BreakStatus { get; set; }
    }
}
