/*
 * Requests a shift release with the job order id, staff request ids, timesheet and candidate ids,
 * a CreatePostion flag, a dismiss reason code and a dismiss time with offset.
 */
using System;
using System.Collections.Generic;
using DraveRel.Utilities;

namespace DraveRel.ServiceModels
{
    public class ReleaseShiftRequest
    {
        public int JobOrderId { get; set; }
        public List<int> StaffRequestIds { get; set; }
        public int TimesheetId { get; set; }
        public int CandidateId { get; set; }
        public bool CreatePostion { get; set; }
        public DismissReasonCodes DismissReasonCode { get; set; }
        public DateTimeOffset DismissDateAndTime { get; set; }
    }
}
