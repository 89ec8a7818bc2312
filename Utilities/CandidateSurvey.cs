/*
 * Lists three candidate survey scores, numbered 0 to 2.
 */
namespace DraveRel.Utilities
{
    public enum CandidateSurvey
    {
        NetPromoterScore = 0,
        CustomerEffortOnboardingScore = 1,
        CustomerEffortWorkingScore = 2
    }
}
