/*
 * A candidate's reward status: current and next tier, current points, points for the next tier and
 * a referral link.
 */
namespace DraveRel.Models
{
    public class RewardsModel
    {
        public int CandidateId { get; set; }

        public int CurrentTier { get; set; }

        public int NextTier { get; set; }

        public int CurrentPoints { get; set; }

        public int NextPoints { get; set; }

        public string ReferralUrl { get; set; }
    }
}
