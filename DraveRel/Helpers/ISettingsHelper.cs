/*
 * Stores and reads string settings by key, and can clear all app settings.
 */
namespace DraveRel.Helpers
{
    public interface ISettingsHelper
    {
        string GeneralSettings { get; set; }

        void ApplySettings(string key, string value);
        string GetSettings(string key);
        void ClearAppSettings();
    }
}
