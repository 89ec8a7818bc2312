/*
 * A display row for one shift date. It holds text for the role, client, duration and date, icon
 * and status image URLs, flags for moon image visibility, pending action and open order, and the
 * underlying ShiftDate value.
 */
namespace DraveRel.Candidate.Models
{
    using System;

    public class CandidateShiftDates
    {
        /// <summary>
        /// Does no work; every property keeps its default until set: null strings, false flags and
        /// DateTime.MinValue for ShiftDate.
        /// </summary>
        public CandidateShiftDates()
        {
        }

        public string IconUrl
        {
            get;
            set;
        }

        public string RoleName
        {
            get;
            set;
        }

        public string ShiftDuration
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
        /// Preformatted text set independently of ShiftDate; changing one does not update the
        /// other.
        /// </summary>
        public string Date
        {
            get;
            set;
        }

        public bool MoonImageVisibility
        {
            get;
            set;
        }

        public bool ActionPending
        {
            get;
            set;
        }

        public string StatusImageUrl
        {
            get;
            set;
        }

        public DateTime ShiftDate
        {
            get;
            set;
        }

        public bool OpenOrder
        {
            get;
            set;
        }
    }
}
