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
        NonSocialUser = 1
    }
}
