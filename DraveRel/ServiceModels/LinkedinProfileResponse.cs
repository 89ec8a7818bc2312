using System.Collections.Generic;
using Newtonsoft.Json;

namespace DraveRel.ServiceModels
{
    /// <summary>
    /// Names arrive as nested maps: "localized" maps locale keys to names, and "preferredLocale"
    /// holds "language" and "country". FirstName and LastName are the only computed, JsonIgnore'd
    /// reads.
    /// </summary>
    public class LinkedinProfileResponse
    {
        const string LocalizedKey = "localized";
        const string PreferredLocaleKey = "preferredLocale";
        const string LanguageKey = "language";
        const string CountryKey = "country";

        /// <summary>
        /// To make getting the first name and the last name easier, we're going to wrap them in a
        /// property, and then ignore the source objects
        /// </summary>
        // represented in the APIs as a dictionary, first level dictionary would only include 2 items
        // 1. preferredLocale
        // 2. localized
        public Dictionary<string, Dictionary<string, string>> firstName { get; set; }

        public Dictionary<string, Dictionary<string, string>> lastName { get; set; }

        /// <summary>
        /// Gets the first name.
        /// Since the first elememt is localized/preferredLocale contains two keys, language and country
        /// We can find firstname from here.
        /// </summary>
        /// <value>The firstname.</value>
        [JsonIgnore]
        public string FirstName
        {
            // firstName must be set. A null dictionary, or a preferredLocale missing language or
            // country (which gives a null key), makes this throw instead of returning null.
            get
            {
                if (firstName.TryGetValue(LocalizedKey, out Dictionary<string, string> localizedFirstName)
                    && localizedFirstName.TryGetValue(GetPreferredLocale(firstName), out string firstname))
                {
                    // Returns null when the localized map has no entry for the preferred locale.
                    return firstname;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the last name.
        /// </summary>
        /// <value>The last name.</value>
        [JsonIgnore]
        public string LastName
        {
            // Same lookup as FirstName, applied to lastName, with the same preconditions.
            get
            {
                if (lastName.TryGetValue(LocalizedKey, out Dictionary<string, string> localizedLastName)
                    && localizedLastName.TryGetValue(GetPreferredLocale(lastName), out string lastname))
                {
                    return lastname;
                }
                return null;
            }
        }

        /// <summary>
        /// Builds the key used in the localized map. Example: language "en" and country "US" give
        /// "en_US".
        /// </summary>
        string GetPreferredLocale(Dictionary<string, Dictionary<string, string>> item)
        {
            if (item.TryGetValue(PreferredLocaleKey, out Dictionary<string, string> preferredLocale)
                && preferredLocale.TryGetValue(LanguageKey, out string language) && preferredLocale.TryGetValue(CountryKey, out string country))
            {
                return language + "_" + country;
            }
            // Returns null if preferredLocale, language or country is absent. The callers then
            // pass this null as a dictionary key.
            return null;
        }
    }
}
