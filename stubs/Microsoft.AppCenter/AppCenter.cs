// Stand-in for Microsoft.AppCenter (AppCenter.Start, SetUserId): keeps what it is given and writes a trace line; sends nothing and never throws.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static string AppSecret { get; private set; }
        public static Type[] Services { get; private set; } = Type.EmptyTypes;
        public static string UserId { get; private set; }

        /// <summary>
        /// Only records and traces here; App Center's Start also starts the given services.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            AppSecret = appSecret;
            Services = services ?? Type.EmptyTypes;
            Log("start: " + string.Join(", ", Services.Where(t => t != null).Select(t => t.Name)));
        }

        public static void SetUserId(string userId)
        {
            UserId = userId;
            Log("user: " + userId);
        }

        internal static void Log(string line)
        {
            try { Trace.WriteLine("[AppCenter] " + line); }
            catch { }
        }

        internal static string Format(IDictionary<string, string> properties) =>
            properties == null || properties.Count == 0 ? "" : " {" + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value)) + "}";
    }
}
