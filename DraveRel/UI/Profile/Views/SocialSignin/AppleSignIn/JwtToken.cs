/*
 * Splits a compact JWT string into its three dot-separated segments. The header and payload are
 * Base64Url-decoded and parsed as JSON into dictionaries, and the signature segment is kept as raw
 * text. Subject and Nonce then read claims from the parsed payload.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace DraveRel.UI.Profile.Views.SocialSignin.AppleSignIn
{
    public class JwtToken
    {
        public string Raw { get; set; }
        public string Signature { get; set; }
        public Dictionary<string, object> Header { get; set; }
        public Dictionary<string, object> Payload { get; set; }

        public string Subject
        {
            get
            {
                // Returns null when the payload has no "sub" claim, and a claim value that is not
                // a string is converted with ToString.
                if (!Payload.ContainsKey("sub"))
                    return null;

                return Payload["sub"]?.ToString();
            }
        }

        public string Nonce
        {
            get
            {
                if (!Payload.ContainsKey("nonce"))
                    return null;

                return Payload["nonce"]?.ToString();
            }
        }

        public static JwtToken Decode(string encodedJwt)
        {
            JwtToken jwt = null;

            // Null, empty or dot-free input gives null. Input with only one dot, such as "a.b",
            // splits into two parts, so it returns a token with only Raw set.
            if (!string.IsNullOrEmpty(encodedJwt) && encodedJwt.Contains("."))
            {
                jwt = new JwtToken();
                jwt.Raw = encodedJwt;

                // The limit of 3 keeps any further dots inside the last segment, so "h.p.s.x"
                // gives the signature "s.x".
                var parts = encodedJwt.Split(new[] { '.' }, 3);
                if (parts.Length == 3)
                {
                    var headerJson = Encoding.UTF8.GetString(Util.Base64UrlDecode(parts[0]));
                    // A JSON null literal deserializes to null, so an empty dictionary is used in
                    // its place.
                    jwt.Header = JsonConvert.DeserializeObject<Dictionary<string, object>>(headerJson) ?? new Dictionary<string, object>();

                    var payloadJson = Encoding.UTF8.GetString(Util.Base64UrlDecode(parts[1]));
                    jwt.Payload = JsonConvert.DeserializeObject<Dictionary<string, object>>(payloadJson) ?? new Dictionary<string, object>();

                    jwt.Signature = parts[2];
                }
            }

            return jwt;
        }
    }
}
