/*
 * Declares the master and reference data used across the candidate app: languages, countries and
 * domains, currency, per-country configuration, role categories, compliances, consent documents,
 * shift limits, enrollment lead sources and date formatting. Several loaders come as pairs, one
 * reading from cache and one from the server. Optional boolean flags default to false, so a caller
 * that omits them gets the non-forced path. Per-country settings are keyed by the
 * CountryConfigEnum value the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Models;
using Xamarin.Essentials;
using SupportedLanguagesDetails = DraveRel.Candidate.Models.SupportedLanguagesDetails;

namespace DraveRel.Candidate.Business
{
    public interface IDataService
    {
        /// <summary>
        /// Callers that omit the flag pass false, which keeps the non-forced path.
        /// </summary>
        Task<List<LanguageModel>> GetMasterLanguageDetails(bool forceUpdateFromServer = false);
        void ResetLanguageDetails();
        /// <summary>
        /// The flag defaults to false, so the result is only narrowed by phone code when a caller
        /// asks for it.
        /// </summary>
        List<CountryMaster> LoadCountryCodesFromCache(bool distinctByPhoneCode = false);
        Task<List<CountryItem>> GetCountriesAndDomains();
        string GetUserCountryCode();
        void SetServerDomainForCountry(string countryCode);
        string GetUserUnitOfDistance(string countryCode);
        Task LoadCountryDataFromServerAsync();
        /// <summary>
        /// When no country code is given, the value "US" is passed.
        /// </summary>
        Task LoadMultiCountryConfiguration(string countryCode = "US");
        CurrencyInfo GetCurrencyInfo();
        /// <summary>
        /// The setting to read is picked by enum value rather than by a free string.
        /// </summary>
        string GetConfigValueForCountry(CountryConfigEnum config);
        Task<List<AddCategoryRoleModel>> GetCategoryRole(bool forceUpdate = false);
        List<AddCategoryRoleModel> GetCategoryWiseRoleList(int RoleCategory);
        void SetRoleList(List<RoleExperience> experience);
        List<AddCategoryRoleModel> GetSaveRoleList();
        List<RoleDetail> GetEditedRoleWiseExperienceList(int RoleId, int categorySelect);
        void UpdateDeletedRoleList(int RoleCategory, int RoleId);
        void ClearData();
        void LoadCountryDataFromJson();
        Task LoadMasterLanguagesFromCache();
        Task<List<ComplianceModel>> GetAllCompliances(bool forceUpdateFromServer = false);
        List<ComplianceModel> GetAllCompliancesFromBusiness();
        void SetLanguageCode(List<SupportedLanguagesDetails> language);
        ConsentDocuments GetConsentDocuments(string documentType, string userType);
        void ClearMasterConsentDocsfromCache();
        Task UpdateConsentDocumentCache(string userType);
        Task<string> LoadConsentDocFromCache(string screen);
        bool IsOpenOrder();
        /// <summary>
        /// These three members return TimeSpan and int limits directly, with no Task, so callers
        /// get them synchronously.
        /// </summary>
        TimeSpan GetOpenOrderAssuredWorkingHours();
        TimeSpan GetMinShiftDuration();
        int GetMaxShiftsPerDay();
        string GetDocumentIDfromMasterbyType(WorkFlowStepType doctype);
        void ClearMasterCompliance();
        Task SaveCandidateDocsToCache();
        /// <summary>
        /// Documents come back as raw byte arrays keyed by string, so callers get file contents
        /// rather than paths.
        /// </summary>
        Dictionary<string, byte[]> GetUserDocs();
        void ClearAllCandidateOnboardingDocs();


        List<EnrollmentLeadSource> GetEnrollmentSourceLocalizedList();
        /// <summary>
        /// Needs both the country code and the localized name to produce the global value, so the
        /// same localized text may map differently per country.
        /// </summary>
        string GetGlobalValueofLeadSource(string countryCode, string localizedLeadSourceName);
        Task LoadEnrollmentLeadSourcesMasterDataFromCache();
        Task LoadEnrollmentLeadSourcesMasterDataFromServer();

        void SetLanguage(int SelectedIndex);
        List<string> GetSupportedLanguages(string countryCode);
        /// <summary>
        /// The format key is supplied through a CountryConfigEnum alongside the date, not derived
        /// from the date itself.
        /// </summary>
        string GetFormattedDate(CountryConfigEnum countryConfigEnum, DateTime dateTime);
    }
}
