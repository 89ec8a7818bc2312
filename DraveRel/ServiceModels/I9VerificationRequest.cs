/*
 * Request body for I-9 verification: a candidate id, candidate and citizenship attestation
 * details, preparer and agent details, a document list, and flags for whether a preparer is needed
 * and whether this is an edit.
 */
using DraveRel.Models;
using System.Collections.Generic;

namespace DraveRel.ServiceModels
{
    public class I9VerificationRequest
    {
        /// <summary>
        /// Creates every nested object and the document list up front, so callers can set fields on
        /// them without null checks; a JSON null for any of them still replaces it with null.
        /// </summary>
        public I9VerificationRequest()
        {
            candidateDetails = new I9FormCandidateDetails();
            citizenshipAttestationDetails = new CitizenshipAttestationDetails();
            preparerDetails = new PreparerDetails();
            agentDetails = new AgentDetails();
            documentDetails = new List<DocumentDetails>();
        }

        public int candidateId { get; set; }

        public bool isPreparerNeeded { get; set; }

        public I9FormCandidateDetails candidateDetails { get; set; }

        public CitizenshipAttestationDetails citizenshipAttestationDetails { get; set; }

        public PreparerDetails preparerDetails { get; set; }

        public List<DocumentDetails> documentDetails { get; set; }

        public AgentDetails agentDetails { get; set; }

        public bool isEdit { get; set; }
    }
}
