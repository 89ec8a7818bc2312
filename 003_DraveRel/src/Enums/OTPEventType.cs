namespace DraveRel
{
    /// <summary>
    /// What a one-time password is asked for; the number goes to the server as the OTP event type. The
    /// aliases are other spellings of the same event in the pages.
    /// </summary>
    public enum OTPEventType
    {
        Registration,
        Login,
        ForgotPassword,
        PasswordReset,
        ChangePassword,
        OTPOnPasswordChange,
        EditPassword,
        EditPersonalDetail,
        EditPaymentDetail,
        DirectDepositEdited,
        CandidateBankChangeRequest,
        CandidateRegistration,
        candidateonboarding,
        RecruiterOnboarding,
        ProfileScreen,
        profileEdit,
        Mobile = Registration,
        ForgetPassword = ForgotPassword,
        ResetPassword = PasswordReset,
        CHANGE_PASSWORD = ChangePassword
    }
}
