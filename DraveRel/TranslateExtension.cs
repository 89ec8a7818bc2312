/*
 * XAML markup extension that resolves its Text key with the same three-step fallback as
 * Localize.GetString. It tries the country resource set in the current culture, that set in
 * English, then the US set in English. It keeps its own static culture, cached manager and
 * last-country state, separate from those in Localize. Whenever its culture is set, it stores the
 * first two characters of the culture name as the language code. It also turns backslash-n
 * sequences in resource text into real line breaks.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Core.Base;
using DraveRel.Core;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel
{

    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        private static CultureInfo ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();

        private static readonly CultureInfo ciDefault = new CultureInfo("en");

        private static ResourceManager rmCountrySpecific = null;
        private static readonly ResourceManager rmNonCountrySpecificDefaultLang;

        private static string previousCountry;

        public string Text { get; set; }

        /// <summary>
        /// Runs once before first use. It builds the US fallback manager and records the language
        /// code from the culture name, e.g. "fr-CA" gives "fr". A culture name shorter than two
        /// characters makes Substring throw during type initialization.
        /// </summary>
        static TranslateExtension()
        {
            rmNonCountrySpecificDefaultLang = new ResourceManager("DraveRel.Localization." + "US" + "_AppResources", typeof(Localize).GetTypeInfo().Assembly);

            string currentCulture = ci.Name.Substring(0, 2);
            Configuration.UpdateConfigValue(ConfigurationConstants.LanguageCode, currentCulture);
        }

        /// <summary>
        /// Changes only this class's culture and language code. Localize keeps its own culture,
        /// which changes only through its own UpdateLocalization.
        /// </summary>
        public static void UpdateLocalization(string languagePrefix)
        {
            if (string.IsNullOrWhiteSpace(languagePrefix))
                ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
            else
                ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo(languagePrefix);

            string currentCulture = ci.Name.Substring(0, 2);
            Configuration.UpdateConfigValue(ConfigurationConstants.LanguageCode, currentCulture);
        }

        /// <summary>
        /// Works like the check in Localize but uses separate state, so each class may rebuild its
        /// manager for the same country change.
        /// </summary>
        private static bool HasCountryChanged(string requestedCountry)
        {
            if (requestedCountry.Equals(previousCountry))
            {
                return false;
            }
            else
            {
                previousCountry = requestedCountry;
                return true;
            }
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // A null key returns an empty string at once, skipping every lookup.
            if (Text == null)
            {
                return "";
            }
            var ret = string.Empty;

            // Always uses the stored selected country, because unlike Localize.GetString there is
            // no per-call country override.
            string overrideCountry = Helpers.Settings.getSettings(ConfigurationConstants.SelectedCountryCode);
            var countryChanged = false;
            try
            {
                countryChanged = HasCountryChanged(overrideCountry);
                if (countryChanged)
                {
                    rmCountrySpecific = new ResourceManager("DraveRel.Localization." + overrideCountry + "_AppResources", typeof(Localize).GetTypeInfo().Assembly);
                }
                // A missing key gives null, and a missing resource set throws. The catch then
                // passes control to the English and US fallbacks below.
                ret = rmCountrySpecific.GetString(Text, ci);
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex, AppLogLevel.Debug);
            }

            try
            {
                if (string.IsNullOrEmpty(ret))
                {
                    ret = rmCountrySpecific.GetString(Text, ciDefault);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex, AppLogLevel.Debug);
            }

            try
            {
                if (string.IsNullOrEmpty(ret))
                {
                    ret = rmNonCountrySpecificDefaultLang.GetString(Text, ciDefault);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex, AppLogLevel.Debug);
            }
            if(ret == null)
            {
                ret = string.Empty;
            }
            // Resource text stores line breaks as a backslash followed by n. Each one becomes
            // Environment.NewLine, so "A" backslash-n "B" renders on two lines.
            return ret.Replace("\\n", Environment.NewLine);
        }
    }
}
