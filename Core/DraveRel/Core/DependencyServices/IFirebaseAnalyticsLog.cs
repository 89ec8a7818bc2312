/*
 * Declares analytics calls for named events with string parameters, user properties set as
 * name-value pairs, and the current screen name.
 */
using System.Collections.Generic;

namespace DraveRel.Core.DependencyServices
{
    public interface IFirebaseAnalyticsLog
    {
        void LogAnalyticsEvent(string eventName, Dictionary<string, string> bundleParam);
        void SetUserProperty(string propertyName, string propertyValue);
        void SetScreenName(string screenName);

    }


}
