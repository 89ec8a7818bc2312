/*
 * One shift with start and end times, a break length and whether the break is paid; no duration is
 * computed here.
 */
using System;

namespace DraveRel.Candidate.Models
{
    public class Shift
    {
        public int ShiftId
        {
            get;
            set;
        }

        public DateTime FromTime
        {
            get;
            set;
        }

        public DateTime ToTime
        {
            get;
            set;
        }

        public TimeSpan BreakDuration
        {
            get;
            set;
        }

        public bool BreakPaid
        {
            get;
            set;
        }
    }
}
