/*
 * Holds one candidate's identity, contract link, status and location; distanceToVenue is nullable,
 * so an unknown distance stays null rather than reading as zero.
 */
using Core.Base;
using Core.SharedModel;

namespace DraveRel.Candidate.ServiceModels
{
    public class Candidate
    {
        public string CandidateId { get; set; }
        public string CandidateName { get; set; }
        public string ContractUrl { get; set; }
        public string Status { get; set; }
        public float? distanceToVenue { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
    }

}
