/*
 * Holds check-in and check-out data per candidate, staff request and date; a submit-for-approval
 * record with overtime split into hours and minutes; and the result of a feedback submission.
 */
using Core.Base;
using System;

namespace DraveRel.Candidate.ServiceModels
{
    public class MyShiftsCheckInCheckOutResponse
    {
        public int candidateId { get; set; }
        public int staffRequestId { get; set; }
        public DateTime date { get; set; }
        /// <summary>
        /// Check times are TimeSpan values with no date; the day is carried separately in date.
        /// </summary>
        public TimeSpan checkInTime { get; set; }
        public TimeSpan checkOutTime { get; set; }
    }

    public class ShiftSubmitForApprovalResponse
    {
        public int jobOrderID { get; set; }
        public int assignedCandidateID { get; set; }
        public int staffRequestID { get; set; }
        public DateTime assignmentDate { get; set; }
        public TimeSpan checkInTime { get; set; }
        public TimeSpan checkOutTime { get; set; }
        public int overTimeHours { get; set; }
        public int overTimeMinutes { get; set; }
    }


    public class SubmitFeedbackResponse : BaseResponse
    {
        /// <summary>
        /// isAllShiftSubmitted starts false on every new instance.
        /// </summary>
        public bool isAllShiftSubmitted { get; set; } = false;
        public int plannerId { get; set; }

        public int clientId { get; set; }
        public double totalEarnings { get; set; }
    }
}
