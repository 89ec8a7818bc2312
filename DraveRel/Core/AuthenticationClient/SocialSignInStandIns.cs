// Stand-ins for the Google, LinkedIn and Facebook sign-in (OAuth services of others that cannot
// run here): each gives back the account the run supplies, set in code through Account or as JSON
// in an environment variable (DRAVEREL_GOOGLE_ACCOUNT, DRAVEREL_LINKEDIN_ACCOUNT,
// DRAVEREL_FACEBOOK_ACCOUNT), e.g. {"FirstName":"Ann","LastName":"Lee","Email":"ann@example.com",
// "AccessToken":"t"}. With none supplied the sign-in gives no data, as a cancelled sign-in does.
using System;
using System.Threading.Tasks;
using DraveRel.Core.AuthenticationClient.Interface;
using Newtonsoft.Json;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public class GoogleSignIn : ISocialSignIn
    {
        public static SocialUserData Account { get; set; }
        public Task<SocialUserData> GetSignInData() => Task.FromResult(Account ?? SuppliedAccount.Read("DRAVEREL_GOOGLE_ACCOUNT"));
    }

    public class LinkedInSignIn : ISocialSignIn
    {
        public static SocialUserData Account { get; set; }
        public Task<SocialUserData> GetSignInData() => Task.FromResult(Account ?? SuppliedAccount.Read("DRAVEREL_LINKEDIN_ACCOUNT"));
    }

    public class FacebookSignIn : ISocialSignIn
    {
        public static SocialUserData Account { get; set; }
        public Task<SocialUserData> GetSignInData() => Task.FromResult(Account ?? SuppliedAccount.Read("DRAVEREL_FACEBOOK_ACCOUNT"));
    }

    static class SuppliedAccount
    {
        public static SocialUserData Read(string variable)
        {
            var json = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrWhiteSpace(json) ? null : JsonConvert.DeserializeObject<SocialUserData>(json);
        }
    }
}
