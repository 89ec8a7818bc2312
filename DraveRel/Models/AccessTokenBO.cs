/*
 * Holds an access token string together with its UTC expiry, which is stored as text rather than
 * as a date.
 */
namespace DraveRel.Models
{
    public class AccessTokenBO
    {
        public string AccessToken { get; set; }
        public string ExpirationDateUtc { get; set; }
    }
}
