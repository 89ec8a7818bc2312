namespace DraveRel
{
    /// <summary>
    /// State of a compliance tag or step, in the server's spellings.
    /// </summary>
    public enum CandidateComplianceStatus
    {
        mandatory,
        IN_PROGRESS,
        PENDING_REVIEW,
        underReview,
        AwaitingReview,
        AdminActionRequired,
        Draft,
        UploadNeeded,
        UploadSuccess,
        approved,
        Approved,
        unapproved,
        rejected,
        expired,
        COMPLETED,
        Complete
    }
}
