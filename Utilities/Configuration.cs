/*
 * Keeps a process-wide string key/value store in one static dictionary shared by all callers;
 * entries last until they are overwritten or cleared.
 */
using System.Collections.Generic;

namespace DraveRel.Utilities
{
	public class Configuration
	{
		static readonly Dictionary<string, string> _configSettings = new Dictionary<string, string>();
		
		public static string GetConfigValue(string key)
		{
			// A missing key returns an empty string, so callers cannot tell an absent key from one
			// stored as empty.
			string value = "";
			if (_configSettings.ContainsKey(key))
			{
				_configSettings.TryGetValue(key, out value);
				return value;
			}
			return "";
		}

		public static void UpdateConfigValue(string key,string value)
		{
			if (!_configSettings.ContainsKey(key))
			{
				_configSettings.Add(key, value);
			}
			else{
				_configSettings[key] = value;
			}

		}

		public static void ClearConfigurationValue()
		{
			_configSettings.Clear();
		}
	}
}
