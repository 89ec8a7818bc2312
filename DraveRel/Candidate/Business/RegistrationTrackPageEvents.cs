namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// The registration steps reported to the registration tracking; the name is sent as the page
    /// id.
    /// </summary>
    public enum RegistrationTrackPageEvents
    {
        SignUpStart,
        SIGN_IN_OPTION_CREATE_PERSONAL_PROFILE,
        EmailPassword,
        VerifyEmail,
        ResentEmail,
        EnterPhone,
        PhoneVerify,
        PersonalInfo,
        WorkLocation,
        COMMUNITY_MAP_RIGHT_WITHIN_YOUR_COMMUNITY_STARTED,
        RegistrationAddRole,
        PhotoUploadStart,
        REGISTER_USER
    }
}
