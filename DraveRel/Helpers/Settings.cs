/*
 * Static access to string values in Xamarin.Essentials Preferences, marked obsolete and still
 * usable.
 */
using System;
using Xamarin.Essentials;

namespace DraveRel.Helpers {

  [Obsolete("Use ISecureStorageController through dependency injection instead")]
    public static class Settings {
    private const string SettingsKey = "settings_key";
    private static readonly string SettingsDefault = string.Empty;

    public static string GeneralSettings {
      // Returns an empty string if the key has never been stored.
      get => Preferences.Get(SettingsKey, SettingsDefault);
      set => Preferences.Set(SettingsKey, value);
    }

    public static void applySettings(string key, string value) {
      // A null or empty key is ignored without error. Whitespace-only keys are still stored.
      if (!String.IsNullOrEmpty(key)) {
        Preferences.Set(key, value);
      }
    }

    public static string getSettings(string key) {
      // Returns null for a null or empty key. This differs from the empty string returned for a
      // key that is merely absent.
      if (String.IsNullOrEmpty(key)) {
        return null;
      }

      return Preferences.Get(key, SettingsDefault);
    }

    /// <summary>
    /// Resets user state in one of three ways. It removes two keys entirely, writes "0" to the two
    /// flag keys, and overwrites the rest with empty strings, so those keys read back as empty
    /// rather than missing.
    /// </summary>
    public static void ClearAppSettings() {
      Preferences.Remove("candidateId");
      Preferences.Remove("ActivePage");
      Preferences.Set("IdCard_2", string.Empty);
      Preferences.Set("NoOfIdCards", string.Empty);
      Preferences.Set("Diploma_1", string.Empty);
      Preferences.Set("Diploma_2", string.Empty);
      Preferences.Set("NoOfDiplomas", string.Empty);
      Preferences.Set("profileimageurl", string.Empty);
      Preferences.Set("VideoUrl", string.Empty);
      Preferences.Set("isAlreadyLoggedIn", "0");
      Preferences.Set("VideoUploadedFlag", string.Empty);
      Preferences.Set("SocialAccountUsername", string.Empty);
      Preferences.Set("UniqueId", string.Empty);
      Preferences.Set("isDeviceRegisteredNotification", string.Empty);
      Preferences.Set("countrySelected", "0");
      Preferences.Set("LastJobOfferDeclinedDate", string.Empty);
      Preferences.Set("ESignature", string.Empty);
    }
  }
}
