/*
 * Social sign-in form fields, with Unknown at zero.
 */
namespace DraveRel.Enums
{
    public enum SocialSignInFieldEnum
    {
        Unknown,
        Name,
        PhoneNumber,
        FacebookEmail
    }
}
