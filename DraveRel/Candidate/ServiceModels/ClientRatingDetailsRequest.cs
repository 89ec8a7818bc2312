/*
 * Request for rating a client against one timesheet, with a numeric rating, a feedback date and a
 * list of feedback codes.
 */
using System.Collections.Generic;

namespace DraveRel.Candidate.ServiceModels
{
    public class ClientRatingDetailsRequest
    {
        public int timesheetId { get; set; }
        public int rating { get; set; }
        public System.DateTime feedbackDate { get; set; }

        public List<string> feedbackCodes { get; set; }

    }
}
