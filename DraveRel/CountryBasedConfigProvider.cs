/*
 * Loads per-country UI configuration once from an embedded JSON resource and serves country
 * entries by code. The private constructor reads and deserializes the resource. It then rewrites
 * every control marked as a resource string with its localized text through Localize.GetString, so
 * lookups return already translated values. Read and parse failures are logged and swallowed. If
 * no configuration was assigned, GetCountryDetailsForCode returns null for every code.
 */
using System;
using System.IO;
using System.Reflection;
using Core.Base;
using Newtonsoft.Json;
using DraveRel.Core;
using DraveRel.Utilities;

namespace DraveRel
{
    public class CountryBasedConfigProvider
    {
        readonly CountryConfig CountryConfig;

        static CountryBasedConfigProvider SingletonInstance = null;

        /// <summary>
        /// Creates the provider on the first call and returns that same object afterwards, so the
        /// resource is read and localized only once.
        /// </summary>
        public static CountryBasedConfigProvider Instance()
        {
            if (SingletonInstance == null)
            {
                SingletonInstance = new CountryBasedConfigProvider();
            }
            return SingletonInstance;
        }
        CountryBasedConfigProvider()
        {
            Assembly assembly = typeof(App).GetTypeInfo().Assembly;
            try
            {
                // GetManifestResourceStream returns null when no resource has this name, and
                // loading is then skipped without an exception.
                Stream stream = assembly.GetManifestResourceStream("DraveRel." + "CountryBasedUIConfig.json");
                if (stream != null)
                {
                    string jsonFileContent = "";
                    using (var reader = new StreamReader(stream))
                    {
                        jsonFileContent = reader.ReadToEnd();
                    }
                    if (!string.IsNullOrEmpty(jsonFileContent))
                    {
                        // Null JSON values are ignored, so properties that are null in the file
                        // keep their default values.
                        var rootObject = JsonConvert.DeserializeObject<RootObject>(jsonFileContent, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                        if (rootObject != null)
                        {
                            CountryConfig = rootObject.CountryConfig;
                            // Localization happens only here, so the translated values reflect the
                            // culture and country current at first access and are not refreshed
                            // later.
                            UpdateConfigWithLocalizedStrings();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logged at debug level and swallowed, so construction still succeeds but the
                // provider may hold no configuration or a partly localized one.
                Logger.Log("CountryBasedConfigProvider", e, AppLogLevel.Debug);
            }
        }

        public CountryDetail GetCountryDetailsForCode(string countryCode)
        {
            if (CountryConfig != null && CountryConfig.CountryDetails != null)
            {
                for (int i = 0; i < CountryConfig.CountryDetails.Count; i++)
                {
                    var countryDeatail = CountryConfig.CountryDetails[i];
                    // string.Equals is an exact, case-sensitive ordinal match, and the first
                    // matching entry wins. A null countryCode throws here when the list has any
                    // entries.
                    if (countryCode.Equals(countryDeatail.CountryCode))
                        return countryDeatail;
                }
            }
            return null;
        }

        /// <summary>
        /// Rewrites the loaded controls in place. Each control whose Type is "ResourceString"
        /// becomes Type "string", and its Value key is replaced by the text Localize returns for
        /// it. Every other control is left unchanged. A null list or Type throws, and the
        /// constructor's catch absorbs it.
        /// </summary>
        void UpdateConfigWithLocalizedStrings()
        {
            foreach (var countryDetail in CountryConfig.CountryDetails)
            {
                foreach (var screenDetail in countryDetail.ScreenDetails)
                {
                    foreach (var control in screenDetail.Controls)
                    {
                        if (control.Type.Equals("ResourceString"))
                        {
                            control.Type = "string";
                            control.Value = Localize.GetString(control.Value);
                        }
                    }
                }
            }
        }
    }
}
