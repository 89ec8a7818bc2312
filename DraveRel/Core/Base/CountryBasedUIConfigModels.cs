/*
 * Models per-country screen settings: a country code with its screens and their controls'
 * properties.
 */
using System.Collections.Generic;

namespace Core.Base
{
    //Appscreenconfig->Candidate's Country & it's Screens with controls' properties
    public class RootObject
    {
        public CountryConfig CountryConfig { get; set; }
    }

    public class CountryConfig
    {
        public List<CountryDetail> CountryDetails { get; set; }
    }

    public class CountryDetail
    {
        public string CountryCode { get; set; }
        /// <summary>
        /// Searched by exact screen name once set as the current country.
        /// </summary>
        public List<ScreenDetail> ScreenDetails { get; set; }
    }
}
