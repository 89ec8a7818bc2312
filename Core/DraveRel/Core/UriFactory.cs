/*
 * Builds absolute request URIs from address templates. It appends query pairs, optionally adds a
 * languageId parameter from a shared static, then fills brace placeholders left to right with
 * URL-encoded values. All GetUri and GetUris overloads funnel into CreateUrlParams. GetUriGoogle
 * and GetUriForGetAddressAPI add queries without a language parameter and insert placeholder
 * values unencoded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace DraveRel.Core
{
    public static class UriFactory
    {
        /// <summary>
        /// Process-wide value, read each time a URI is built with the language flag on, so a change
        /// affects only later URIs.
        /// </summary>
        public static int languageId = 0;

        /// <summary>
        /// Worked example: for Candidates + "{candidateId}/Settings" with no queries and parameters
        /// ["42"], the string first gains ?languageId=0 and then becomes
        /// .../Candidates/42/Settings?languageId=0. Query pairs are joined without encoding.
        /// </summary>
        private static Uri CreateUrlParams(List<Tuple<string, string>> queries, List<string> urlParams, ref string uri, bool addLanguageIdParam = true)
        {
            if (queries != null && queries.Any())
            {
                if (queries.Count.Equals(1))
                    uri = uri + "?" + queries[0].Item1 + "=" + queries[0].Item2;
                else
                {
                    uri = uri + "?" + queries[0].Item1 + "=" + queries[0].Item2;
                    // Removing the first pair changes the caller's list, which is one entry
                    // shorter afterwards.
                    queries.RemoveAt(0);

                    foreach (Tuple<string, string> item in queries)
                    {
                        uri = uri + "&" + item.Item1 + "=" + item.Item2;
                    }
                }
                if (addLanguageIdParam)
                    uri = uri + "&languageId=" + languageId;
            }
            else
            {
                if (addLanguageIdParam)
                    uri = uri + "?languageId=" + languageId;
            }

            if (urlParams != null && urlParams.Any())
            {
                foreach (string item in urlParams)
                {
                    var param = HttpUtility.UrlEncode(item);
                    // Each value replaces the first remaining span from the first { to the first
                    // }, so values must follow placeholder order. Values beyond the placeholder
                    // count are ignored.
                    if (uri.Contains("{"))
                    {
                        var substringStart = uri.Substring(0, uri.IndexOf("{"));
                        var substringEnd1 = uri.IndexOf("}") + 1;
                        var substringEnd2 = uri.Length - (uri.IndexOf("}") + 1);
                        var substringEnd = uri.Substring(substringEnd1, substringEnd2);

                        uri = substringStart + param + substringEnd;
                    }
                }
            }

            // Any named placeholder left unfilled makes string.Format throw FormatException, and a
            // result that is not an absolute URI throws UriFormatException.
            return new Uri(string.Format(uri, string.Empty), UriKind.Absolute);
        }

        public static Uri GetLinkedinUri(string serverName, string accessToken)
        {
            return new Uri(serverName + accessToken + "&format=json");
        }
        
        public static Uri GetUri(string uri, List<Tuple<string, string>> queries, List<string> urlParams, bool addLanguageIdParam = true)
        {
            return CreateUrlParams(queries, urlParams, ref uri, addLanguageIdParam);
        }

        public static Uri GetUris(string uri, List<Tuple<string, string>> queries, List<string> urlParams)
        {
            return GetUri(uri,queries,urlParams, true);
        }

        public static Uri GetUris(string uri)
        {
            return GetUri(uri, null, null, true);
        }

        public static Uri GetUri(string uri, List<Tuple<string, string>> queries)
        {
            return GetUri(uri, queries, null, true);
        }

        /// <summary>
        /// A null list adds nothing, but a non-null list needs at least one pair, because
        /// queries[0] is read without a count check.
        /// </summary>
        private static Uri CreateInternetQueryString(List<Tuple<string, string>> queries, ref string uri)
        {

            if (queries != null)
            {
                if (queries.Count.Equals(1))
                    uri = uri + "?" + queries[0].Item1 + "=" + queries[0].Item2;
                else
                {
                    uri = uri + "?" + queries[0].Item1 + "=" + queries[0].Item2;
                    queries.RemoveAt(0);

                    foreach (Tuple<string, string> item in queries)
                    {
                        uri = uri + "&" + item.Item1 + "=" + item.Item2;
                    }
                }

            }
            return new Uri(string.Format(uri, string.Empty));
        }

        public static Uri GetUriGoogle(string uri, List<Tuple<string, string>> queries)
        {
            return CreateInternetQueryString(queries, ref uri);
        }

        /// <summary>
        /// Placeholders are filled with raw values first, and the queries are appended after.
        /// </summary>
        public static Uri GetUriForGetAddressAPI(string uri, List<Tuple<string, string>> queries, List<string> urlParams)
        {
            if (urlParams != null)
            {
                foreach (string item in urlParams)
                {
                    if (uri.Contains("{"))
                    {
                        var substringStart = uri.Substring(0, uri.IndexOf("{"));
                        var substringEnd1 = uri.IndexOf("}") + 1;
                        var substringEnd2 = uri.Length - (uri.IndexOf("}") + 1);
                        var substringEnd = uri.Substring(substringEnd1, substringEnd2);

                        uri = substringStart + item + substringEnd;
                    }
                }
            }

            return CreateInternetQueryString(queries, ref uri);
        }

    }

}
