/*
 * Certificate upload states with explicit values from zero to seven, with Unknown as the default.
 */
namespace DraveRel.Enums
{
    public enum CertificateUploadStateEnum
    {
        Unknown = 0,
        Ready = 1,
        Error = 2,
        Accepted = 3,
        UnderReview = 4,
        Rejected = 5,
        Expired = 6,
        Suspended = 7
    }
}
