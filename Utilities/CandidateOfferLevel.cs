/*
 * Numbers a candidate's offer states from 1 to 12, so the default value 0 matches no member.
 */
namespace DraveRel.Utilities
{
    public enum CandidateOfferLevel
    {
        Matched = 1,
        Applied = 2,
        Declined = 3,
        Hired = 4,
        Rejected = 5,
        Signed = 6,
        UnAvailable = 7,
        UnSelected = 8,
        Expired = 9,
        Completed = 10,
        Waitlisted = 11,
        Available = 12
    }
}
