/// <summary>
/// Which verification the consent form page is opened for; the compliance checklist picks it from
/// the tapped tag. The checklist casts TagTypes.BackgroundCheck and TagTypes.ADPI9 to this enum, so
/// those two keep the tag's numbers; the background check tutorial (AddSSNCertified) opens the same
/// background check consent that the checklist opens without it, and the ADIA I-9 tag opens the
/// agreement to sign.
/// </summary>
public enum CandidateComplianceVerificationFlow
{
    CanVerifyAgreements,
    CanVerifyPaperwork,
    CanVerifyBackgroundChecks = (int)DraveRel.TagTypes.BackgroundCheck,
    CanVerifyI9 = (int)DraveRel.TagTypes.ADPI9,
    AddSSNCertified = CanVerifyBackgroundChecks,
    ADIAI9 = CanVerifyAgreements
}
