using DraveRel.Utilities;

/// <summary>
/// Status numbers of an uploaded certificate document, as CertificationBoxWorkflowStatus numbers them.
/// </summary>
public static class CertificateStatus
{
    public const int Approved = (int)CertificationBoxWorkflowStatus.Approved;
    public const int Rejected = (int)CertificationBoxWorkflowStatus.Rejected;
}

/// <summary>
/// Status numbers of a job offer's certificate tag, as CertificationBoxWorkflowStatus numbers them.
/// </summary>
public static class CertificateStates
{
    public const int UnderReview = (int)CertificationBoxWorkflowStatus.VerificationPending;
}
