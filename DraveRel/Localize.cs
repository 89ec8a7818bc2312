/*
 * Resolves localized strings through a three-step fallback. It tries the country-specific resource
 * set in the current culture, then that set in English, then the US resource set in English. All
 * state is static and shared: the culture ci, the cached country ResourceManager, and the last
 * country requested, which decides when that manager is rebuilt. Each lookup failure is logged and
 * swallowed, and the next step is tried.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Core.Base;
using DraveRel.Core;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel
{
    public class Localize
    {
        /// <summary>
        /// Initialized from the ILocalize dependency service when the class is first used, so that
        /// service must be registered before any localization call.
        /// </summary>
        private static CultureInfo ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();

        private static readonly CultureInfo ciDefault = new CultureInfo("en");

        /// <summary>
        /// Builds the US fallback manager once, and GetString's final step relies on it.
        /// </summary>
        static Localize()
        {
            // Default Asssembly
            rmNonCountrySpecificDefaultLang = new ResourceManager("DraveRel.Localization." + "US" + "_AppResources", typeof(Localize).GetTypeInfo().Assembly);
        }
        private static ResourceManager rmCountrySpecific = null;
        private static readonly ResourceManager rmNonCountrySpecificDefaultLang;

        /// <summary>
        /// Changes only the culture used by later lookups. A blank prefix reverts to what ILocalize
        /// reports without a prefix. The cached managers are kept because only the culture argument
        /// changes.
        /// </summary>
        public static void UpdateLocalization(string languagePrefix)
        {
            if (string.IsNullOrWhiteSpace(languagePrefix))
                ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
            else
                ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo(languagePrefix);
        }

        public static string GetString(string key, string comment = null, string country_code = null)
        {
            string ret = StringConstants.EmptyString;
            // An explicit country_code overrides the stored selected country. The code names the
            // resource set, e.g. a code such as "FR" loads
            // "DraveRel.Localization.FR_AppResources".
            string overrideCountry = country_code == null ? Helpers.Settings.getSettings(ConfigurationConstants.SelectedCountryCode) : country_code;
            var countryChanged = false;
            try
            {
                // The manager is rebuilt only when the code differs from the previous call, so
                // alternating country codes rebuild it on each switch. A null code makes
                // HasCountryChanged throw. That exception is caught, and the existing manager,
                // possibly still null, is left as it was.
                countryChanged = HasCountryChanged(overrideCountry);
                if (countryChanged)
                {
                    rmCountrySpecific = new ResourceManager("DraveRel.Localization." + overrideCountry + "_AppResources", typeof(Localize).GetTypeInfo().Assembly);
                }
                // ResourceManager.GetString returns null for a missing key and throws when the
                // resource set cannot be found. Either outcome leads to the next fallback step.
                ret = rmCountrySpecific.GetString(key, ci);
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex, AppLogLevel.Debug);
            }

            try
            {
                // Second step: the same country resource set, forced to English.
                if (string.IsNullOrEmpty(ret))
                {
                    ret = rmCountrySpecific.GetString(key, ciDefault);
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
                    // Last step: the US resource set from the static constructor, in English.
                    ret = rmNonCountrySpecificDefaultLang.GetString(key, ciDefault);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex, AppLogLevel.Debug);
            }

            // Only null is replaced, so an empty resource value is returned as it is.
            if (ret == null)
            {
                ret = StringConstants.EmptyString;
            }
            return ret;
        }

        private static string previousCountry;

        /// <summary>
        /// Compares with the last requested country and records the new one as a side effect, so
        /// calling it changes the cache state. The first non-null request always reports a change
        /// because previousCountry starts null.
        /// </summary>
        static bool HasCountryChanged(string requestedCountry)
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
    }
}
