using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace DraveRel.UI.Profile.Views.SocialSignin.AppleSignIn
{
    /// <summary>
    /// Helpers of the web Apple sign-in: random state and nonce values, the callback URL's
    /// parameters and the base64url text of the id token.
    /// </summary>
    public static class Util
    {
        public static string GenerateState() => GenerateNonce();

        public static string GenerateNonce()
        {
            return Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// The query and fragment parameters of a URL, unescaped.
        /// </summary>
        public static IDictionary<string, string> ParseUrlParameters(string url)
        {
            var start = url.IndexOfAny(new[] { '?', '#' });
            return (start < 0 ? string.Empty : url.Substring(start + 1))
                .Split(new[] { '&', '#', '?' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split(new[] { '=' }, 2))
                .GroupBy(p => Uri.UnescapeDataString(p[0]))
                .ToDictionary(g => g.Key, g => g.Last().Length > 1 ? Uri.UnescapeDataString(g.Last()[1]) : string.Empty);
        }

        public static byte[] Base64UrlDecode(string text)
        {
            var base64 = text.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
        }
    }
}
