/*
 * Shapes a LinkedIn profile as an id plus a first and a last name. Each name holds a dictionary of
 * localized strings and a preferred locale given by country and language.
 */
using System.Collections.Generic;

namespace DraveRel.Candidate.Models
{
    public class LinkedInModel
    {
        public FirstName firstName { set; get; }

        public LastName lastName { get; set; }

        public string id { get; set; }
    }

    public class Localized
    {
        public string en_US { get; set; }
    }

    public class PreferredLocale
    {
        public string country { get; set; }
        public string language { get; set; }
    }

    public class FirstName
    {
        /// <summary>
        /// Keys and values are both strings, looked up by key rather than by a fixed property.
        /// </summary>
        public Dictionary<string, string> localized { get; set; }
        public PreferredLocale preferredLocale { get; set; }
    }

    public class LastName
    {
        public Dictionary<string, string> localized { get; set; }
        public PreferredLocale preferredLocale { get; set; }
    }
}
