/// <summary>
/// The Type number of a job offer's tag that is a certificate to upload.
/// </summary>
public enum CertificateType
{
    Certificate = 1
}
