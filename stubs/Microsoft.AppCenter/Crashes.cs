// Stand-in for Microsoft.AppCenter.Crashes (Crashes.TrackError): writes the error as a trace line; sends nothing and never throws.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            try { AppCenter.Log("error: " + exception?.GetType().Name + ": " + exception?.Message + AppCenter.Format(properties)); }
            catch { }
        }
    }
}
