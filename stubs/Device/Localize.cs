// Stands in for the platform head's culture service (ILocalize): the device culture is en-US, and
// SetLocaleValue changes the culture the app runs in.
using System.Globalization;
using System.Threading;

namespace DraveRel.Device
{
    public class Localize : ILocalize
    {
        /// <summary>The device's own culture.</summary>
        public static CultureInfo DeviceCulture { get; set; } = new CultureInfo("en-US");

        static CultureInfo current = DeviceCulture;

        /// <summary>The culture for a language ("en", "es-US", …); with none, the culture the app runs in.</summary>
        public CultureInfo GetCurrentCultureInfo(string language = "") =>
            string.IsNullOrEmpty(language) ? current : new CultureInfo(language);

        public void SetLocale() => Apply(DeviceCulture);

        public string GetCountryCode() => new RegionInfo(DeviceCulture.Name).TwoLetterISORegionName;

        public string GetDevicePreferdLanguagePrefix() => DeviceCulture.TwoLetterISOLanguageName;

        public void SetLocaleValue(string language = "") => Apply(GetCurrentCultureInfo(language));

        static void Apply(CultureInfo culture)
        {
            current = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
