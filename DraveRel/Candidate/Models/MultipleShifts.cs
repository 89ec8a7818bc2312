/*
 * Groups shifts by date: MultipleShifts lists DateShifts entries, and each one pairs a date with
 * its Shifts. Each Shifts entry carries role, venue, planned and actual times, ids, break and
 * interactivity settings, and location-capture data.
 */
using System;
using System.Collections.Generic;

namespace DraveRel.Candidate.Models
{
    public class MultipleShifts
    {
        public List<DateShifts> ShiftDetailsList { get; set; }
    }

    public class DateShifts
    {
        public DateTime Date { get; set; }

      /// <summary>
      /// The list of shifts that fall on Date.
      /// </summary>
      public List<Shifts> shifts{ get; set; }
    }

    public class Shifts
    {
        public string RoleName { get; set; }
        public string Location { get; set; }
        public string ImageUrl { get; set; }
        public DateTime shiftStartTime { get; set; }
        public DateTime shiftEndTime { get; set; }
        /// <summary>
        /// These two flags are kept apart from the check-in and check-out times below.
        /// </summary>
        public bool IsShiftStartPlanned { get; set; }
        public bool IsShiftEndPlanned { get; set; }
        public DateTime CheckInTime { get; set; }
        public DateTime CheckOutTime { get; set; }
        public int TimesheetId { get; set; }
        public int GroupId { get; set; }
        public int JobOrderId { get; set; }
        public bool IsOverNightShift { get; set; }
        public long PhoneNumber { get; set; }
        public int StaffRequestId { get; set; }
        public DateTime ShiftDate { get; set; }
        public string VenueAdress { get; set; }
        public string ClientName { get; set; }
        /// <summary>
        /// messageCount is held as a string, not a number.
        /// </summary>
        public string messageCount { get; set; }
        public string eventName { get; set; }
        /// <summary>
        /// A single break length, kept next to ShiftBreakItemList, which holds break details as a
        /// list.
        /// </summary>
        public TimeSpan ShiftBreak { get; set; }
        public bool IsBreakPaid { get; set; }
        public bool IsConfirmed { get; set; }
        public bool IsOpenOrder { get; set; }
        public bool enablePlanShift { get; set; }
        public ClientCandidateInteractivity IsinteractivityEnabled { get; set; }
        public bool IsLocationCaptureEnabled { get; set; }
        /// <summary>
        /// Coordinates are doubles here; JobOffer keeps its coordinates as strings.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public List<ShiftBreakDetails> ShiftBreakItemList { get; set; }
        public string StateCode { get; set; }
    }
}
