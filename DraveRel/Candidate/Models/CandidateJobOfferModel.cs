/*
 * Wraps a list of job offers with separately set guaranteed and waitlisted counts.
 */
namespace DraveRel.Candidate.Models
{
    using System.Collections.Generic;

    public class CandidateJobOfferModel
    {
        public List<CandidateJobOffer> JobOffers
        {
            get;
            set;
        }

        public int GuaranteedCount
        {
            get;
            set;
        }

        public int WaitlistedCount
        {
            get;
            set;
        }

        /// <summary>
        /// The sum of the two stored counts: 3 guaranteed and 2 waitlisted give 5. JobOffers itself
        /// is not counted, so the result can differ from JobOffers.Count.
        /// </summary>
        public int TotalCount => GuaranteedCount + WaitlistedCount;
    }
}
