/*
 * Numbers, from 1, five account events, from registration to payment details updates.
 */
namespace DraveRel.Utilities
{
    public enum EventType
    {
        CandidateRegistration = 1,
        CandidatePersonalDetailsUpdate = 2,
        CandidateChangePassword=3,
        ClientChangePassword=4,
        PaymentDetailsUpdate= 5
    }
}
