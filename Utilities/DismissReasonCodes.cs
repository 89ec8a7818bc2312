/*
 * Numbers, from 1, five reasons a candidate is dismissed or cancelled.
 */
namespace DraveRel.Utilities
{
    public enum DismissReasonCodes
    {
        DismissalDueToNoshow = 1,
        DismissalDueToBehavior = 2,
        RoleNolongerNeeded = 3,
        DismissOptedByCandidate = 4,
        CandidateCancelled = 5
    }
}
