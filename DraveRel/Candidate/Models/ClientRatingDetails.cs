/*
 * One rating tied to a timesheet. It holds the timesheet, candidate, client, planner and job order
 * ids, an integer rating, the feedback date, client and event names, feedback codes, and a flag
 * for whether all shifts were submitted.
 */
namespace DraveRel.Candidate.Models
{
    using DraveRel.ServiceModels;
    using System;
    using System.Collections.Generic;

    public class ClientRatingDetails
    {
        public int TimesheetId
        {
            get;
            set;
        }

        public int CandidateId
        {
            get;
            set;
        }

        public int ClientId
        {
            get;
            set;
        }

        public int PlannerId
        {
            get;
            set;
        }

        public int JobOrderId
        {
            get;
            set;
        }

        public int Rating
        {
            get;
            set;
        }

        public DateTime FeedbackDate
        {
            get;
            set;
        }

        public bool IsAllShiftSubmitted
        {
            get;
            set;
        }

        public string ClientName
        {
            get;
            set;
        }

        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        public List<string> FeedbackCodes { get; set; }

        public string EventName { get; set; }

    }
}
