/// <summary>
/// The candidate's I-9 state as the I-9 status service names it, from the first section through
/// review to verification.
/// </summary>
public enum EvvatraI9Status
{
    Unknown,
    Blank,
    NeverVerified,
    Section1_Initiated,
    Section1_Done,
    Submitted,
    EvvatraPendingReview,
    ClientPendingReview,
    Section2_Initiated,
    Section2_Done,
    Section2EvvatraPendingReview,
    ClientPendingReviewSection2,
    Review_All_Clear,
    Review_Not_Met,
    Verified,
    VerificationFailure,
    VerificationOrOpsIssueActionNeeded,
    DocumentsExpired,
    ReverificationRequired,
    ReverificationRequested,
    Reinstated
}
