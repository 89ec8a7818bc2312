namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// Registration steps reported by ProfileService.TrackRegistration; the name itself is sent as
    /// the page id.
    /// </summary>
    public enum RegistrationTrackPageEvents
    {
        SignUpStart,
        SIGN_IN_OPTION_CREATE_PERSONAL_PROFILE,
        EmailPassword,
        VerifyEmail,
        ResentEmail,
        PersonalInfo,
        EnterPhone,
        PhoneVerify,
        WorkLocation,
        RegistrationAddRole,
        PhotoUploadStart,
        COMMUNITY_MAP_RIGHT_WITHIN_YOUR_COMMUNITY_STARTED,
        REGISTER_USER
    }
}
