/*
 * Translates the certificate workflow status from the server into the state the upload screen
 * shows, using one switch in which several server statuses share a screen state.
 */
using DraveRel.Enums;
using DraveRel.Utilities;

namespace DraveRel.Converter
{
    /// <summary>
    /// Maps the server's certificate workflow status to the upload screen's state; a status with
    /// no counterpart gives Unknown.
    /// </summary>
    public class CertificationBoxWorkflowStatusToCertificateUploadStateEnumConverter
    {
        public CertificateUploadStateEnum Convert(CertificationBoxWorkflowStatus status)
        {
            switch (status)
            {
                case CertificationBoxWorkflowStatus.NotSubmitted:
                    return CertificateUploadStateEnum.Ready;
                case CertificationBoxWorkflowStatus.ErrorUploading:
                    return CertificateUploadStateEnum.Error;
                // Both in-progress and pending verification show as under review.
                case CertificationBoxWorkflowStatus.InProgress:
                case CertificationBoxWorkflowStatus.VerificationPending:
                    return CertificateUploadStateEnum.UnderReview;
                case CertificationBoxWorkflowStatus.Completed:
                // Completed and approved both count as accepted.
                case CertificationBoxWorkflowStatus.Approved:
                    return CertificateUploadStateEnum.Accepted;
                case CertificationBoxWorkflowStatus.Rejected:
                    return CertificateUploadStateEnum.Rejected;
                case CertificationBoxWorkflowStatus.Suspended:
                    return CertificateUploadStateEnum.Suspended;
                // Any other value, such as a number cast to the enum that names no member, lands
                // here as Unknown.
                default:
                    return CertificateUploadStateEnum.Unknown;
            }
        }
    }
}
