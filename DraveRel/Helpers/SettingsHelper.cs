/*
 * Stores string settings through an injected IPreferences so the store can be replaced, for
 * example in tests. It uses the same general key and the same reset key set as the static Settings
 * class.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Essentials.Interfaces;
using Xamarin.Forms;

namespace DraveRel.Helpers
{
    public class SettingsHelper : ISettingsHelper
    {
        private const string SettingsKey = "settings_key";
        private static readonly string SettingsDefault = string.Empty;

        private readonly IPreferences _preferences;

        public string GeneralSettings
        {
            get => _preferences.Get(SettingsKey, SettingsDefault);
            set => _preferences.Set(SettingsKey, value);
        }

        /// <summary>
        /// The obsolete attribute is marked as an error, so any call to this constructor fails to
        /// compile. The resolving path is kept but cannot be used.
        /// </summary>
        [Obsolete("Please use the dependency injected constructor", true)]
        public SettingsHelper() : this(DependencyService.Resolve<IPreferences>())
        {
        }

        /// <summary>
        /// Rejects a null store, so every later member can use _preferences without checks.
        /// </summary>
        public SettingsHelper(IPreferences preferences) =>
            _preferences = preferences ?? throw new ArgumentNullException(nameof(preferences));

        public void ApplySettings(string key, string value)
        {
            // Null, empty and whitespace-only keys are ignored without error.
            if (string.IsNullOrWhiteSpace(key)) return;
            _preferences.Set(key, value);
        }

        public string GetSettings(string key)
        {
            // A blank key gives null, while a valid key that was never stored gives an empty
            // string.
            if (string.IsNullOrWhiteSpace(key)) return null;
            return _preferences.Get(key, SettingsDefault);
        }

        /// <summary>
        /// Two keys are removed entirely. The two flag keys read "0" afterwards, and every other
        /// key reads as an empty string.
        /// </summary>
        public void ClearAppSettings()
        {
            _preferences.Remove("candidateId");
            _preferences.Remove("ActivePage");
            _preferences.Set("IdCard_2", string.Empty);
            _preferences.Set("NoOfIdCards", string.Empty);
            _preferences.Set("Diploma_1", string.Empty);
            _preferences.Set("Diploma_2", string.Empty);
            _preferences.Set("NoOfDiplomas", string.Empty);
            _preferences.Set("profileimageurl", string.Empty);
            _preferences.Set("VideoUrl", string.Empty);
            _preferences.Set("isAlreadyLoggedIn", "0");
            _preferences.Set("VideoUploadedFlag", string.Empty);
            _preferences.Set("SocialAccountUsername", string.Empty);
            _preferences.Set("UniqueId", string.Empty);
            _preferences.Set("isDeviceRegisteredNotification", string.Empty);
            _preferences.Set("countrySelected", "0");
            _preferences.Set("LastJobOfferDeclinedDate", string.Empty);
            _preferences.Set("ESignature", string.Empty);
        }
    }
}
