using System.Collections.Generic;

namespace DraveRel.Candidate.Models
{
    /// <summary>
    /// A social sign-in account: the provider's user name and the properties kept for it, such as
    /// "access_token".
    /// </summary>
    public class AuthAccount
    {
        public AuthAccount()
        {
        }

        public AuthAccount(string username)
        {
            Username = username;
        }

        public string Username { get; set; }

        public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();
    }
}
