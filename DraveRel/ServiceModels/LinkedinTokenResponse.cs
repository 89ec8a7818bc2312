/*
 * Holds a LinkedIn access token and its expires_in value as a long.
 */
namespace DraveRel.ServiceModels
{
    public class LinkedinTokenResponse
    {
        public string access_token { get; set; }
        public long expires_in { get; set; }
    }
}
