/*
 * SVG file names for the email and social account icons, kept as const strings compiled into each
 * caller.
 */
namespace DraveRel.Utilities
{
    /// <summary>
    /// Image taken from _Common folder
    /// </summary>
    public class SocialImages
    {
        public const string Email = "signin_email_icon.svg";
        public const string Facebook = "facebook_icon.svg";
        public const string LinkedIn = "linkedin_icon.svg";
        public const string Google = "google_icon.svg";
        public const string Apple = "apple_icon.svg";
    }
}
