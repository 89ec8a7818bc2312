/// <summary>
/// The candidate's I-9 state as the I-9 status service names it, from the first section through
/// review to verification.
/// </summary>
public enum EvvatraI9Status
{
    Unknown,
    Blank,
    // "Not Started": the routing's never-verified candidate, who starts at the tutorials.
    NeverVerified = Blank,
    Section1_Initiated,
    Section1_Done,
    // "Section1 Done": the routing's verified candidate, who goes on to the Section 2 tutorial.
    Verified = Section1_Done,
    EvvatraPendingReview,
    ClientPendingReview,
    Section2_Initiated,
    Section2_Done,
    // "Section2 Done": the routing's submitted I-9, which waits for E-Verify.
    Submitted = Section2_Done,
    Section2EvvatraPendingReview,
    ClientPendingReviewSection2,
    Review_All_Clear,
    Review_Not_Met,
    VerificationFailure,
    VerificationOrOpsIssueActionNeeded,
    DocumentsExpired,
    ReverificationRequired,
    ReverificationRequested,
    Reinstated
}
