/*
 * Country reference data in two response shapes. CountryResponse returns CountryMaster entries
 * with their currency formatting, name/value configuration pairs and consent documents.
 * CountryNamesResponse returns Country entries whose CountryDetails hold the ISD code, per-service
 * domain and API URLs, and the supported languages. IdCardDefinition and CardDetail describe an
 * identity card type with its page count and expiry flag.
 */
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class CountryMaster
    {
        public int CountryID { get; set; }

        public string CountryName { get; set; }

        public string CountryCode { get; set; }

        public bool EUMember { get; set; }

        public string isoCountryCode { get; set; }

        public CurrencyInfo currency { get; set; }
    }

    /// <summary>
    /// A plain name/value pair in which both sides are strings, so a reader needing a typed setting
    /// must parse the value.
    /// </summary>
    public class ConfigDetails
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    public class CurrencyInfo
    {
        public string code { get; set; }

        public string symbol { get; set; }

        public string separator { get; set; }

        public string decimalFormat { get; set; }

        public bool formatWithSymbol { get; set; }
    }

    public class IdCardDefinition {
        public string idType { get; set; }
        public string idName { get; set; }
        public CardDetail cardDetails { get; set; }
    }

    public class CardDetail {
        /// <summary>
        /// Both are strings, not an int and a bool, so their text is compared as sent.
        /// </summary>
        public string pageCount { get; set; }
        public string hasExpiryDate { get; set; }
    }

    public class CountryNamesResponse : BaseResponse
    {
        public List<Country> countries { get; set; }
    }
    public class DomainDetail 
    {
        public string serviceName { get; set; }
        public string domainURL { get; set; }
        public string apiURL { get; set; }

    }

    public class CountryDetails 
    {
        public string ISDCode { get; set; }
        public string countryCode { get; set; }
        public int countryId { get; set; }
        /// <summary>
        /// One entry per service, each pairing a domain URL with an API URL.
        /// </summary>
        public List<DomainDetail> domainDetails { get; set; }
        public List<SupportedLanguagesDetails> supportedLanguagesDetails { get; set; }
    }

    public class Country 
    {
        public string countryName { get; set; }
        public CountryDetails countryDetails { get; set; }
        public string currencyCode { get; set; }
        public string unitOfDistance { get; set; }
        public string theatreId { get; set; }
        public CountryAvailableForUserType supportedUsers { get; set; }
    }
    public class SupportedLanguagesDetails 
    {
        public int languageId { get; set; }
        public string languageCode { get; set; }
        public string languageDescription { get; set; }
        public bool isDefault { get; set; }
    }
    public class CountryResponse : BaseResponse
    {
        public List<CountryMaster> countriesList { get; set; }

        public List<ConfigDetails> configurationDetails { get; set; }

        public List<Models.ConsentDocuments> consentDocuments { get; set; }

    }
}
