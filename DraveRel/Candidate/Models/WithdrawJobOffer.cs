/*
 * Names the job order, candidate and group of an offer being withdrawn, with a reason code string.
 */
namespace DraveRel.Candidate.Models
{
    public class WithdrawJobOffer
    {
        public int jobOrderId { get; set; }
        public int candidateId { get; set; }
        public int groupId { get; set; }
        public string  ReasonCode { get; set; }
    }
}
