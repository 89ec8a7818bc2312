/// <summary>
/// Which verification the consent form page is opened for; the compliance checklist picks it from
/// the tapped tag.
/// </summary>
public enum CandidateComplianceVerificationFlow
{
    CanVerifyAgreements,
    CanVerifyI9,
    CanVerifyPaperwork,
    CanVerifyBackgroundChecks,
    AddSSNCertified,
    ADIAI9
}
