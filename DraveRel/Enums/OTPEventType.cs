namespace DraveRel
{
    /// <summary>
    /// The reason a one-time code is requested, sent as the event type of the code request. The
    /// numbers follow DraveRel.Utilities.EventType: 1 registration, 2 personal details, 3 password
    /// change, 5 payment details. Names that callers use for the same flow share one value: the
    /// code requested by the welcome, top-jobs and profile pages is handled by the OTP screen's
    /// Mobile case, every password link and onboarding request by its ForgotPassword case, and a
    /// bank or direct-deposit edit by its EditPaymentDetail case. EditPassword (reset from the
    /// forgotten-password link) has its own case and so its own value.
    /// </summary>
    public enum OTPEventType
    {
        Registration = 1,
        Mobile = Registration,
        ProfileScreen = Registration,
        CandidateRegistration = Registration,
        RecruiterOnboarding = Registration,
        Login = Registration,
        EditPersonalDetail = 2,
        ForgotPassword = 3,
        ForgetPassword = ForgotPassword,
        ChangePassword = ForgotPassword,
        CHANGE_PASSWORD = ForgotPassword,
        PasswordReset = ForgotPassword,
        OTPOnPasswordChange = ForgotPassword,
        candidateonboarding = ForgotPassword,
        EditPaymentDetail = 5,
        DirectDepositEdited = EditPaymentDetail,
        CandidateBankChangeRequest = EditPaymentDetail,
        profileEdit = EditPaymentDetail,
        EditPassword = 6,
        ResetPassword = EditPassword
    }
}
