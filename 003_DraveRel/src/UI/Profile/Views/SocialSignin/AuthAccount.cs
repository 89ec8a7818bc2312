using System.Collections.Generic;

namespace DraveRel.Candidate.Models
{
    /// <summary>
    /// A signed-in social account: the provider name as user name and its properties, such as
    /// "access_token", kept by SecureStorageAccountStore.
    /// </summary>
    public class AuthAccount
    {
        public AuthAccount(string username)
        {
            Username = username;
        }

        public string Username { get; set; }
        public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();
    }
}
