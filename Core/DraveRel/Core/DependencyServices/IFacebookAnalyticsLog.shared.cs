/*
 * Declares logging a named custom event with string key-value parameters.
 */
using System.Collections.Generic;

namespace DraveRel.Core.DependencyServices
{
	public interface IFacebookAnalyticsLog
	{
		void LogCustomEventToFacebook(string eventname, Dictionary<string, string> bundleParam);
	}
}
