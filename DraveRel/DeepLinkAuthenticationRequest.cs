/*
 * Request body for deep-link authentication, carrying an email, old and changed password, birth
 * date, and a nested SocialRequest. The SocialRequest holds a provider name with OAuth token,
 * token secret, consumer key and consumer secret.
 */
using System;
using Newtonsoft.Json;

namespace DraveRel
{
    public class DeepLinkAuthenticationRequest
    {
        public string EmailId { get; set; }
        public string ChangedPassword { get; set; }
        public string OldPassword { get; set; }
        public DateTime DateOfBirth { get; set;}
        public SocialRequest SocialAuthentication { get; set; }
    }
    public class SocialRequest
    {
        public string Provider { get; set; }
        public string OAuthToken { get; set; }
        public string OAuthConsumerKey { get; set; }
        public string OAuthConsumerSecret { get; set; }
        public string OAuthTokenSecret { get; set; }
    }
}
