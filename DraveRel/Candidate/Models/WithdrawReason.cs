/*
 * Pairs a withdraw reason code with its description.
 */
namespace DraveRel.Candidate.Models
{
    public class WithdrawReason
    {
        public string code { get; set; }
        public string description { get; set; }
    }
}
