/*
 * Models the country list. CountryModel holds CountryItem entries, each with a name, currency
 * code, distance unit, theatre id, availability by user type and a CountryDetails block.
 * CountryDetails adds the ISD code, country code and id, per-service domain and API URLs, and the
 * supported languages, each with a default flag.
 */
using System.Collections.Generic;

namespace DraveRel.Candidate.Models
{
    public class CountryModel
    {
        public List<CountryItem> Countries
        {
            get;
            set;
        }
    }

    public class CountryDetails
    {
        public string ISDCode
        {
            get;
            set;
        }
        public string countryCode
        {
            get;
            set;
        }
        public int countryId
        {
            get;
            set;
        }
        public List<DomainDetail> domainDetails
        {
            get;
            set;
        }

        public List<SupportedLanguagesDetails> supportedLanguagesDetails
        {
            get;
            set;
        }
    }

    public class CountryItem
    {
        /// <summary>
        /// Reads and writes the private countryname field. The setter assigns only when the new
        /// value differs, and nothing else runs on assignment.
        /// </summary>
        public string countryName
        {
            get
            {
                return this.countryname;
            }
            set
            {
                if (this.countryname != value)
                {
                    this.countryname = value;
                }
            }
        }

        private string countryname;

        public CountryDetails countryDetails
        {
            get;
            set;
        }

        public string currencyCode
        {
            get;
            set;
        }

        public string unitOfDistance
        {
            get;
            set;
        }

        public string theatreId
        {
            get;
            set;
        }

        public CountryAvailableForUserType userTypeAvailable
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One service entry: a service name with its domain URL and API URL.
    /// </summary>
    public class DomainDetail
    {
        public string serviceName
        {
            get;
            set;
        }

        public string domainURL
        {
            get;
            set;
        }

        public string apiURL
        {
            get;
            set;
        }
    }

    public class SupportedLanguagesDetails
    {
        public int languageId
        {
            get;
            set;
        }
        public string languageCode
        {
            get;
            set;
        }
        public string languageDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Marks a default language. Nothing here makes sure exactly one entry in the list has it
        /// set.
        /// </summary>
        public bool isDefault
        {
            get;
            set;
        }
    }
}
