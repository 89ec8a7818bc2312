/*
 * Holds a candidate's id, name, contract URL and offer-level status.
 */
namespace DraveRel.Candidate.Models
{
    using DraveRel.Utilities;

    public class Candidate
    {
        public string CandidateId { get; set; }
        public string CandidateName { get; set; }
        public string ContractUrl { get; set; }
        public CandidateOfferLevel Status { get; set; }
    }
}
