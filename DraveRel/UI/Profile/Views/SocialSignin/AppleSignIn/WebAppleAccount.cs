/*
 * Builds an AppleAccount from a redirect URL's parameters. The IdToken parameter is decoded as a
 * JWT that supplies the user id from "sub" and the email claim. First and last names come from
 * their own parameters with '+' turned into spaces, so "Ann+Lee" becomes "Ann Lee".
 */
using System;
using System.Collections.Generic;
using DraveRel.Models;

namespace DraveRel.UI.Profile.Views.SocialSignin.AppleSignIn
{
    public class WebAppleAccount
    {
        public static AppleAccount FromUrl(string url)
        {
            IDictionary<string, string> parameters = Util.ParseUrlParameters(url);

            var token = JwtToken.Decode(parameters["IdToken"]);

            return new AppleAccount
            {
                IdToken = token,
                AppleUserId = token.Subject,
                Email = token.Payload.ContainsKey("email") ? token.Payload["email"]?.ToString() : null,
                Name = parameters.ContainsKey("FirstName") ? parameters["FirstName"]?.Replace('+', ' ') : null,
                LastName = parameters.ContainsKey("LastName") ? parameters["LastName"]?.Replace('+', ' ') : null,
                Token = parameters["IdToken"],
                RefreshToken = parameters.ContainsKey("refresh_token") ? parameters["refresh_token"] : null
            };
        }
    }
}
