/*
 * Social sign-in steps, with SocialSignIn at zero as the default.
 */
namespace DraveRel.Enums
{
    public enum SocialSignInStepEnum
    {
        SocialSignIn,
        RequestFacebookPasswordReset,
        SentFacebookPasswordReset,
        ContactUsInfoGathering
    }
}
