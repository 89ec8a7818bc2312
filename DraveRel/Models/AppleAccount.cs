using DraveRel.UI.Profile.Views.SocialSignin.AppleSignIn;

namespace DraveRel.Models
{
    /// <summary>
    /// What Apple sign-in hands back: the decoded id token and its raw text, the Apple user id, and
    /// the name and e-mail the user shared. The profile service's pre-flight call takes it as is.
    /// </summary>
    public class AppleAccount
    {
        public JwtToken IdToken { get; set; }
        public string Token { get; set; }
        public string RefreshToken { get; set; }
        public string AppleUserId { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string LastName { get; set; }
    }
}
