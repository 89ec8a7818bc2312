/*
 * Returns a copy of a URI with one query parameter set, replacing every earlier value of that
 * name. The existing query is parsed into a collection, the name is removed and re-added, and the
 * query string is rebuilt by hand with each key and value URL-encoded. The path, host and other
 * parts carry over through UriBuilder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace DraveRel.Core.Extensions
{
    public static class WebExtensions
    {
        public static Uri AddQuery(this Uri uri, string name, string value)
        {
            var httpValueCollection = HttpUtility.ParseQueryString(uri.Query);

            // Remove comes before Add so the name ends up holding only the new value; Add alone
            // would append a second value.
            httpValueCollection.Remove(name);
            httpValueCollection.Add(name, value);

            var ub = new UriBuilder(uri);

            if (httpValueCollection.Count == 0)
            {
                ub.Query = string.Empty;
            }
            else
            {
                var sb = new StringBuilder();

                for (int i = 0; i < httpValueCollection.Count; i++)
                {
                    string text = httpValueCollection.GetKey(i);
                    text = HttpUtility.UrlEncode(text);

                    // A null key, which ParseQueryString gives a bare token such as "flag", is
                    // written without "name=".
                    string val = text != null ? text + "=" : string.Empty;
                    string[] vals = httpValueCollection.GetValues(i);

                    if (sb.Length > 0)
                        sb.Append('&');

                    if (vals == null || vals.Length == 0)
                    {
                        sb.Append(val);
                    }
                    else
                    {
                        if (vals.Length == 1)
                        {
                            sb.Append(val);
                            sb.Append(HttpUtility.UrlEncode(vals[0]));
                        }
                        else
                        {
                            // A key with several values is written once per value. Example: key a
                            // holding 1 and 2 becomes "a=1&a=2".
                            for (int j = 0; j < vals.Length; j++)
                            {
                                if (j > 0)
                                    sb.Append('&');

                                sb.Append(val);
                                sb.Append(HttpUtility.UrlEncode(vals[j]));
                            }
                        }
                    }
                }

                ub.Query = sb.ToString();
            }

            return ub.Uri;
        }

    }


}
