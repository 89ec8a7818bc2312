// Stand-in for Microsoft.AppCenter.Analytics (Analytics.TrackEvent): writes the event as a trace line; sends nothing and never throws.
using System.Collections.Generic;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            try { AppCenter.Log("event: " + name + AppCenter.Format(properties)); }
            catch { }
        }
    }
}
