namespace DraveRel.Utilities
{
    /// <summary>
    /// SocialUser is 0, so an unset source defaults to social user.
    /// </summary>
    public enum UserSource
    {
        /// <summary>
        /// Value assigned to user/social - Default
        /// </summary>
        SocialUser = 0,

        /// <summary>
        /// Value assigned to user/non-social
        /// </summary>
        NonSocialUser = 1,
        Candidate = 2,
        CANDIDATE = Candidate,
        Email = 3,
        RECRUITER = 4,
        UserJob = 5,
        Evvatra = 6,
        CTA = 7,
        MainActivity = 8
    }
}
