/*
 * Defines three status enums for candidate workflow steps, certification box uploads and
 * background checks. The first two add aliases that reuse existing values, so several names share
 * one number. Turning such a number back into text may give any of its names, while Enum.Parse
 * accepts each alias.
 */
namespace DraveRel.Utilities
{
    public enum CandidateWorkflowStatus
    {
        Unknown = 0,
        Clear = 1,
        InProgress = 2,
        Failed = 3,
        NotStarted = 4,
        VerificationPending = 5,
        Completed = 6,
        NotSubmitted = 7,
        NotScheduled = 8,
        Scheduled = 9,
        InterviewPassed = 10,
        InterviewFailed = 11,
        NoShow = 12,
        Expired = 13,
        Submitted = 14,
        ACTIONREQUIRED = 15,
        INPROGRESS = InProgress,
        PENDINGREVIEW = VerificationPending,
        /// <summary>
        /// verify and agree take the new values 16 and 17; they are not aliases of earlier members.
        /// </summary>
        verify = 16,
        agree = 17,
        Done = Completed,
        Assigned = 18,
        Noshow = NoShow,
        Approved = 19
    }
    /// <summary>
    /// The numbers overlap those in CandidateWorkflowStatus but name other states; for example, 6
    /// is Completed there and Approved here.
    /// </summary>
    public enum CertificationBoxWorkflowStatus
    {
        Unknown = 0,
        NotSubmitted = 7,
        InProgress = 2,
        ErrorUploading = 15,
        /// <summary>
        /// Completed is 16 and ErrorUploading is 15, so values are not in declaration order.
        /// </summary>
        Completed=16,
        VerificationPending = 5,
        Approved = 6,
        Rejected = 3,
        Suspended = 4,
        Uploading = 17,
        UPLOADING = Uploading,
        Uploaded = 18,
        UPLOADED = Uploaded,
        Error = ErrorUploading,
        ERROR_UPLOADING = ErrorUploading,
        NOT_SUBMITTED = NotSubmitted,
        /// <summary>
        /// DataNotFound maps to NotSubmitted (7), so the two cannot be told apart once stored as a
        /// number.
        /// </summary>
        DataNotFound = NotSubmitted,
        UNDER_REVIEW = VerificationPending,
        ToBeValidated = VerificationPending,
        VERIFIED = Approved,
        ERROR_VERIFYING = Rejected
    }
    /// <summary>
    /// Numbered 0 to 15 in order, with no aliases.
    /// </summary>
    public enum BackgroundCheckStatus
    {
        NotStarted = 0,
        Consent1Done = 1,
        Consent2Done = 2,
        Submitted = 3,
        VerificationInitiated = 4,
        EvaluationReport = 5,
        PreAdverse = 6,
        Failed = 7,
        Suspended = 8,
        Clear = 9,
        ClientPendingReview = 10,
        EvvatraPendingReview = 11,
        ClientPendingReviewSection2 = 12,
        EvvatraPendingSubmit = 13,
        ClientPendingSubmit = 14,
        Inactive = 15
    }
}
