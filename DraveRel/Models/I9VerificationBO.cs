/*
 * Gathers the data for one I-9 verification: the candidate id, preparer-needed and edit flags, a
 * result id, document URLs, and nested candidate, citizenship attestation, preparer, agent and
 * document detail objects. Nothing is initialised, so these lists and objects stay null until they
 * are set.
 */
using System.Collections.Generic;

namespace DraveRel.Models
{
    public class I9VerificationBO
    {
        public int CandidateId { get; set; }

        public bool IsPreparerNeeded { get; set; }

        public int ResultId { get; set; }

        public bool IsEdit { get; set; }

        public List<string> DocumentUrls { get; set; }

        public I9CandidateInfoBO CandidateDetails { get; set; }

        public I9CitizenshipAttestationDetailsBO CitizenshipAttestationDetails { get; set; }

        public I9PreparerDetailsBO PreparerDetails { get; set; }

        public I9AgentDetailsBO AgentDetails { get; set; }

        public List<I9DocumentDetailsBO> DocumentDetails { get; set; }
    }
}
