/*
 * Carries a candidate's shifts for timesheet use. Each MyShifts entry holds an assignmentId, role,
 * pay, venue, planned and actual times, and status flags.
 */
using Core.Base;
using Core.SharedModel;
using DraveRel.Utilities;
using System;
using System.Collections.Generic;

namespace DraveRel.Candidate.ServiceModels
{
    public class TimeSheetResponse : BaseResponse
    {
        public List<MyShifts> myShifts { get; set; }
    }

    public class MyShifts
    {
        public int candidateId { get; set; }
        public int jobOrderId { get; set; }
        public string candidateName { get; set; }
        public string roleIconUrl { get; set; }
        public string role { get; set; }
        public string eventName { get; set; }
        public int status { get; set; }
        public DateTimeOffset checkInTime { get; set; }
        public DateTimeOffset checkOutTime { get; set; }
        /// <summary>
        /// shifts holds a single GroupedShiftModel despite the plural name.
        /// </summary>
        public GroupedShiftModel shifts { get; set; }
        public int groupId { get; set; }        
        /// <summary>
        /// Job start and end dates are strings, while the check-in and check-out times are
        /// DateTimeOffset values, so date comparisons need parsing first.
        /// </summary>
        public string jobStartDate { get; set; }
        public string jobEndDate { get; set; }
        public int experienceLevel { get; set; }
        public int gender { get; set; }
        public int ageSlab { get; set; }
        public double hourlyRate { get; set; }
        public string city { get; set; }

        /// <summary>
        /// totalHours is a string, while totalWage is a double.
        /// </summary>
        public string totalHours { get; set; }
        public double totalWage { get; set; }
        /// <summary>
        /// Stored as a long, so a number written with a leading zero or a plus sign loses those
        /// characters; 0123 becomes 123.
        /// </summary>
        public long clientPhoneNumber { get; set; }
        public int staffRequestId { get; set; }
        public string venueAdress { get; set; }
        public string stateCode { get; set; }
        public string clientName { get; set; }
        public bool isConfirmed { get; set; }
        public string type { get; set; }
        public bool enablePlanShift { get; set; }
        public ClientCandidateInteractivity IsinteractivityEnabled { get; set; }
        public int assignmentId { get; set; }
        public bool IsShiftEnabled { get; set; }
        public bool IsLocationCaptureEnabled { get; set; }
        public DateTimeOffset confirmedDate { get; set; }
        public DateTimeOffset plannedCheckInTime { get; set; }
        public DateTimeOffset plannedCheckOutTime { get; set; }
        public DateTimeOffset actualCheckInTime { get; set; }
        public DateTimeOffset actualCheckOutTime { get; set; }
        public DateTimeOffset paymentDate { get; set; }
        public AssignmentHiredStatus assignmentHiredStatus { get; set; }
    }
}
