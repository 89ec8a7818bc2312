namespace DraveRel.Candidate.UI.CandidateSettings.Views
{
    /// <summary>
    /// The screen that opened TermsOfUseAndPrivacyPolicy; it decides which document is shown and
    /// whether the consent checkbox and submit row are.
    /// </summary>
    public enum TermsOfUseAndPrivacyPolicyScreenName
    {
        SettingsScreen,
        TermsOfUse,
        PrivacyPolicy,
        ConsentData,
        ConsentPrivacyPolicyData,
        CandidateOnboarding,
        CandidateTCFromWebOnBoarding,
        CandidatePPFromWebOnBoarding,
        ChangePassword = CandidateOnboarding
    }
}
