/*
 * Returns a candidate id, the current and next tier, the current and next points as integers, and
 * a referral URL.
 */
using Core.Base;

namespace DraveRel.ServiceModels
{
    public class RewardsResponse : BaseResponse
    {
        public int candidateId { get; set; }
        public int currentTier { get; set; }
        public int nextTier { get; set; }
        public int currentPoints { get; set; }
        public int nextPoints { get; set; }
        public string referralUrl { get; set; }
    }
}
