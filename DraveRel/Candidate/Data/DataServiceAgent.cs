/*
 * Fetches candidate master data (countries, enrollment sources, roles, languages and compliance
 * tags) from the candidate REST service and maps the service shapes into app model types. Each
 * fetch builds a URI through UriFactory, calls the client for AppService.DraveRelCandidate, passes
 * the response's Responses to ValidateResponse, then copies the fields over. Country data also
 * goes through a JSON cache file, "PROD_Master.json". A successful server fetch writes the raw
 * response there. The cache reader falls back to a copy from JsonHandler and writes that copy back
 * into the cache in the background. Most methods let exceptions propagate, while the
 * enrollment-source fetch, the cache save and the cache read log them and continue.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Utilities;
using Newtonsoft.Json;

namespace DraveRel.Candidate.Data
{
    /// <summary>
    /// Besides its one cache agent, every method talks to the service through the static
    /// RestClientFactory and UriFactory, so an instance carries no other state between calls.
    /// </summary>
    public class DataServiceAgent : ServiceAgent, IDataServiceAgent
    {
        /// <summary>
        /// Shared by the country cache save, the cache read, the background save of the fallback
        /// copy and the consent-document save; the name "PROD_Master.json" must match across those
        /// calls or reads will miss what was written.
        /// </summary>
        private CacheServiceAgent cacheAgent;
        /// <summary>
        /// Creates the cache agent up front so every method can use cacheAgent without a null
        /// check.
        /// </summary>
        public DataServiceAgent() : base()
        {
            cacheAgent = new CacheServiceAgent();
        }

        /// <summary>
        /// Returns the service response as it arrives, without mapping; exceptions from the call or
        /// from ValidateResponse reach the caller.
        /// </summary>
        public async Task<CountryResponse> GetCountryCodes()
        {
            var uri = UriFactory.GetUris(Profile.Countries);
            var response = await RestClientFactory.Client( AppService.DraveRelCandidate).GetAsync<CountryResponse>(uri);
            ValidateResponse(response.Responses);
            return response;
        }

        /// <summary>
        /// Unlike the other fetches, failures never reach the caller: any exception, including one
        /// raised while validating, is logged and null is returned, so callers must treat null as
        /// "no data".
        /// </summary>
        public async Task<DraveRel.ServiceModels.EnrollmentSourceResponse> GetEnrollmentLeadSourcesMasterDataFromServer()
        {
            // Assigned only when a non-null response arrives and validation finishes without
            // throwing; every other path returns null.
            DraveRel.ServiceModels.EnrollmentSourceResponse enrollSourceResponseFromServer = null;
            try
            {

                var uri = UriFactory.GetUris(Profile.EnrollmentSources);
                var response = await RestClientFactory.Client(AppService.DraveRelCandidate).GetAsync<DraveRel.ServiceModels.EnrollmentSourceResponse>(uri);
                if (response != null)
                {
                    ValidateResponse(response.Responses);
                    enrollSourceResponseFromServer = response;
                }
            }
            catch (Exception e)
            {
                Logger.Log("GetEnrollmentLeadSourcesMasterDataFromServer", e, Utilities.AppLogLevel.Error, Utilities.ErrorInducedIn.Service);
            }

            return enrollSourceResponseFromServer;
        }

        /// <summary>
        /// Maps each country from the service shape into a CountryItem with a nested
        /// CountryDetails, domain list and language list, all built fresh for the result.
        /// </summary>
        public async Task<List<CountryItem>> GetCountryNamesAndDomains()
        {
            var uri = UriFactory.GetUris(DraveRel.Core.Master.CountryNames);
            var response = await RestClientFactory.Client(AppService.DraveRelCandidate).GetAsync<CountryNamesResponse>(uri);
            ValidateResponse(response.Responses);

            // Used only as a holder here; just its Countries list is returned.
            CountryModel countriesResponse = new CountryModel();
            countriesResponse.Countries = new List<CountryItem>();

            foreach (var item in response.countries)
            {
                CountryItem countryItem = new CountryItem();
                countryItem.countryName = item.countryName;
                countryItem.currencyCode = item.currencyCode;
                countryItem.unitOfDistance = item.unitOfDistance;
                countryItem.countryDetails = new DraveRel.Candidate.Models.CountryDetails();
                countryItem.countryDetails.countryCode = item.countryDetails.countryCode;
                countryItem.countryDetails.countryId = item.countryDetails.countryId;
                countryItem.countryDetails.ISDCode = item.countryDetails.ISDCode;
                countryItem.theatreId = item.theatreId;
                // The service's supportedUsers is carried over under the name userTypeAvailable.
                countryItem.userTypeAvailable = item.supportedUsers;
                countryItem.countryDetails.domainDetails = new List<DraveRel.Candidate.Models.DomainDetail>();


                foreach (var domainItem in item.countryDetails.domainDetails)
                {
                    DraveRel.Candidate.Models.DomainDetail domain = new DraveRel.Candidate.Models.DomainDetail();
                    domain.serviceName = domainItem.serviceName;
                    domain.domainURL = domainItem.domainURL;
                    domain.apiURL = domainItem.apiURL;
                    countryItem.countryDetails.domainDetails.Add(domain);
                }

                // The language list is always created, so a country sent with no languages ends up
                // with an empty list rather than null.
                countryItem.countryDetails.supportedLanguagesDetails = new List<DraveRel.Candidate.Models.SupportedLanguagesDetails>();
                if (item.countryDetails != null && item.countryDetails.supportedLanguagesDetails != null && item.countryDetails.supportedLanguagesDetails.Count > 0)
                {
                    foreach (var supportedLanguagesItems in item.countryDetails.supportedLanguagesDetails)
                    {
                        DraveRel.Candidate.Models.SupportedLanguagesDetails SupportedLanguages = new DraveRel.Candidate.Models.SupportedLanguagesDetails();
                        SupportedLanguages.isDefault = supportedLanguagesItems.isDefault;
                        SupportedLanguages.languageCode = supportedLanguagesItems.languageCode;
                        SupportedLanguages.languageDescription = supportedLanguagesItems.languageDescription;
                        SupportedLanguages.languageId = supportedLanguagesItems.languageId;
                        countryItem.countryDetails.supportedLanguagesDetails.Add(SupportedLanguages);
                    }
                }
                countriesResponse.Countries.Add(countryItem);
            }
            // The raw service response, not the mapped list, goes into the cache, so
            // GetCountriesAndDomainsFromCache repeats this same mapping. The task is not awaited:
            // the list is returned without waiting for the write, and write errors are logged
            // inside the save.
            SaveCountryAndDomainsToCache(response);
            return countriesResponse.Countries;
        }

        /// <summary>
        /// Writes the country response to "PROD_Master.json" unencrypted; any exception is logged
        /// and swallowed, so a failed cache write never affects the fetch that triggered it.
        /// </summary>
        async Task SaveCountryAndDomainsToCache(CountryNamesResponse countryData)
        {
            try
            {
                bool encryptionRequired = false;
                await cacheAgent.SaveDataToCache("PROD_Master.json", countryData, encryptionRequired);

            }
            catch (Exception e)
            {
                Logger.Log("Ignored Exception", e, Utilities.AppLogLevel.Error, Utilities.ErrorInducedIn.App);

            }
        }

        /// <summary>
        /// Offline source for country data with a fixed fallback order. It uses the cached file
        /// when it exists and reads back as non-null, and otherwise the copy from
        /// GetCountriesjsonFromAppResourse. If reading throws, the error is logged and responseList
        /// stays null, so an empty list is returned. For example, a missing cache file leads
        /// straight to the fallback copy, which is also queued for saving so the next call finds
        /// the file.
        /// </summary>
        public async Task<List<CountryItem>> GetCountriesAndDomainsFromCache()
        {
            CountryNamesResponse responseList = null;
            try
            {

                if (cacheAgent.IfFileExists("PROD_Master.json"))
                {
                    // Matches the flag used when SaveCountryAndDomainsToCache and
                    // GetCountriesjsonFromAppResourse write this file, which is also false.
                    bool encryptionRequired = false;
                    responseList = await cacheAgent.ReadDataFromCache<CountryNamesResponse>("PROD_Master.json", encryptionRequired);

                    // We already have valid data in the cache, so we continue with it.
                    if (responseList == null)
                        responseList = GetCountriesjsonFromAppResourse();
                }
                else
                {
                    responseList = GetCountriesjsonFromAppResourse();
                }
            }
            catch (Exception e)
            {
                Logger.Log("Multicountry data read from cache failed", e, Utilities.AppLogLevel.Error, Utilities.ErrorInducedIn.App);
            }

            CountryModel countriesResponse = new CountryModel();
            countriesResponse.Countries = new List<CountryItem>();

            // Null here means both the cache and the fallback gave nothing or threw; the caller
            // then gets an empty list, never null.
            if (responseList != null)
            {
                foreach (var item in responseList.countries)
                {
                    // Same field-by-field mapping as GetCountryNamesAndDomains; a change to one
                    // belongs in both so server and cached results look alike.
                    CountryItem countryItem = new CountryItem();
                    countryItem.countryName = item.countryName;
                    countryItem.currencyCode = item.currencyCode;
                    countryItem.unitOfDistance = item.unitOfDistance;
                    countryItem.countryDetails = new DraveRel.Candidate.Models.CountryDetails();
                    countryItem.countryDetails.countryCode = item.countryDetails.countryCode;
                    countryItem.countryDetails.countryId = item.countryDetails.countryId;
                    countryItem.countryDetails.ISDCode = item.countryDetails.ISDCode;
                    countryItem.theatreId = item.theatreId;
                    countryItem.countryDetails.domainDetails = new List<DraveRel.Candidate.Models.DomainDetail>();
                    countryItem.userTypeAvailable = item.supportedUsers;

                    foreach (var domainItem in item.countryDetails.domainDetails)
                    {
                        DraveRel.Candidate.Models.DomainDetail domain = new DraveRel.Candidate.Models.DomainDetail();
                        domain.serviceName = domainItem.serviceName;
                        domain.domainURL = domainItem.domainURL;
                        domain.apiURL = domainItem.apiURL;
                        countryItem.countryDetails.domainDetails.Add(domain);
                    }
                    countryItem.countryDetails.supportedLanguagesDetails = new List<DraveRel.Candidate.Models.SupportedLanguagesDetails>();
                    // A null or empty language list skips the loop and leaves the empty list
                    // created just above.
                    if (item.countryDetails.supportedLanguagesDetails != null && item.countryDetails.supportedLanguagesDetails.Count > 0)
                    {
                        foreach (var supportedLanguagesItems in item.countryDetails.supportedLanguagesDetails)
                        {
                            DraveRel.Candidate.Models.SupportedLanguagesDetails SupportedLanguages = new DraveRel.Candidate.Models.SupportedLanguagesDetails();
                            SupportedLanguages.isDefault = supportedLanguagesItems.isDefault;
                            SupportedLanguages.languageCode = supportedLanguagesItems.languageCode;
                            SupportedLanguages.languageDescription = supportedLanguagesItems.languageDescription;
                            SupportedLanguages.languageId = supportedLanguagesItems.languageId;
                            countryItem.countryDetails.supportedLanguagesDetails.Add(SupportedLanguages);
                        }
                    }
                    countriesResponse.Countries.Add(countryItem);
                }
            }


            return countriesResponse.Countries;
        }

        /// <summary>
        /// Builds the role catalogue as categories holding roles, each role holding experience
        /// levels with their applicable documents; child objects also copy their parents' ids so
        /// they can be used on their own.
        /// </summary>
        public async Task<List<AddCategoryRoleModel>> GetRoleDetails()
        {
            var url = Profile.Roles;
            var candidateId = Settings.getSettings("candidateId");

            List<System.Tuple<string, string>> ParameterList = null;
            // The candidate id is sent only when one is stored and the logged-in flag reads "1".
            // For example, candidateId "42" with the flag "1" gives one parameter ("candidateid",
            // "42"); otherwise ParameterList stays null and is passed as null to
            // UriFactory.GetUri.
            if (!string.IsNullOrEmpty(candidateId) && Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
            {
                ParameterList = new List<System.Tuple<string, string>>();
                ParameterList.Add(new System.Tuple<string, string>("candidateid", candidateId.ToString()));
            }

            var uri = UriFactory.GetUri(url, ParameterList);

            var response = await RestClientFactory.Client( AppService.DraveRelCandidate).GetAsync<RoleResponse>(uri);
            ValidateResponse(response.Responses);
            List<AddCategoryRoleModel> addCategories = new List<AddCategoryRoleModel>();
            if (response != null && response.CategoryList != null)
            {
                foreach (var item in response.CategoryList)
                {
                    AddCategoryRoleModel categoryModel = new AddCategoryRoleModel();
                    categoryModel.CategoryName = item.categoryName;
                    categoryModel.RoleCategory = item.RoleCategory;
                    // Added to the result before its roles are filled; the list holds the same
                    // reference, so roles added below still show up in the result.
                    addCategories.Add(categoryModel);
                    categoryModel.RoleDetails = new List<global::RoleDetail>();
                    foreach (var RoleDetailsDataItem in item.RoleDetails)
                    {
                        global::RoleDetail RoleDetailsData = new global::RoleDetail();
                        RoleDetailsData.RoleId = RoleDetailsDataItem.RoleId;
                        RoleDetailsData.RoleName = RoleDetailsDataItem.RoleName;
                        // Only the normal icon URL goes through FormDefaultUrlIfNeeded with the
                        // NonHighlight type; HighLightImageUrl is copied unchanged.
                        RoleDetailsData.ImageUrl = global::Core.Common.FormDefaultUrlIfNeeded(RoleDetailsDataItem.ImageUrl, Utilities.RoleIconType.NonHighlight);
                        RoleDetailsData.MaxAllowedExperienceLevel = RoleDetailsDataItem.MaxAllowedExperienceLevel;
                        RoleDetailsData.MinAllowedExperienceLevel = RoleDetailsDataItem.MinAllowedExperienceLevel;
                        RoleDetailsData.RoleDescription = RoleDetailsDataItem.RoleDescription;
                        RoleDetailsData.Description = RoleDetailsDataItem.Description;
                        RoleDetailsData.HighLightImageUrl = RoleDetailsDataItem.HighLightImageUrl;
                        // The role's category id comes from the enclosing category, not from the
                        // role item.
                        RoleDetailsData.RoleCategoryId = item.RoleCategory;
                        // Every role returned here starts with RoleStatus 0.
                        RoleDetailsData.RoleStatus=Convert.ToInt32("0");
                        

                        // When the service sends no experience list, RoleExperience is not
                        // assigned here, so consumers must handle a role without an experience
                        // list.
                        if (RoleDetailsDataItem.RoleExperience != null)
                        {
                            RoleDetailsData.RoleExperience = new List<global::RoleExperience>();
                            foreach (var roleExperienceItem in RoleDetailsDataItem.RoleExperience)
                            {
                                global::RoleExperience roleStatusRoleExperienceData = new global::RoleExperience();
                                roleStatusRoleExperienceData.DefaultWage = roleExperienceItem.DefaultWage;
                                roleStatusRoleExperienceData.Description = roleExperienceItem.Description;
                                roleStatusRoleExperienceData.ExperienceLevelId = roleExperienceItem.ExperienceLevelId;
                                roleStatusRoleExperienceData.MinWage = roleExperienceItem.MinWage;
                                roleStatusRoleExperienceData.Name = roleExperienceItem.Name;
                                // Each experience level records the category and role it belongs
                                // to, taken from the enclosing loops.
                                roleStatusRoleExperienceData.RoleCategoryId = item.RoleCategory;
                                roleStatusRoleExperienceData.RoleId = RoleDetailsDataItem.RoleId;
                                roleStatusRoleExperienceData.ApplicableDocuments = new List<global::ApplicableDocument>();
                                foreach (var ApplicableDocumentItem in roleExperienceItem.ApplicableDocuments)
                                {
                                    global::ApplicableDocument docRoleStatus = new global::ApplicableDocument();
                                    docRoleStatus.DocumentType = ApplicableDocumentItem.DocumentType;
                                    // Each document records the experience level and role it came
                                    // from, taken from the enclosing loops, so the document keeps
                                    // its context when read apart from the tree.
                                    docRoleStatus.ExperianceLevel = roleExperienceItem.ExperienceLevelId;
                                    docRoleStatus.RequiredForJobApplication = ApplicableDocumentItem.RequiredForJobApplication;
                                    docRoleStatus.RequiredForRegistration = ApplicableDocumentItem.RequiredForRegistration;
                                    docRoleStatus.RoleId = RoleDetailsDataItem.RoleId;
                                    roleStatusRoleExperienceData.ApplicableDocuments.Add(docRoleStatus);
                                }

                                RoleDetailsData.RoleExperience.Add(roleStatusRoleExperienceData);
                            }
                        }

                        categoryModel.RoleDetails.Add(RoleDetailsData);
                    }
                }
            }

            return addCategories;
        }

        /// <summary>
        /// Returns a pair: Item1 holds the languages and Item2 the proficiency levels, each in the
        /// order the service sent them.
        /// </summary>
        public async Task<Tuple<List<LanguageModel>, List<Candidate.ServiceModels.ProficiencyModel>>> GetAllAvailableLanguages()
        {
            var uri = UriFactory.GetUris(DraveRel.Core.Profile.AllAvailableLanguages);
            var response = await RestClientFactory.Client(AppService.DraveRelCandidate).GetAsync<AllAvailableLanguagesResponse>(uri);
            ValidateResponse(response.Responses);

            List<LanguageModel> allAvailableLanguages = new List<LanguageModel>();
            List<ServiceModels.ProficiencyModel> allProficiencies = new List<ServiceModels.ProficiencyModel>();

            // Languages and proficiencies come from the same languageList object in the response
            // and are mapped independently of each other.
            foreach (var item in response.languageList.languagesList)
            {
                var language = new LanguageModel(item.languageId, item.languageCode, item.languageName, item.isPreferred);
                allAvailableLanguages.Add(language);
            }

            foreach (var item in response.languageList.proficiencies)
            {
                allProficiencies.Add(new Candidate.ServiceModels.ProficiencyModel(item.proficiency, item.languageSpecificProficiency));
            }

            return new Tuple<List<LanguageModel>, List<Candidate.ServiceModels.ProficiencyModel>>(allAvailableLanguages, allProficiencies);
        }

        /// <summary>
        /// Fallback country source used when the cache has nothing. It reads "PROD_Master.json"
        /// through JsonHandler and queues a write of the result into the cache agent under the same
        /// name, so the next cache read finds the file. The result is returned whether or not that
        /// write succeeds.
        /// </summary>
        CountryNamesResponse GetCountriesjsonFromAppResourse()
        {
            var responseList = JsonHandler.GetSavedJsonData<CountryNamesResponse>("PROD_Master.json");
            bool encryptionRequired = false;

            // This is a background thread but we dont wait. Nobody will be notified if this fails.
            _ = Task.Run(async () => { await cacheAgent.SaveDataToCache("PROD_Master.json", responseList, encryptionRequired); });
            return responseList;
        }
        /// <summary>
        /// Sends the saved formatted address from ProfileService as the POST body, then maps each
        /// returned tag definition together with its workflow steps and their executors. Exceptions
        /// from the call or from ValidateResponse propagate.
        /// </summary>
        public async Task<List<ComplianceModel>> GetAllCompliances()
        {
            var resultantCompliaces = new List<ComplianceModel>();
            var uri = UriFactory.GetUris(Profile.Compliance);
            var formattedAddress = ProfileService.Instance().GetSavedFormattedAddress();
            var response = await RestClientFactory.Client(AppService.DraveRelCandidate).PostAsync<FormattedAddress, ComplianceMasterResponse>(uri, formattedAddress);
            ValidateResponse(response.Responses);

            foreach (var eachTagDefinition in response.tagDefinitions)
            {
                // ComplianceName falls back to an empty string when the service sends none; the
                // other fields are carried over as they arrive.
                var compliance = new ComplianceModel
                {
                    TagId = eachTagDefinition.definitionId,
                    ComplianceName = eachTagDefinition.name ?? string.Empty,
                    ComplianceDescription = eachTagDefinition.description,
                    IsComplianceDefault = eachTagDefinition.isDefault,
                    TagType = eachTagDefinition.type,
                    Priority = eachTagDefinition.priority,
                    SequenceNumber = eachTagDefinition.sequenceNumber,
                    EventType = eachTagDefinition.eventType,
                    Category = eachTagDefinition.category,
                    Code = eachTagDefinition.code,
                    IsVirtual = eachTagDefinition.isVirtual,
                    PrimaryId = eachTagDefinition.primaryId,
                    WorkFlowSteps = new List<ComplianceWorkFlowStep>(),

                };
                // A definition sent without workflow steps keeps the empty list set in the
                // initializer, so WorkFlowSteps is never null in the result.
                if (eachTagDefinition.workFlowSteps != null)
                {
                    foreach (var eachWorkflowStep in eachTagDefinition.workFlowSteps)
                    {
                        // Each step starts with an empty Executors list, which the loop below
                        // fills in the order the service sent them.
                        var complianceWorkflowStep = new ComplianceWorkFlowStep
                        {
                            Id = eachWorkflowStep.id,
                            Name = eachWorkflowStep.name,
                            Description = eachWorkflowStep.description,
                            Type = eachWorkflowStep.type,
                            Priority = eachWorkflowStep.priority,
                            SequenceNumber = eachWorkflowStep.sequenceNumber,
                            Executors = new List<ComplianceExecutor>(),
                        };                       
                        foreach (var eachExecuter in eachWorkflowStep.Executer)
                        {
                            var complianceExecutor = new ComplianceExecutor
                            {
                                ExecutorId = eachExecuter.executorId,
                                ExecutorName = eachExecuter.executorName,
                                ExecutorUrl = eachExecuter.executorUrl,
                                IsProtected = eachExecuter.isProtected,
                                ValidationState = eachExecuter.validationState,
                                ExecutorAttributes = eachExecuter.executorAttributes,
                            };
                            complianceWorkflowStep.Executors.Add(complianceExecutor);
                        }
                        compliance.WorkFlowSteps.Add(complianceWorkflowStep);
                    }
                }
                resultantCompliaces.Add(compliance);
            }
            return resultantCompliaces;
        }

        /// <summary>
        /// Downloads the document, stores the bytes unencrypted in the cache agent with docType as
        /// the name, and returns the same bytes so the caller can use them without reading the
        /// cache back. A failed download or save propagates to the caller.
        /// </summary>
        public async Task<byte[]> SaveConsentDocsToCache(string docUrl, string docType)
        {
            byte[] consentData = await GetStreamDataFromUrl(docUrl);
            await cacheAgent.SaveDataToCache(docType, consentData, false);
            return consentData;
        }

        /// <summary>
        /// new Uri needs an absolute URL string: null throws ArgumentNullException and a relative
        /// or malformed string throws UriFormatException before any request is made.
        /// </summary>
        public async Task<byte[]> GetStreamDataFromUrl(string docUrl)
        {
            var response = await RestClientFactory.Client(AppService.DraveRelCandidate).GetStreamData(new Uri(docUrl));
            return response;
        }
    }
}
