/*
 * Identifies the job order, candidate and group for a withdrawal, with a string reason code.
 */
using Core.Base;
using Core.SharedModel;

namespace DraveRel.Candidate.ServiceModels
{
    public class WithdrawJobOfferRequest
    {
        public int jobOrderId { get; set; }
        public int candidateId { get; set; }
        public int groupId { get; set; }
        public string ReasonCode { get; set; }

    }
    
}
