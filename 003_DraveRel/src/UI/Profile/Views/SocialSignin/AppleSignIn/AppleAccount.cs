using DraveRel.UI.Profile.Views.SocialSignin.AppleSignIn;

namespace DraveRel.Models
{
    /// <summary>
    /// The account an Apple sign-in gives back (WebAppleAccount.FromUrl), sent to the server's
    /// pre-flight check.
    /// </summary>
    public class AppleAccount
    {
        public JwtToken IdToken { get; set; }
        public string AppleUserId { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string LastName { get; set; }
        public string Token { get; set; }
        public string RefreshToken { get; set; }
    }
}
