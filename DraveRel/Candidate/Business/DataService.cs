/*
 * Holds and serves the candidate app's master data from one shared instance: languages and
 * proficiencies, compliance items, category roles, per-country configuration and currency, country
 * domain lists, enrollment lead sources, consent documents and onboarding documents. Most getters
 * return an in-memory list when it is populated, otherwise ask dataServiceAgent and fall back to
 * cacheAgent reads, writing server results back to the cache. Country selection runs
 * LoadMultiCountryConfiguration, then SetServerDomainForCountry, then ConfigureUserDomainSettings,
 * which push API domain URLs, a request header, language and settings into static configuration.
 * Several lists are static, and the SELECTED_COUNTRY_CODE setting keys the country dictionary,
 * currency and lead-source lookups. Errors are mostly logged and swallowed, leaving earlier state
 * in place.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Utilities;
using DraveRel.Models;
using DraveRel.ServiceModels;
using DraveRel.Helpers;
using System.Linq;
using Xamarin.Forms;
using DraveRel.Services;
using SupportedLanguagesDetails = DraveRel.Candidate.Models.SupportedLanguagesDetails;
using DomainDetail = DraveRel.Candidate.Models.DomainDetail;

namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// Caches and serves master data for the candidate app.
    /// </summary>
    public class DataService : IDataService
    {
        /// <summary>
        /// Gets or sets the complaince model list.
        /// </summary>
        /// <value>The complaince model list.</value>
        public List<ComplianceModel> MasterComplianceList
        {
            // Backed by mComplianceModelList. It stays null until GetAllCompliances loads it, and
            // ClearMasterCompliance sets it back to null, so readers such as
            // GetAllCompliancesFromBusiness can see null.
            get
            {
                return mComplianceModelList;
            }
            set
            {
                mComplianceModelList = value;
            }
        }
        /// <summary>
        /// Filled through SetConsentDocuments. Both country-data loaders set it only when it is
        /// null or empty, so the first non-empty list stays until something replaces it directly.
        /// </summary>
        public List<ConsentDocuments> ConsentDocumentsList { get; set; }

        /// <summary>
        /// Keyed by compliance executor id, each value is the raw bytes downloaded for that
        /// executor's .html URL in SaveCandidateDocsToCache. The constructor creates it empty.
        /// </summary>
        Dictionary<string, byte[]> _mCandidateOnboardingDocs;
        /// <summary>
        /// Returns the live dictionary, the same object GetUserDocs returns, so callers share it
        /// and see later downloads and clears.
        /// </summary>
        public Dictionary<string, byte[]> CandidateOnboardingDocs
        {
            get { return _mCandidateOnboardingDocs; }
            set { _mCandidateOnboardingDocs = value; }
        }

        /// <summary>
        /// The candidate roles list.
        /// </summary>
        public static List<CandidateRoles> candidateRolesList;

        /// <summary>
        /// The candidat available languages list.
        /// </summary>
        public static List<LanguageModel> candidatAvailableLanguagesList;

        /// <summary>
        /// The m complaince model list.
        /// </summary>
        List<ComplianceModel> mComplianceModelList;

        /// <summary>
        /// The candidate languages proficiency list.
        /// </summary>
        public static List<ProficiencyModel> candidateLanguagesProficiencyList;

        /// <summary>
        /// The country wise countries details.
        /// </summary>
        public Dictionary<string, List<CountryMaster>> countryDetails;

        /// <summary>
        /// The data service.
        /// </summary>
        static IDataService dataService;

        /// <summary>
        /// The data service agent.
        /// </summary>
        IDataServiceAgent dataServiceAgent;

        /// <summary>
        /// Country names and domains.
        /// </summary>
        public static List<CountryItem> CountryNamesAndDomains = new List<CountryItem>();

        /// <summary>
        /// Country Names and DomainsFrom Cache.
        /// </summary>
        List<CountryItem> CountryNamesAndDomainsFromCache;

        /// <summary>
        /// Configuration Details
        /// </summary>
        private List<ConfigDetails> _countryConfig;

        /// <summary>
        /// The add category roles list.
        /// </summary>
        public static List<AddCategoryRoleModel> AddCategoryRolesList = new List<AddCategoryRoleModel>();

        /// <summary>
        /// The candidate category roles list.
        /// </summary>
        public static List<AddCategoryRoleModel> CandidateCategoryRolesList;

        /// <summary>
        /// The cache agent.
        /// </summary>
        private CacheServiceAgent cacheAgent;

        /// <summary>
        /// Bytes of the terms document set by UpdateConsentDocumentCache and reset by
        /// ClearMasterConsentDocsfromCache. LoadConsentDocFromCache prefers these bytes over the
        /// persisted cache entry.
        /// </summary>
        byte[] cachedTermsDoc;

        /// <summary>
        /// Privacy-policy counterpart of cachedTermsDoc. It is filled and cleared by the same two
        /// methods.
        /// </summary>
        byte[] cachedPrivacyDoc;

        /// <summary>
        /// The country wise enrollment lead sources.
        /// </summary>
        List<ContryWiseEnrollmentSource> enrollmentSourceMasterList;

        /// <summary>
        /// Currency of the selected country. Each country-data load replaces it with a
        /// FirstOrDefault lookup, so it can become null, and GetCurrencyInfo treats null as the
        /// signal to re-read the saved country file.
        /// </summary>
        public CurrencyInfo cachecurrency = new CurrencyInfo();
        /// <summary>
        /// Supported languages of the country last passed to GetSupportedLanguages. SetLanguage
        /// maps a picker description back to its language code through this list.
        /// </summary>
        public List<SupportedLanguagesDetails> supportedLanguages = new List<SupportedLanguagesDetails>();
        /// <summary>
        /// Language descriptions built by GetSupportedLanguages for a picker. SetLanguage reads the
        /// chosen description from this list by index.
        /// </summary>
        public List<string> supportedLangauagesList = new List<string>();
        /// <summary>
        /// Prevents a default instance of the <see cref="T:DraveRel.Candidate.Business.DataService"/> class from being created.
        /// </summary>
        private DataService()
        {
            // Only Instance calls this private constructor, so the agents and containers are
            // created once per process. The static role list starts out empty here rather than
            // null.
            dataServiceAgent = new DataServiceAgent();
            countryDetails = new Dictionary<string, List<CountryMaster>>();
            cacheAgent = new CacheServiceAgent();

            CandidateCategoryRolesList = new List<AddCategoryRoleModel>();

            _mCandidateOnboardingDocs = new Dictionary<string, byte[]>();
        }

        /// <summary>
        /// Instance this instance.
        /// </summary>
        /// <returns></returns>
        public static IDataService Instance()
        {
            // The first call creates the instance and later calls return the same object, so every
            // caller shares its lists, dictionaries and cache agent.
            if (dataService == null)
            {
                dataService = new DataService();
            }

            return dataService;
        }

        #region  Role Methods

        /// <summary>
        /// Resets the role details.
        /// </summary>
        public void ResetRoleDetails()
        {
            // Sets the static list to null rather than leaving it empty. GetCategoryRole treats
            // null as a reason to reload, while GetCategoryWiseRoleList,
            // GetEditedRoleWiseExperienceList, SetRoleList and UpdateDeletedRoleList use the list
            // directly, so call GetCategoryRole after a reset before using them.
            if (CandidateCategoryRolesList != null)
            {
                CandidateCategoryRolesList.Clear();
                CandidateCategoryRolesList = null;
            }
        }

        #endregion

        #region Language methods
        /// <summary>
        /// Loads the master languages from cache.
        /// </summary>
        /// <returns></returns>
        public async Task LoadMasterLanguagesFromCache()
        {
            // Both static lists are overwritten with whatever the cache read returns, which may be
            // null. An exception in the first read skips the second, leaving the proficiency list
            // unchanged.
            try
            {
                // To enable showing the language list without network and also for faster loading, get the language details from cache if available
                candidatAvailableLanguagesList = await cacheAgent.ReadDataFromCache<List<LanguageModel>>(CacheConstant.LANGUAGE_JSON, false);

                // To enable showing the language preficiency list without network and also for faster loading, get the language preficiency details from cache if available
                candidateLanguagesProficiencyList = await cacheAgent.ReadDataFromCache<List<ProficiencyModel>>(CacheConstant.LANGUAGE_PROFICIENCY_JSON, false);
            
            }
            catch (Exception ex)
            {
                Logger.Log("LoadMasterLanguagesFromCache", ex, Utilities.AppLogLevel.Error, ErrorInducedIn.Code, false);
            }
        }

        /// <summary>
        /// A screen equal to CandidatePrivacyPolicy selects the privacy document, and any other
        /// value selects terms. The in-memory bytes are used first, then the persisted cache entry.
        /// The text is decoded as UTF-8, and null is returned when neither exists or a read throws.
        /// Bytes read from the persisted cache are decoded but not stored in the field, so each
        /// such call reads the cache again.
        /// </summary>
        public async Task<string> LoadConsentDocFromCache(string screen)
        {
            try
            {
                if (screen == ConsentDocumentType.CandidatePrivacyPolicy)
                {
                    if (cachedPrivacyDoc == null)
                    {
                        byte[] PrivacyDocs = await cacheAgent.ReadDataFromCache<byte[]>(CacheConstant.PRIVACYDOC, false);
                        if (PrivacyDocs != null)
                        {
                            // Decodes every byte as UTF-8. For example, the bytes 72 105 give
                            // "Hi".
                            return System.Text.Encoding.UTF8.GetString((PrivacyDocs), 0, PrivacyDocs.Length);
                        }
                    }
                    else
                    {
                        return System.Text.Encoding.UTF8.GetString((cachedPrivacyDoc), 0, cachedPrivacyDoc.Length);
                    }
                }
                else
                {
                    if (cachedTermsDoc == null)
                    {
                        byte[] TermsDocs = await cacheAgent.ReadDataFromCache<byte[]>(CacheConstant.TERMSDOC, false);
                        if (TermsDocs != null)
                        {
                            return System.Text.Encoding.UTF8.GetString((TermsDocs), 0, TermsDocs.Length);
                        }
                    }
                    else
                    {
                        return System.Text.Encoding.UTF8.GetString((cachedTermsDoc), 0, cachedTermsDoc.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("LoadConsentDocsFromCache", ex, Utilities.AppLogLevel.Error, ErrorInducedIn.Code, false);
            }

            return null;
        }

        /// <summary>
        ///GetMasterLanguageDetails from cache/server
        /// </summary>
        /// <returns>The master language details.</returns>
        /// <param name="forceUpdateFromServer">If set to <c>true</c> force update from server.</param>
        public async Task <List<LanguageModel>> GetMasterLanguageDetails(bool forceUpdateFromServer = false)
        {
            // Get master languages from server in background and store in cache
            try
            {
                // The server is asked only when the language list is null or empty, or the caller
                // forces it. The proficiency list is not part of this test.
                if ((candidatAvailableLanguagesList == null || candidatAvailableLanguagesList.Count == 0) || forceUpdateFromServer)
                {
                        // The agent returns a pair: Item1 is the language list and Item2 the
                        // proficiency list.
                        var dataTuple = await dataServiceAgent.GetAllAvailableLanguages();
                    // A null service result falls back to the cached language list.
                    if (dataTuple == null)
                    {

                        // When force update flag is set and if the returned value from service is null, 
                        // get the cached data
                        candidatAvailableLanguagesList = await cacheAgent.ReadDataFromCache<List<LanguageModel>>(CacheConstant.LANGUAGE_JSON, false);
                    }
                    
                    // Both halves must be non-null. A tuple with either item null changes nothing
                    // here, so on a forced refresh the previously held lists stay in place and are
                    // returned.
                    if (dataTuple != null && dataTuple.Item1 != null && dataTuple.Item2 != null)
                    {
                        candidatAvailableLanguagesList = dataTuple.Item1;
                        candidateLanguagesProficiencyList = dataTuple.Item2;
                        // Only a complete server response is written to the cache; the second
                        // block below then re-reads whatever the cache holds.
                        await cacheAgent.SaveDataToCache(CacheConstant.LANGUAGE_JSON, candidatAvailableLanguagesList, false);
                        await cacheAgent.SaveDataToCache(CacheConstant.LANGUAGE_PROFICIENCY_JSON, candidateLanguagesProficiencyList, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("GetMasterLanguageDetails", ex, Utilities.AppLogLevel.Error, ErrorInducedIn.Code, false);
            }

            // Get master language from cache if service fails / network unavailable
            try
            {
                // This recovery also runs after an exception in the server block, so a network
                // failure still yields cached languages when the cache has them.
                if (candidatAvailableLanguagesList == null || candidatAvailableLanguagesList.Count == 0)
                {
                    candidatAvailableLanguagesList = await cacheAgent.ReadDataFromCache<List<LanguageModel>>(CacheConstant.LANGUAGE_JSON, false);
                }

                // Checked on its own, so a missing proficiency list is refilled from the cache
                // even when the language list is already populated.
                if (candidateLanguagesProficiencyList == null || candidateLanguagesProficiencyList.Count == 0)
                {
                    candidateLanguagesProficiencyList = await cacheAgent.ReadDataFromCache<List<ProficiencyModel>>(CacheConstant.LANGUAGE_PROFICIENCY_JSON, false);
                } 
            }
            catch (Exception ex)
            {
                Logger.Log("GetMasterLanguageDetails", ex, Utilities.AppLogLevel.Error, ErrorInducedIn.Code, false);
            }

            // Only the language list is returned. Callers read proficiencies from the static
            // candidateLanguagesProficiencyList, which the steps above filled.
            return candidatAvailableLanguagesList;
        }

        /// <summary>
        /// Gets the all compliances.
        /// </summary>
        /// <returns>The all compliances.</returns>
        /// <param name="forceUpdateFromServer">If set to <c>true</c> force update from server.</param>
        public async Task<List<ComplianceModel>> GetAllCompliances(bool forceUpdateFromServer = false)
        {
            // Without forcing, a non-empty in-memory list is returned at once. Otherwise the cache
            // is tried, and only a non-empty cached list is accepted. For example, an empty memory
            // list with three cached items returns those three without a server call. An empty or
            // missing cache falls through to the server, as a forced call does.
            try
            {
                if (!forceUpdateFromServer)
                {
                    if (MasterComplianceList == null || MasterComplianceList.Count() == 0)
                    {
                        var cachedComplianceData = await cacheAgent.ReadDataFromCache<List<ComplianceModel>>(CacheConstant.COMPLIANCE_JSON, false);
                        if (cachedComplianceData != null && cachedComplianceData.Count > 0)
                        {
                            MasterComplianceList = cachedComplianceData;
                            return cachedComplianceData;
                        }

                    }
                    else
                    {
                        return MasterComplianceList;
                    }
                }

                // Any non-null server result, even an empty list, is written to the cache and
                // becomes the master list.
                var ServercomplianceData = await dataServiceAgent.GetAllCompliances();
               
                if (ServercomplianceData != null)
                {
                    await cacheAgent.SaveDataToCache(CacheConstant.COMPLIANCE_JSON, ServercomplianceData, false);
                    MasterComplianceList =  ServercomplianceData;

                    return ServercomplianceData;
                }

            }
            catch (Exception ex)
            {
                Logger.Log("DataService:-GetAllCompliances", ex, Utilities.AppLogLevel.Error, Utilities.ErrorInducedIn.Code, false);

            }

               
            // Reached when the server returns null or anything throws. It returns whatever list
            // was already held, which may be null.
            return MasterComplianceList;
        }

        /// <summary>
        /// Gets the all compliances from business.
        /// </summary>
        /// <returns>The all compliances from business.</returns>
        public List<ComplianceModel> GetAllCompliancesFromBusiness()
        {
            // Returns the held list without loading anything, so it is null until
            // GetAllCompliances has run.
            return MasterComplianceList;
        }

        /// <summary>
        /// Gets the type of the docuement idfrommasterby.
        /// </summary>
        /// <returns>The docuement idfrommasterby type.</returns>
        /// <param name="workflowstepType">Workflowstep type.</param>
        public string GetDocumentIDfromMasterbyType(WorkFlowStepType workflowstepType)
		{
			// Master contains Type individual
			string documentId = null;

			// Used to bypass first time when data is not loaded
			if (MasterComplianceList != null && MasterComplianceList.Count > 0)
			{
                // Matches on the first workflow step of each compliance item only. When no item
                // matches, or an item has no steps, the id stays null.
                documentId = MasterComplianceList.Find(Y => Y.WorkFlowSteps?.FirstOrDefault()?.Type == workflowstepType)?.TagId;
			}

			return documentId;
		}

        /// <summary>
        /// Resets the language details.
        /// </summary>
        public void ResetLanguageDetails()
        {
            // Only the available-languages list is checked; the proficiency list is cleared only
            // when it is present.
            if (candidatAvailableLanguagesList != null)
            {
                // Clear empties the list object itself, so a caller still holding the list
                // returned by GetMasterLanguageDetails sees it become empty.
                candidatAvailableLanguagesList.Clear();
                candidateLanguagesProficiencyList?.Clear();
                candidatAvailableLanguagesList = null;
                candidateLanguagesProficiencyList = null;
            }
        }

        /// <summary>
        /// Get candidate category role list
        /// </summary>
        /// <param name="forceupdate">If set to <c>true</c> forceupdate.</param>
        /// <returns>The category role.</returns>
        public async Task<List<AddCategoryRoleModel>> GetCategoryRole(bool forceupdate = false)
        {
            // Reloads when the list is null after ResetRoleDetails, empty, or a refresh is forced.
            // Otherwise the held list is returned unchanged.
            if (CandidateCategoryRolesList == null || CandidateCategoryRolesList.Count == 0 || forceupdate)
            {
                try
                {
                    // The server is asked first. Roles are not read from the cache first as
                    // languages and compliances are.
                    var roleList = await dataServiceAgent.GetRoleDetails();
                    if (roleList == null)
                    {
                        // When the server returns null, the cached list is used. After the try
                        // block, that list, possibly null, is written back to the same cache key.
                        CandidateCategoryRolesList = await cacheAgent.ReadDataFromCache<List<AddCategoryRoleModel>>(CacheConstant.ROLES_JSON, false);
                    }
                    else
                    {
                        // A non-null server list replaces the static list. It is then saved to the
                        // cache below.
                        CandidateCategoryRolesList = roleList;
                    }
                }
                catch (Exception ex)
                {
                    // On an exception the cache is the fallback. If it holds nothing, the method
                    // returns null and skips the cache save, leaving the static list as it was.
                    Logger.Log("Ignored Exception", ex);
                    var roleList = await cacheAgent.ReadDataFromCache<List<AddCategoryRoleModel>>(CacheConstant.ROLES_JSON, false);
                    if (roleList != null)
                    {
                        CandidateCategoryRolesList = roleList;
                    }
                    else
                        return null;
                }

                // Set server response / cache to global list
                await cacheAgent.SaveDataToCache(CacheConstant.ROLES_JSON, CandidateCategoryRolesList, false);
            }

            return CandidateCategoryRolesList;
        }

        /// <summary>
        /// Gets the category wise role list.
        /// </summary>
        /// <returns>The category wise role list.</returns>
        public List<AddCategoryRoleModel> GetCategoryWiseRoleList(int RoleCategory)
        {
            // Requires the role list to be loaded. After ResetRoleDetails it is null and the Where
            // call throws ArgumentNullException. A category with no match gives an empty list.
            return CandidateCategoryRolesList.Where(t => t.RoleCategory == RoleCategory).ToList();
        }

        public List<RoleDetail> GetEditedRoleWiseExperienceList(int RoleId, int categorySelect)
        {
            // Takes the first category whose RoleCategory matches, then the roles in it with
            // RoleId. The category must exist, because Find returns null and the RoleDetails
            // access would throw.
            return CandidateCategoryRolesList.Find(t => t.RoleCategory == categorySelect).RoleDetails.Where(f => f.RoleId == RoleId).ToList();
        }

        /// <summary>
        /// Uses only the first element of experience, which must exist. For example, RoleId 7,
        /// category 2 and level 3 first set RoleStatus 1 on role 7 in every category that lists it.
        /// Then, inside category 2, the entry at level 3 gets SelectedExperience 3 and every other
        /// level gets 0.
        /// </summary>
        public void SetRoleList(List<RoleExperience> experience)
        {

            int roleId = 0;
            int categoryRoleId = 0;
            categoryRoleId = experience[0].RoleCategoryId;
            roleId = experience[0].RoleId;

            // Marks the role as selected wherever it appears, because the same RoleId can appear
            // under more than one category.
            foreach (var item in CandidateCategoryRolesList)
            {
                if (item != null && item.RoleDetails != null)
                {
                    if (item.RoleDetails.Any(t => t.RoleId == roleId))
                    {
                        item.RoleDetails.Find(y => y.RoleId == roleId).RoleStatus = 1;

                    }
                }
            }

            // This lookup needs the category and the role, now RoleStatus 1, to exist. Each branch
            // repeats the Find chain to reach the same experience entry that exp already names.
            CandidateCategoryRolesList.Find(t => t.RoleCategory == categoryRoleId).RoleDetails.Find(f => f.RoleId == roleId && f.RoleStatus == 1 && f.RoleStatus == 1).RoleExperience.ForEach(exp =>
            {
                if (exp.ExperienceLevelId == experience[0].ExperienceLevelId)
                {
                    CandidateCategoryRolesList.Find(t => t.RoleCategory == categoryRoleId).RoleDetails.Find(f => f.RoleId == roleId && f.RoleStatus == 1).RoleExperience.Find(f => f.ExperienceLevelId == exp.ExperienceLevelId).SelectedExperience = exp.ExperienceLevelId;
                }
                else
                {
                    CandidateCategoryRolesList.Find(t => t.RoleCategory == categoryRoleId).RoleDetails.Find(f => f.RoleId == roleId && f.RoleStatus == 1).RoleExperience.Find(f => f.ExperienceLevelId == exp.ExperienceLevelId).SelectedExperience = 0;

                }
            });

        }

        /// <summary>
        /// Reverses SetRoleList. In every category list that contains RoleId, that role gets
        /// RoleStatus 0 and every SelectedExperience under it is reset to 0.
        /// </summary>
        public void UpdateDeletedRoleList(int RoleCategory, int RoleId)
        {

            foreach (var item in CandidateCategoryRolesList)
            {
                if (item != null && item.RoleDetails != null)
                {
                    if (item.RoleDetails.Any(t => t.RoleId == RoleId))
                    {
                        item.RoleDetails.Find(y => y.RoleId == RoleId).RoleStatus = 0;

                        // This Find succeeds because the line above has just set RoleStatus 0 on
                        // that role.
                        foreach (var exp in item.RoleDetails.Find(f => f.RoleId == RoleId && f.RoleStatus == 0).RoleExperience)
                        {

                            item.RoleDetails.Find(f => f.RoleId == RoleId && f.RoleStatus == 0).RoleExperience.Find(f => f.ExperienceLevelId == exp.ExperienceLevelId).SelectedExperience = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live static list, including the RoleStatus and SelectedExperience marks that
        /// SetRoleList and UpdateDeletedRoleList write.
        /// </summary>
        public List<AddCategoryRoleModel> GetSaveRoleList()
        {
            return CandidateCategoryRolesList;
        }

        #endregion

        #region Country Methods

        /// <summary>
        /// Clears the data.
        /// </summary>
        public void ClearData()
        {
            // Empties the country dictionary and sets the role and language lists to null.
            // Compliance data, consent documents, onboarding documents and the domain list are
            // left untouched.
            ClearCountryDetails();
            ResetRoleDetails();
            ResetLanguageDetails();
        }

        /// <summary>
        /// Gets the country codes list.
        /// </summary>
        /// <returns>The country codes list.</returns>
        public List<CountryMaster> LoadCountryCodesFromCache(bool distinctByPhoneCode = false)
        {
            // If value not present in dictionary get the data from Json file on  demand

            if (!countryDetails.ContainsKey(Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE)))
            {
                // Fills the dictionary from the saved file on demand. It adds the key only when
                // the file has a non-empty country list, and the lookups below index the
                // dictionary by that key.
                LoadCountryDataFromJson();
            }

            // Keeps the first entry for each CountryCode in file order. For example, two entries
            // sharing code "+1" leave only the earlier one. A null list for the key gives null.
            if (distinctByPhoneCode)
            {
                if (countryDetails[Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE)] == null)
                    return null;
                return
                      (from t in countryDetails[Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE)]
                       group t by t.CountryCode into grp
                       select grp.First()).
                     ToList();
            }

            return countryDetails[Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE)];
        }

        public void LoadCountryDataFromJson()
        {
            // Reads the file named after the selected country, for example
            // "US_Master_Countries.json" when the setting is "US". A null result leaves all state
            // unchanged.
            CountryResponse rs = JsonHandler.GetSavedJsonData<CountryResponse>(Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE) + "_Master_Countries.json");
            if (rs != null)
            {
                // Clear followed by Add keeps only the selected country in the dictionary, so
                // switching country drops the previous country's list.
                if (rs.countriesList != null && rs.countriesList.Count() > 0 && countryDetails != null)
                {
                    countryDetails.Clear();
                    countryDetails.Add(Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE), rs.countriesList);
                }

                // The configuration is replaced only when present, so a file without it keeps the
                // configuration from an earlier load.
                if (rs.configurationDetails != null)
                {
                    _countryConfig = rs.configurationDetails;
                }

                if (rs.countriesList != null && rs.countriesList.Count() > 0)
                {
                    // Picks the currency of the list entry whose isoCountryCode equals the
                    // selected country. The setting gets the symbol when formatWithSymbol is true,
                    // otherwise the code. No matching entry leaves cachecurrency null and the
                    // setting unchanged.
                    cachecurrency = rs.countriesList.Where(i => i.isoCountryCode == Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE)).Select(t => t.currency).FirstOrDefault();
                    if (cachecurrency != null)
                    {
                        if (cachecurrency.formatWithSymbol)
                        {
                            Settings.applySettings("userCurrencyCode", cachecurrency.symbol);
                        }
                        else
                        {
                            Settings.applySettings("userCurrencyCode", cachecurrency.code);
                        }
                    }
                }

                // Runs on every successful file read and drops both in-memory and persisted terms
                // and privacy bytes. LoadConsentDocFromCache returns null until
                // UpdateConsentDocumentCache downloads them again.
                ClearMasterConsentDocsfromCache();
                if (rs.consentDocuments != null)
                {
                    if (ConsentDocumentsList == null || ConsentDocumentsList.Count == 0)
                    {
                        SetConsentDocuments(rs.consentDocuments);
                    }
                }
            }

        }
        /// <summary>
        /// Server version of LoadCountryDataFromJson, with no try block, so agent exceptions reach
        /// the caller. Unlike the file path, it does not clear consent documents and requires a
        /// non-empty consent list.
        /// </summary>
        public async Task LoadCountryDataFromServerAsync()
        {
            CountryResponse rs = await dataServiceAgent.GetCountryCodes();
            if (rs != null)
            {
                // The country list is replaced only when the file load already added the key and
                // the first server entry is the selected country. For example, with "US" selected
                // and a first entry of "CA", the dictionary stays as it was, while the currency
                // lookup below still runs.
                if (rs.countriesList != null && rs.countriesList.Count() > 0 && countryDetails.ContainsKey(DraveRel.Helpers.Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE)) &&
                    DraveRel.Helpers.Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE) == rs.countriesList[0].isoCountryCode)
                {
                    countryDetails[Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE)] = rs.countriesList;
                }

                if (rs.configurationDetails != null)
                {
                    _countryConfig = rs.configurationDetails;
                }

                if (rs.countriesList != null && rs.countriesList.Count() > 0)
                {
                    cachecurrency = rs.countriesList.Where(i => i.isoCountryCode == Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE)).Select(t => t.currency).FirstOrDefault();
                    if (cachecurrency != null)
                    {
                        if (cachecurrency.formatWithSymbol)
                        {
                            Settings.applySettings("userCurrencyCode", cachecurrency.symbol);
                        }
                        else
                        {
                            Settings.applySettings("userCurrencyCode", cachecurrency.code);
                        }
                    }
                }

                if (rs.consentDocuments != null && rs.consentDocuments.Count != 0)
                {
                    if (ConsentDocumentsList == null || ConsentDocumentsList.Count == 0)
                    {
                        SetConsentDocuments(rs.consentDocuments);
                    }
                }
            }
        }

        /// <summary>
        /// Matches each entry's Name against the enum member's name with a case-sensitive Equals,
        /// and the first match wins. For example, MinShiftDuration matches an entry named
        /// "MinShiftDuration". With no configuration loaded, or no match, the result is an empty
        /// string.
        /// </summary>
        public string GetConfigValueForCountry(CountryConfigEnum config)
        {
            if (_countryConfig == null)
            {
                return string.Empty;
            }

            foreach (ConfigDetails configItem in _countryConfig)
            {
                if (configItem.Name.Equals(config.ToString()))
                {
                    return configItem.Value;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the MaxWorkHoursPerDay entry. For example, "8" gives 8 and an empty value gives 0.
        /// Convert.ToInt16 throws on non-numeric text and on values above 32767.
        /// </summary>
        public int GetMaxShiftsPerDay()
        {
            var value = GetConfigValueForCountry(CountryConfigEnum.MaxWorkHoursPerDay);
            if (String.IsNullOrWhiteSpace(value))
            {
                return 0;
            }

            return Convert.ToInt16(value);
        }

        public TimeSpan GetMinShiftDuration()
        {
            // The config value is minutes, for example "30" gives 00:30:00; an empty value gives
            // zero.
            var value = GetConfigValueForCountry(CountryConfigEnum.MinShiftDuration);
            if (String.IsNullOrWhiteSpace(value))
            {
                return TimeSpan.Zero;
            }
            // Convert.ToInt16 limits the value to 32767 minutes and throws FormatException on
            // non-numeric text.
            return TimeSpan.FromMinutes(Convert.ToInt16(value));
        }

        /// <summary>
        /// Also treats the value as minutes. For example, "480" gives 08:00:00 and an empty value
        /// gives zero.
        /// </summary>
        public TimeSpan GetOpenOrderAssuredWorkingHours()
        {
            var value = GetConfigValueForCountry(CountryConfigEnum.OpenOrderAssuredWorkingHour);
            if (String.IsNullOrWhiteSpace(value))
            {
                return TimeSpan.Zero;
            }
            return TimeSpan.FromMinutes(Convert.ToInt16(value));
        }

        public bool IsOpenOrder()
        {
            // The comparison is exact and case-sensitive: "ON" gives true, while "on" or an empty
            // value gives false.
            return GetConfigValueForCountry(CountryConfigEnum.AllowWorkflowMode) == "ON";
        }

        /// <summary>
        /// Gets the countries and domains from server
        /// </summary>
        /// <returns>The countries and domains.</returns>
        public async Task<List<CountryItem>> GetCountriesAndDomains()
        {

            //Get Master country names and domain names
            if (CountryNamesAndDomains.Count == 0)
            {
                // The server is asked only while the static list is empty. Once filled, the list
                // is reused until LoadMultiCountryConfiguration or the server refresh replaces it.
                CountryNamesAndDomains = await dataServiceAgent.GetCountryNamesAndDomains();
            }
            return CountryNamesAndDomains;

        }

        /// <summary>
        /// Emptying the dictionary makes the next LoadCountryCodesFromCache re-read the saved
        /// country file.
        /// </summary>
        public void ClearCountryDetails()
        {
            if (countryDetails != null)
            {
                countryDetails.Clear();
            }
        }


        /// <summary>
        /// Clears both the in-memory list and the persisted entry, so the next GetAllCompliances
        /// call goes to the server.
        /// </summary>
        public void ClearMasterCompliance()
        {
            MasterComplianceList = null;
            cacheAgent.ClearCache(CacheConstant.COMPLIANCE_JSON);
        }

        /// <summary>
        /// Looks the country up by exact countryCode in a copy of the static list. On a match, it
        /// also stores the theatre code as theatreId, a dot and the selected-country setting, not
        /// the countryCode argument: theatreId 4 with "US" selected gives "4.US". An empty unit, or
        /// no match, yields "KM". Both outcomes also set Constants.UnitOfDistance.
        /// </summary>
        public string GetUserUnitOfDistance(string countryCode)
        {
            if (CountryNamesAndDomains != null && CountryNamesAndDomains.Count > 0)
            {
                var countryData = CountryNamesAndDomains.ToList();
                foreach (var country in countryData)
                {
                    if (country.countryDetails.countryCode.Equals(countryCode))
                    {
                        Settings.applySettings(AppConstants.USER_THEATRE_CODE, country.theatreId + "." + Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE));
                        var distanceType = string.IsNullOrEmpty(country.unitOfDistance) ? "KM" : country.unitOfDistance;
                        Constants.UnitOfDistance = distanceType;
                        return distanceType;
                    }

                }
            }
            Constants.UnitOfDistance = "KM";
            return "KM";
        }

        /// <summary>
        /// Loads the multi country configurations from server.
        /// </summary>
        /// <returns>The multi country configurations from server.</returns>
        /// <param name="countryCode">Country code.</param>
        public async Task LoadMultiCountryConfigurationsFromServer(string countryCode)
        {
            // Replaces the static list with the server list before comparing it with the cached
            // snapshot. When something differs, the domains are reconfigured for countryCode,
            // which must be in the server list, because Find would return null. Exceptions are
            // logged and rethrown.
            try
            {
                CountryNamesAndDomains = await dataServiceAgent.GetCountryNamesAndDomains();
                if (CheckIfAnyChangesInValuesFromServer(CountryNamesAndDomains))
                {
                    ConfigureUserDomainSettings(CountryNamesAndDomains.Find(x => x.countryDetails.countryCode == countryCode).countryDetails.domainDetails, countryCode, CountryNamesAndDomains.Find(x => x.countryDetails.countryCode == countryCode).countryDetails.supportedLanguagesDetails);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Rethrown Exception", ex, Utilities.AppLogLevel.Error, ErrorInducedIn.Code, false);
                throw ex;
            }
        }

        /// <summary>
        /// Checks if any changes in values from server.
        /// </summary>
        /// <returns><c>true</c>, if any changes in values from server was checked, <c>false</c> otherwise.</returns>
        /// <param name="multiCountryDataListFromServer">Multi country data list from server.</param>
        bool CheckIfAnyChangesInValuesFromServer(List<CountryItem> multiCountryDataListFromServer)
        {
            // For each cached country, finds the first server country with the same code, ignoring
            // case. It reports a change when any server domain's URL and serviceName pair is
            // missing from the cached domains. For example, a cached PROFILE at one URL against a
            // server PROFILE at another gives true. Domains or countries present only in the cache
            // are not reported. CountryNamesAndDomainsFromCache must have been loaded first.
            foreach (var countryData in CountryNamesAndDomainsFromCache)
            {
                foreach (var dataFromServer in multiCountryDataListFromServer)
                {
                    if (dataFromServer.countryDetails.countryCode.ToLower().Equals(countryData.countryDetails.countryCode.ToLower()))
                    {
                        foreach (var domainsFromServer in dataFromServer.countryDetails.domainDetails)
                        {
                            if (!countryData.countryDetails.domainDetails.Any(x => x.domainURL == domainsFromServer.domainURL && x.serviceName == domainsFromServer.serviceName))
                            {
                                return true;
                            }
                        }
                        // Stops after the first server entry with a matching code, so later
                        // duplicates of that code are not compared.
                        break;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Loads the multi country configuration cache.
        /// </summary>
        /// <returns>The multi country configuration cache.</returns>
        async Task LoadMultiCountryConfigurationCache()
        {
            // Keeps the cached list as the baseline for CheckIfAnyChangesInValuesFromServer. The
            // working list gets a separate List object, so replacing it later leaves the baseline
            // as it was.
            CountryNamesAndDomainsFromCache = await dataServiceAgent.GetCountriesAndDomainsFromCache();
            CountryNamesAndDomains = CountryNamesAndDomainsFromCache.ToList();
        }

        /// <summary>
        /// Loads the multi country configuration.
        /// </summary>
        /// <returns>The multi country configuration.</returns>
        /// <param name="countryCode">Country code.</param>
        public async Task LoadMultiCountryConfiguration(string countryCode = "US")
        {
            // Order matters: the cached domains must be loaded before SetServerDomainForCountry
            // can apply them. The server refresh is started but not awaited, so this method
            // returns once the cached configuration is applied, and a server difference later runs
            // ConfigureUserDomainSettings again.
            try
            {
                await LoadMultiCountryConfigurationCache();
                SetServerDomainForCountry(countryCode);
                LoadMultiCountryConfigurationsFromServer(countryCode).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.Log("Rethrown Exception", ex, Utilities.AppLogLevel.Error, ErrorInducedIn.Code, false);
                throw ex;
            }

        }

        /// <summary>
        /// Sets the server domain for country.
        /// </summary>
        /// <param name="countryCode">Country code.</param>
        public void SetServerDomainForCountry(string countryCode)
        {
            // The domains are configured only when the country is in the loaded list. The steps
            // after this block run in every case.
            if (CountryNamesAndDomains != null && CountryNamesAndDomains.Count > 0)
            {
                CountryItem country = CountryNamesAndDomains.Find(x => x.countryDetails != null && x.countryDetails.countryCode == countryCode);
                if (country != null)
                {
                    ConfigureUserDomainSettings(country.countryDetails.domainDetails, countryCode, GetSupportedLanguagesForCountry(countryCode));
                }
            }
            // Role selections are dropped on every country switch, so GetCategoryRole reloads
            // roles afterwards.
            ResetRoleDetails();
            // Must run before GetUserUnitOfDistance, which builds the theatre code from this
            // setting, and before the logger and UI framework calls below, which read it back.
            Settings.applySettings(AppConstants.SELECTED_COUNTRY_CODE, countryCode);
            // Writes the currencyCode from the domain list, or an empty string when the country is
            // missing, to the same key LoadCountryDataFromJson fills with a symbol or code, so
            // whichever runs last decides the value.
            Settings.applySettings("userCurrencyCode", GetUserCurrencyCode(countryCode));
            Constants.UnitOfDistance = GetUserUnitOfDistance(countryCode);
            Logger.UpdateErrorLog(countryCode, Settings.getSettings(AppConstants.CANDIDATE_ID), Utilities.UserType.candidate.ToString());
			global::Core.Base.CountryBasedUIConfigFramework.Instance().updateCountryDetailsInFramework(CountryBasedConfigProvider.Instance().GetCountryDetailsForCode(Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE)));
        }

        /// <summary>
        /// Configures the user domain settings.
        /// </summary>
        /// <param name="domains"></param>
        /// <param name="countryCode">Country code.</param>

        public void ConfigureUserDomainSettings(List<DomainDetail> domains, string countryCode, List<SupportedLanguagesDetails> LanguageCountry = null)
        {
            // PROFILE, ORDER, JOB, ASSIGNMENT and NOTIFICATION must all be present with exactly
            // matching service names, otherwise Find returns null and the apiURL access throws.
            // The three optional services below keep their earlier URLs when absent.
            Api.ProfileDomainUrl = domains.Find(obj => obj.serviceName.Equals(ServiceNameCase.PROFILE)).apiURL;
            Api.OrderDomainUrl = domains.Find(obj => obj.serviceName.Equals(ServiceNameCase.ORDER)).apiURL;
            Api.JobDomainUrl = domains.Find(obj => obj.serviceName.Equals(ServiceNameCase.JOB)).apiURL;
            Api.AssignmentDomainUrl = domains.Find(obj => obj.serviceName.Equals(ServiceNameCase.ASSIGNMENT)).apiURL;
            Api.NotificationDomainUrl = domains.Find(obj => obj.serviceName.Equals(ServiceNameCase.NOTIFICATION)).apiURL;
            if (domains.Where(t => t.serviceName.Equals(ServiceNameCase.CLIENT_LOGGING)).Any())
            {
                Api.ClientLoggingDomainUrl = domains.Find(obj => obj.serviceName.Equals(ServiceNameCase.CLIENT_LOGGING)).apiURL;
            }

            if (domains.Where(t => t.serviceName.Equals(ServiceNameCase.CHAT)).Any())
            {
                Api.ChatDomainUrl = domains.Find(obj => obj.serviceName.Equals(ServiceNameCase.CHAT)).apiURL;
            }

            if (domains.Where(t => t.serviceName.Equals(ServiceNameCase.COMET)).Any())
            {
                Api.CometDomainUrl = domains.Find(obj => obj.serviceName.Equals(ServiceNameCase.COMET)).apiURL;
            }

			// These calls come after every Api URL above has been assigned, so any of them that
			// read those values see the ones for countryCode.
			Core.Profile.SetDomain();
            Notification.SetDomain();
            Core.Order.SetDomain();
            Job.SetDomain();
            Assignment.SetDomain();
            global::Core.APIManagement.Chat.SetDomain();
            // Every later request through the rest client carries countryCode in the
            // IsoCountryCode header.
            RestClientFactory.UpdateHeader("IsoCountryCode", countryCode);
            // The app language is changed only when a non-empty language list is supplied.
            // LoadMultiCountryConfigurationsFromServer passes the server list, and
            // SetServerDomainForCountry passes the list from the held domain data.
            if (LanguageCountry != null && LanguageCountry.Count > 0)
            {
                SetLanguageCode(LanguageCountry);
            }
            Logger.Log("Config", $"Set country configuration for:{countryCode}", AppLogLevel.Info);
        }

        /// <summary>
        /// Gets the user currency code.
        /// </summary>
        /// <returns>The user currency code.</returns>
        /// <param name="countryCode">Country code.</param>
        public string GetUserCurrencyCode(string countryCode)
        {

            // Exists uses a null-safe comparison, and once it succeeds the Find is sure to match.
            // The result is null when that country has no currencyCode, and an empty string when
            // the country is absent.
            if (CountryNamesAndDomains != null && CountryNamesAndDomains.Exists(country => country.countryDetails?.countryCode == countryCode))
            {
                return CountryNamesAndDomains?.Find(x => x.countryDetails.countryCode == countryCode)?.currencyCode;
            }
            return string.Empty;
        }

        public string GetUserCountryCode()
        {
            
            // "US" is the default unless the logged-in flag setting is exactly "1". A logged-in
            // user with no saved country gets an empty string, and the gap is logged.
            var userCountry = "US";
            if (Settings.getSettings(AppConstants.IS_ALREADY_LOGGEDIN).Equals("1"))
            {
                userCountry = Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE);
                if (string.IsNullOrEmpty(userCountry))
                {
                    Logger.Log("Data service", $"No country code logged in user{Settings.getSettings(AppConstants.CANDIDATE_ID)}", AppLogLevel.Error);
                }

            }
            return userCountry;

        }

        public CurrencyInfo GetCurrencyInfo()
        {
            // Re-reads the saved country file only while cachecurrency is null. Unlike
            // LoadCountryDataFromJson, this path does not update the userCurrencyCode setting, and
            // it returns null when the file or a matching entry is missing.
            if (cachecurrency == null)
            {
                CountryResponse rs = JsonHandler.GetSavedJsonData<CountryResponse>(DraveRel.Helpers.Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE) + "_Master_Countries.json");
                if (rs != null)
                {

                    if (rs.countriesList != null && rs.countriesList.Count() > 0)
                    {
                        cachecurrency = rs.countriesList.Where(i => i.isoCountryCode == Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE)).Select(t => t.currency).FirstOrDefault();

                    }
                }
                return cachecurrency;

            }
            else
            { return cachecurrency; }

        }

        #endregion

        #region EnrollmentLeadSource 
        /// <summary>
        /// Loads the enrollment lead sources master data from cache.
        /// </summary>
        /// <returns>The enrollment lead sources master data from cache.</returns>
        public async Task LoadEnrollmentLeadSourcesMasterDataFromCache()
        {
            try
            {
                // Load from local cache first & assign it to the global var so that screens have
                // the default data to show, a network call may follow to obtain & update the data.
                var enrollSourceModel = await ReadEnrollmentSourceModelJsonFromCache();
                if (enrollSourceModel == null)
                {
                    var enrollmentSourceResponse = JsonHandler.GetSavedJsonData<EnrollmentSourceResponse>(CacheConstant.ENROLLMENT_LEAD_SOURCES_JSON);
                    if (enrollmentSourceResponse != null)
                    {
                        enrollSourceModel = ConvertRxJsonToEnrollmentSourceModelObj(enrollmentSourceResponse);
                        if (enrollSourceModel != null)
                        {
                            enrollmentSourceMasterList = enrollSourceModel.Countries;
                            SaveEnrollmentSourceModelJsonToCache(enrollSourceModel);
                        }
                    }
                }
                else
                {
                    enrollmentSourceMasterList = enrollSourceModel.Countries;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("LoadEnrollmentLeadSourcesMasterDataFromCache", ex, Utilities.AppLogLevel.Error, ErrorInducedIn.Service, false);
            }
        }

        /// <summary>
        /// Loads the enrollment lead sources master data from server.
        /// </summary>
        /// <returns>The enrollment lead sources master data from server.</returns>
        public async Task LoadEnrollmentLeadSourcesMasterDataFromServer()
        {
            try
            {
                // A successful server response replaces the held list and the cached model. A null
                // response or an exception leaves both as they were.
                EnrollmentSourceResponse enrollmentSourceResponse = await dataServiceAgent.GetEnrollmentLeadSourcesMasterDataFromServer();
                if (enrollmentSourceResponse != null)
                {
                    var enrollSourceModel = ConvertRxJsonToEnrollmentSourceModelObj(enrollmentSourceResponse);
                    if (enrollSourceModel != null)
                    {
                        enrollmentSourceMasterList = enrollSourceModel.Countries;
                        SaveEnrollmentSourceModelJsonToCache(enrollSourceModel);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("LoadEnrollmentLeadSourcesMasterDataFromCache", ex, Utilities.AppLogLevel.Error, ErrorInducedIn.Service, false);
            }
        }

        /// <summary>
        /// Saves the enrollment source model json to cache.
        /// </summary>
        /// <returns>The enrollment source model json to cache.</returns>
        /// <param name="enrollSourceModel">Enroll source model.</param>
        void SaveEnrollmentSourceModelJsonToCache(EnrollmentSourceModel enrollSourceModel)
        {
            // The save task is not awaited, so this catch sees only exceptions thrown before the
            // task is returned, and the method returns before the write completes.
            try
            {
                if (enrollSourceModel != null)
                {
                    cacheAgent.SaveDataToCache(CacheConstant.ENROLLMENT_LEAD_SOURCES_BO_JSON, enrollSourceModel);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("SaveEnrollmentSourceModelJsonToCache", ex, Utilities.AppLogLevel.Error, ErrorInducedIn.Service, false);
            }
        }

        /// <summary>
        /// Reads the enrollment source model json from cache.
        /// </summary>
        /// <returns>The enrollment source model json from cache.</returns>
        async Task<EnrollmentSourceModel> ReadEnrollmentSourceModelJsonFromCache()
        {
            // Returns null when the cache has no model or the read throws.
            // LoadEnrollmentLeadSourcesMasterDataFromCache uses null to fall back to the saved
            // file.
            EnrollmentSourceModel enrollSourceModel = null;
            try
            {
                enrollSourceModel = await cacheAgent.ReadDataFromCache<EnrollmentSourceModel>(CacheConstant.ENROLLMENT_LEAD_SOURCES_BO_JSON);
            }
            catch (Exception ex)
            {
                Logger.Log("ReadEnrollmentSourceModelJsonFromCache", ex, Utilities.AppLogLevel.Error, ErrorInducedIn.Service, false);
            }
            return enrollSourceModel;
        }

        /// <summary>
        /// Convert rx json from server to EnrollmentSourceModel obj.
        /// </summary>
        /// <returns>The rx json to enrollment source model object.</returns>
        /// <param name="enrollmentSourceResponse">Enrollment source response.</param>
        EnrollmentSourceModel ConvertRxJsonToEnrollmentSourceModelObj(EnrollmentSourceResponse enrollmentSourceResponse)
        {
            // Always returns a model, never null. A response with a null enrollmentSources list
            // gives a model with no countries, so callers' null checks pass and the held list
            // becomes empty. Each entry is mapped country, then language, then lead source. The
            // languages and leadSource lists of each entry must not be null.
            EnrollmentSourceModel enrollSourceModel = null;
            ContryWiseEnrollmentSource contryWiseEnrollmentSource = null;
            LanguageWiseEnrollmentSource languageWiseEnrollmentSource = null;
            enrollSourceModel = new EnrollmentSourceModel();
            if (enrollmentSourceResponse != null && enrollmentSourceResponse.enrollmentSources != null)
            {
                foreach (var enrollSource in enrollmentSourceResponse.enrollmentSources)
                {
                    contryWiseEnrollmentSource = new ContryWiseEnrollmentSource();
                    contryWiseEnrollmentSource.CountryCode = enrollSource.countryCode;
                    foreach (var languageEnrollSource in enrollSource.languages)
                    {
                        languageWiseEnrollmentSource = new LanguageWiseEnrollmentSource();
                        languageWiseEnrollmentSource.LanguageID = languageEnrollSource.languageId;
                        foreach (var leadSource in languageEnrollSource.leadSource)
                        {
                            languageWiseEnrollmentSource.EnrollmentSources.Add(new EnrollmentLeadSource(leadSource.sourceId, leadSource.sourceName, leadSource.localizedSourceName));
                        }

                        contryWiseEnrollmentSource.LanguageWiseEnrollmentSources.Add(languageWiseEnrollmentSource);

                    }
                    enrollSourceModel.Countries.Add(contryWiseEnrollmentSource);
                }
            }
            return enrollSourceModel;
        }

        /// <summary>
        /// Gets the enrollment source localized list.
        /// </summary>
        /// <returns>The enrollment source localized list.</returns>
        public List<EnrollmentLeadSource> GetEnrollmentSourceLocalizedList()
        {
            // Builds a fresh list for the selected country and the current UriFactory.languageId,
            // copying each lead source into a new object. A missing country or language leaves the
            // list empty before the utm_source step below.
            List<EnrollmentLeadSource> localizedEnrollmentLeadSources = null;
            string utmSource = string.Empty;
            int deviceLanguageID = 0;
            string countryCode = string.Empty;
            ContryWiseEnrollmentSource selectedCountryWiseEnrollmentSource = null;
            LanguageWiseEnrollmentSource selectedLanguageWiseEnrollmentSource = null;
            localizedEnrollmentLeadSources = new List<EnrollmentLeadSource>();
            deviceLanguageID = UriFactory.languageId;
            countryCode = DraveRel.Helpers.Settings.getSettings(AppConstants.SELECTED_COUNTRY_CODE);
            if (enrollmentSourceMasterList != null)
            {
                selectedCountryWiseEnrollmentSource = enrollmentSourceMasterList.Where(x => x.CountryCode == countryCode).FirstOrDefault();
                if (selectedCountryWiseEnrollmentSource != null)
                {
                    selectedLanguageWiseEnrollmentSource = selectedCountryWiseEnrollmentSource.LanguageWiseEnrollmentSources.Where(x => x.LanguageID == deviceLanguageID).FirstOrDefault();
                    if (selectedLanguageWiseEnrollmentSource != null)
                    {
                        foreach (var leadSource in selectedLanguageWiseEnrollmentSource.EnrollmentSources)
                        {
                            localizedEnrollmentLeadSources.Add(new EnrollmentLeadSource(leadSource.SourceID, leadSource.SourceName, leadSource.LocalizedSourceName));
                        }
                    }
                }
            }

            // A configured utm_source is always made selectable and is also set as the profile's
            // selected lead source.
            utmSource = Configuration.GetConfigValue(NVPKeys.utm_source);
            if (!string.IsNullOrEmpty(utmSource))
            {
                // check for if utm_source source name already present in the list, if not present only then add it to ensure the local lead source name is not mismatching based on language of the app
                if (!localizedEnrollmentLeadSources.Exists(x => string.Equals(x.LocalizedSourceName, utmSource, StringComparison.OrdinalIgnoreCase)))
                {
                    localizedEnrollmentLeadSources.Add(new EnrollmentLeadSource(99, $"Others-{utmSource}", utmSource));
                }
                ProfileService.Instance().SetSelectedEnrollmentLeadSource(utmSource);
            }
            return localizedEnrollmentLeadSources;
        }

        /// <summary>
        /// Gets the actual sourceName based on the CountryCode, Localized lead source name.
        /// </summary>
        /// <returns>The global valueof lead source.</returns>
        /// <param name="countryCode">Country code.</param>
        /// <param name="localizedLeadSourceName">Localized lead source name.</param>
        public string GetGlobalValueofLeadSource(string countryCode, string localizedLeadSourceName)
        {
            // Reverses the localization. It finds the lead source whose localized name exactly
            // matches, in the selected country and current language, and returns its global
            // SourceName. With no master list loaded, the result is an empty string.
            string sourceName = string.Empty;
            ContryWiseEnrollmentSource selectedCountryWiseEnrollmentSource = null;
            LanguageWiseEnrollmentSource selectedLanguageWiseEnrollmentSource = null;
            EnrollmentLeadSource enrollmentLeadSource = null;
            try
            {
                if (enrollmentSourceMasterList != null)
                {
                    selectedCountryWiseEnrollmentSource = enrollmentSourceMasterList.Where(x => x.CountryCode == countryCode).FirstOrDefault();
                    if (selectedCountryWiseEnrollmentSource != null)
                    {
                        selectedLanguageWiseEnrollmentSource = selectedCountryWiseEnrollmentSource.LanguageWiseEnrollmentSources.Where(x => x.LanguageID == UriFactory.languageId).FirstOrDefault();
                        if (selectedLanguageWiseEnrollmentSource != null)
                        {
                            enrollmentLeadSource = selectedLanguageWiseEnrollmentSource.EnrollmentSources.Where(x => x.LocalizedSourceName == localizedLeadSourceName).FirstOrDefault();
                            if (enrollmentLeadSource != null)
                            {
                                sourceName = enrollmentLeadSource.SourceName;
                            }
                        }
                    }

                    // An unmatched name other than AppConstants.None becomes "Others-" plus the
                    // name, the same form GetEnrollmentSourceLocalizedList uses. For example,
                    // "Radio" becomes "Others-Radio".
                    if (string.IsNullOrEmpty(sourceName) && localizedLeadSourceName != AppConstants.None)
                    {
                        sourceName = $"Others-{localizedLeadSourceName}";
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log("GetGlobalValueofLeadSource", ex, Utilities.AppLogLevel.Error, ErrorInducedIn.Service, false);
            }
            return sourceName;
        }

        #endregion

        /// <summary>
        /// Chooses the language in this order: a saved user choice that exactly matches a supported
        /// code, in its stored case; then the device prefix matched without case, lowercased; then
        /// the entry flagged isDefault, lowercased. For example, no saved choice, device "fr" and
        /// supported "FR" give "fr". The default fallback needs an isDefault entry, otherwise Find
        /// returns null and the access throws.
        /// </summary>
        public void SetLanguageCode(List<SupportedLanguagesDetails> language)
        {
            string langValue = string.Empty;
            var devicelanguage = DependencyService.Get<ILocalize>().GetDevicePreferdLanguagePrefix();
            var userSelectedCode = DraveRel.Helpers.Settings.getSettings(AppConstants.USER_LANGUAGE_CODE);

            if (!userSelectedCode.Equals(string.Empty))
            {
                if (language.Any(t => t.languageCode == userSelectedCode))
                {
                    langValue = userSelectedCode;
                }
                else if (language.Any(t => t.languageCode.ToLower() == devicelanguage.ToLower()))
                {
                    langValue = devicelanguage.ToLower();
                }
                else
                {
                    langValue = language.Find(t => t.isDefault == true).languageCode.ToLower();
                }
            }
            else if (language.Any(t => t.languageCode.ToLower() == devicelanguage.ToLower()))
            {
                langValue = devicelanguage.ToLower();
            }
            else
            {
                langValue = language.Find(t => t.isDefault == true).languageCode.ToLower();
            }
            App.SetLanguageCode(langValue);
        }

        /// <summary>
        /// Consentdocuments from DataService
        /// </summary>
        /// <param name="user">User.</param>
        /// <param name="documentType">Document type.</param>
        public ConsentDocuments GetConsentDocuments(string user, string documentType)
        {
            // Any user type other than NON_PAYROLL_CANDIDATE is looked up as "Candidate". The loop
            // keeps the last document matching both the mapped document type and the current
            // languageId, so with duplicates the later one wins.
            string userType = user.Equals(CandidateUserType.NON_PAYROLL_CANDIDATE.ToString()) ? user : "Candidate";
            ConsentDocuments ConsentResult = null; var langId = DraveRel.Core.UriFactory.languageId;

            if (ConsentDocumentsList != null)
            {
                var UserTypeConsent = ConsentDocumentsList.Where(t => t.userType.Equals(userType));
                if (UserTypeConsent != null)
                {
                    foreach (ConsentDocuments ConsentDoc in UserTypeConsent)
                    {
                        if (ConsentDoc.documentType.Equals(GetDocumentType(userType, documentType)) && ConsentDoc.languageId == langId)
                        {
                            ConsentResult = ConsentDoc;
                        }
                    }
                }
            }
            else
            {
                ConsentResult = null;
            }
            if (ConsentResult != null && ConsentResult.documentUrl != null)
            {
                // Trims the URL on the shared object held in ConsentDocumentsList, so the stored
                // list is changed too.
                ConsentResult.documentUrl = ConsentResult.documentUrl.Trim();
            }
            return ConsentResult;

        }

        public void SetConsentDocuments(List<ConsentDocuments> consentDocuments)
        {
            // Stores the caller's list object itself, so later changes the caller makes to that
            // list show up here.
            ConsentDocumentsList = consentDocuments;
        }

        /// <summary>
        /// Clears both in-memory byte arrays and both persisted entries, so terms and privacy text
        /// must be downloaded again through UpdateConsentDocumentCache.
        /// </summary>
        public void ClearMasterConsentDocsfromCache()
        {
            cachedTermsDoc = null;
            cachedPrivacyDoc = null;
            cacheAgent.ClearCache(CacheConstant.TERMSDOC);
            cacheAgent.ClearCache(CacheConstant.PRIVACYDOC);
        }

        /// <summary>
        /// For the mapped user type and current language, it downloads the terms and privacy
        /// documents one after another and keeps the bytes the agent returns. If several documents
        /// match, the last download wins. An exception stops the loop, keeping any bytes already
        /// stored.
        /// </summary>
        public async Task UpdateConsentDocumentCache(string user)
        {
            try
            {
                string userType = user.Equals(CandidateUserType.NON_PAYROLL_CANDIDATE.ToString()) ? user : "Candidate";
                if (ConsentDocumentsList != null && ConsentDocumentsList.Count > 0)
                {
                    var langId = UriFactory.languageId;

                    var UserTypeConsent = ConsentDocumentsList.Where(t => t.userType == userType);
                    if (UserTypeConsent != null)
                    {
                        foreach (ConsentDocuments consentDoc in UserTypeConsent)
                        {
                            if (consentDoc.documentType.Equals(GetDocumentType(userType, ConsentDocumentType.CandidateTerms)) && consentDoc.languageId == langId)
                            {
                                cachedTermsDoc = await dataServiceAgent.SaveConsentDocsToCache(consentDoc.documentUrl, consentDoc.documentType);
                            }
                            if (consentDoc.documentType.Equals(GetDocumentType(userType, ConsentDocumentType.CandidatePrivacyPolicy)) && consentDoc.languageId == langId)
                            {
                                cachedPrivacyDoc = await dataServiceAgent.SaveConsentDocsToCache(consentDoc.documentUrl, consentDoc.documentType);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Update Consent Document to Cache:", ex, Utilities.AppLogLevel.Error, ErrorInducedIn.Code, false);
            }
        }

        /// <summary>
        /// Walks every compliance item, workflow step and executor, and downloads each executor URL
        /// that contains ".html", keyed by ExecutorId. A repeated id keeps the later download. The
        /// dictionary is cleared first, so documents of removed items disappear. A failed download
        /// is logged and skipped, so the others still load. Nothing happens until GetAllCompliances
        /// has filled the master list.
        /// </summary>
        public async Task SaveCandidateDocsToCache()
        {
            if (MasterComplianceList != null && MasterComplianceList.Count > 0)
            {
                CandidateOnboardingDocs.Clear();

                foreach (ComplianceModel complianceItem in MasterComplianceList)
                {
                    if (complianceItem.WorkFlowSteps != null && complianceItem.WorkFlowSteps.Count > 0)
                    {
                        foreach (ComplianceWorkFlowStep workflowStep in complianceItem.WorkFlowSteps)
                        {
                            if (workflowStep.Executors != null && workflowStep.Executors.Count > 0)
                            {
                                foreach (ComplianceExecutor executerItem in workflowStep.Executors)
                                {
                                    if (!string.IsNullOrWhiteSpace(executerItem.ExecutorUrl) && executerItem.ExecutorUrl.Contains(".html"))
                                    {
                                        try
                                        {
                                            var document = await dataServiceAgent.GetStreamDataFromUrl(executerItem.ExecutorUrl);
                                            if (CandidateOnboardingDocs.ContainsKey(executerItem.ExecutorId))
                                            {
                                                CandidateOnboardingDocs[executerItem.ExecutorId] = document;
                                            }
                                            else
                                            {
                                                CandidateOnboardingDocs.Add(executerItem.ExecutorId, document);
                                            }
                                        }
                                        catch (Exception ex2)
                                        {
                                            Logger.Log("Ignored Exception", ex2, Utilities.AppLogLevel.Error, ErrorInducedIn.Code, false);
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Returns the live dictionary that SaveCandidateDocsToCache fills, not a copy.
        /// </summary>
        public Dictionary<string, byte[]> GetUserDocs()
        {
            return CandidateOnboardingDocs;
        }

        public void ClearAllCandidateOnboardingDocs()
        {
            try
            {
                if (CandidateOnboardingDocs != null)
                {
                    CandidateOnboardingDocs.Clear();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("DataService:-ClearAllCandidateOnboardingDocs", ex, Utilities.AppLogLevel.Error, Utilities.ErrorInducedIn.Code, false);
            }
        }

        /// <summary>
        /// Matches on the exact country code. It returns null when the list is empty, the country
        /// is missing, or the country has no supported-language list.
        /// </summary>
        List<SupportedLanguagesDetails> GetSupportedLanguagesForCountry(string countryCode)
        {
            if (CountryNamesAndDomains != null && CountryNamesAndDomains.Count > 0)
            {
                CountryItem country = CountryNamesAndDomains.Find(x => x.countryDetails.countryCode == countryCode);
                if (country != null)
                {
                    return country.countryDetails.supportedLanguagesDetails;
                }
            }
            return null;
        }


        /// <summary>
        /// For NON_PAYROLL_CANDIDATE users, the candidate terms and privacy types map to their
        /// non-payroll variants, and any other type passes through. For any other user type, every
        /// type passes through unchanged.
        /// </summary>
        private string GetDocumentType(string userType, string Document)
        {
            if (userType.Equals(CandidateUserType.NON_PAYROLL_CANDIDATE.ToString()))
            {
                switch (Document)
                {
                    case ConsentDocumentType.CandidateTerms:
                        return ConsentDocumentType.NonPayrollCandidateTerms;
                    case ConsentDocumentType.CandidatePrivacyPolicy:
                        return ConsentDocumentType.NonPayrollCandidatePrivacyPolicy;
                    default:
                        return Document;
                }
            }
            return Document;
        }

        public void SetLanguage(int SelectedIndex)
        {
            // Expects GetSupportedLanguages to have been called, so that the picker descriptions
            // and supportedLanguages come from the same country.
            if (supportedLanguages != null && SelectedIndex < supportedLanguages.Count && SelectedIndex >= 0)
            {
                string languageValueFromPicker = supportedLangauagesList[SelectedIndex];

                if (!languageValueFromPicker.Equals(string.Empty))
                {
                    // Maps the chosen description back to its language code by exact description
                    // match. The code is applied to the app and saved as the user's choice, which
                    // SetLanguageCode then prefers on later country configuration.
                    var langCode = supportedLanguages.Find(x => x.languageDescription == languageValueFromPicker).languageCode;
                    App.SetLanguageCode(langCode);
                    DraveRel.Helpers.Settings.applySettings(AppConstants.USER_LANGUAGE_CODE, langCode);
                }

            }
        }

        /// <summary>
        /// Replaces both lists on every call. The picker list is filled only when the device
        /// language, uppercased, is missing from the country's supported codes, and it then omits
        /// the code configured as "languageCode". For example, device "de", supported EN and FR,
        /// and configured "en" give only FR's description. An empty country code or an unknown
        /// country gives an empty list.
        /// </summary>
        public List<string> GetSupportedLanguages(string countryCode)
        {
            supportedLangauagesList = new List<string>();
            if (!countryCode.Equals(string.Empty))
            {
                supportedLanguages = GetSupportedLanguagesForCountry(countryCode);
                if (supportedLanguages != null && supportedLanguages.Count > 0)
                {
                    var deviceLanguageCode = DependencyService.Get<ILocalize>().GetDevicePreferdLanguagePrefix();
                    if (!string.IsNullOrEmpty(deviceLanguageCode) && supportedLanguages.Find(x => x.languageCode == deviceLanguageCode.ToUpper()) == null)
                    {
                        foreach (SupportedLanguagesDetails list in supportedLanguages)
                        {
                            if (!list.languageCode.Equals(Configuration.GetConfigValue("languageCode").ToUpper()))
                            {
                                supportedLangauagesList.Add(list.languageDescription);
                            }
                        }
                    }


                }
            }

            return supportedLangauagesList;
        }

        /// <summary>
        /// The format comes from the EndDateFormat country configuration. When that entry is empty
        /// or the formatter returns null, the result is an empty string.
        /// </summary>
        public string GetFormattedDate(CountryConfigEnum countryConfigEnum, DateTime dateTime)
        {
            string date = string.Empty;
            var formateValue = GetConfigValueForCountry(CountryConfigEnum.EndDateFormat);
            if (formateValue != null && formateValue.Length > 0)
            {
                date = global::Core.Common.GetFormattedDateLanguage(formateValue, dateTime) ?? string.Empty;
            }
            return date;
        } 
    }
}
