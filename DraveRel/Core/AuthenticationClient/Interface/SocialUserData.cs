namespace DraveRel.Core.AuthenticationClient.Interface
{
    /// <summary>
    /// The user data a social sign-in gives back: the account's name and e-mail and the provider's
    /// access token, which is stored for the later server calls.
    /// </summary>
    public class SocialUserData
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string AccessToken { get; set; }
    }
}
