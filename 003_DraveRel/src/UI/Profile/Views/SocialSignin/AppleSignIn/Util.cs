using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace DraveRel.UI.Profile.Views.SocialSignin.AppleSignIn
{
    /// <summary>
    /// Helpers of the web Apple sign-in: the random state and nonce of a request, the parameters of
    /// the return URL and the base64url parts of the returned token.
    /// </summary>
    public static class Util
    {
        public static string GenerateState() => RandomText();

        public static string GenerateNonce() => RandomText();

        static string RandomText()
        {
            return Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        public static byte[] Base64UrlDecode(string text)
        {
            var base64 = text.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
        }

        /// <summary>
        /// Reads the query and fragment parameters of a URL ("a=1&amp;b=2" after '?' or '#'), with
        /// their values URL-decoded.
        /// </summary>
        public static IDictionary<string, string> ParseUrlParameters(string url)
        {
            var parameters = new Dictionary<string, string>();
            var start = url.IndexOfAny(new[] { '?', '#' });
            if (start < 0)
                return parameters;

            foreach (var pair in url.Substring(start + 1).Split('&', '#', '?'))
            {
                var parts = pair.Split(new[] { '=' }, 2);
                if (parts[0].Length > 0)
                    parameters[parts[0]] = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : string.Empty;
            }
            return parameters;
        }
    }
}
