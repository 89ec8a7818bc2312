/*
 * Extends BaseResponse with the same shape as an I-9 verification: the candidate id, a
 * preparer-needed flag, and candidate, citizenship attestation, preparer, agent and document
 * details, all using service-side types.
 */
using System.Collections.Generic;
using Core.Base;
using DraveRel.Models;

namespace DraveRel.ServiceModels
{
    public class I9VerificationResponse : BaseResponse
    {
        public int candidateId { get; set; }
        public bool isPreparerNeeded { get; set; }
        public I9FormCandidateDetails candidateDetails { get; set; }
        public CitizenshipAttestationDetails citizenshipAttestationDetails { get; set; }
        public PreparerDetails preparerDetails { get; set; }
        public AgentDetails agentDetails { get; set; }
        public List<DocumentDetails> documentDetails { get; set; }
    }
}
