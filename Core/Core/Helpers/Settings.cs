// Helpers/Settings.cs
using Xamarin.Essentials;

namespace Core.Helpers
{
    public static class Settings
    {
        /// <summary>
        /// Fixed Preferences key behind GeneralSettings.
        /// </summary>
        const string SettingsKey = "settings_key";

        /// <summary>
        /// Fallback for reads of a key that was never set, so getters return an empty string rather
        /// than null.
        /// </summary>
        static readonly string SettingsDefault = string.Empty;

        /// <summary>
        /// Reads any key as a string from the same Preferences store that applySettings and
        /// GeneralSettings write to.
        /// </summary>
        public static string getSettings(string key)
        {
            return Preferences.Get(key, SettingsDefault);
        }

        public static string GeneralSettings
        {
            get
            {
                return Preferences.Get(SettingsKey, SettingsDefault);
            }
            set
            {
                Preferences.Set(SettingsKey, value);
            }
        }
        
        public static void applySettings(string key, string value)
        {
            Preferences.Set(key, value);
        }

        public static void ClearAppSettings()
        {
        }
    }
}
