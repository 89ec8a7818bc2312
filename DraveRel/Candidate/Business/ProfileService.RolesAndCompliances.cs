/*
 * Builds the candidate's selected roles, added languages, compliance tags, paperwork settings and
 * reason lists for the profile screens, keeping each in a stored field so later calls can reuse
 * it. The role methods use the in-memory ProfileCategory when it has entries. Otherwise they
 * rebuild roles by matching the saved profile's roleCategory against a catalogue passed in, taking
 * display data from the catalogue and the chosen experience level from the profile. Compliance
 * tags are fetched from profileServiceAgent, saved to "CandidateCompliance.json" through
 * cacheAgent when non-empty, and read back from that cache when the fetch gives nothing. The
 * conversion helpers then pair the candidate's onboarding tags with master compliance entries,
 * ordered by SequenceNumber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.ServiceModels;
using DraveRel.Services;
using DraveRel.Utilities;

namespace DraveRel.Candidate.Business
{
    public partial class ProfileService : IProfileService
    {
        /// <summary>
        /// Flattens the selected roles into one list and never writes to ProfileCategory. When
        /// ProfileCategory has entries, only its roles with RoleStatus 1 are returned. When
        /// ProfileCategory is empty, the roles are rebuilt from ProfileDetails, and only if a
        /// non-empty catalogue is passed. In every other case the result is an empty list, never
        /// null.
        /// </summary>
        public List<CandidateRoles> ProfileSelectedCandidateCategoryRole(List<AddCategoryRoleModel> addCategoryRoleModels = null)
        {
            List<CandidateRoles> candidateRoles = new List<CandidateRoles>();
            if (ProfileCategory != null && ProfileCategory.Count > 0)
            {
                foreach (RoleCategory roleCategory in ProfileCategory)
                {
                    if (roleCategory != null && roleCategory.roleDetails!=null && roleCategory.roleDetails.Count>0)
                    {
                        // Roles whose RoleStatus is not 1 are left out, so a category whose roles
                        // are all inactive adds nothing.
                        foreach (CandidateRoles role in roleCategory.roleDetails.Where(r=>r.RoleStatus==1))
                        {                              
                            candidateRoles.Add(role);                         
                        }
                    }                   
                }
            }
            else if (ProfileDetails !=null && ProfileDetails.roleCategory !=null && addCategoryRoleModels!=null && addCategoryRoleModels.Count>0) 
            {
                foreach (var roleCategory in ProfileDetails.roleCategory)
                {
                    if (roleCategory != null && roleCategory.roleDetails != null && roleCategory.roleDetails.Count > 0)
                    {
                        foreach (var role in roleCategory.roleDetails)
                        {
                            // The catalogue category is looked up for each role. If the category
                            // is not in the catalogue, roleSource is null and the null-conditional
                            // below makes candidateRole null, so the role is skipped.
                            var roleSource = addCategoryRoleModels.Find(e => e.RoleCategory == roleCategory.roleCategory)?.RoleDetails;

                            // Roles are matched by id, and a saved role that the catalogue no
                            // longer lists is dropped from the result.
                            var candidateRole = roleSource?.Find(f => f.RoleId == role.RoleID);

                            if (candidateRole!=null)
                            {
                                // The rebuilt role takes its name, images and allowed experience
                                // range from the catalogue, but its ExperienceLevelId from the
                                // saved profile. RoleStatus is set to 1 so that it reads as
                                // selected.
                                var adder = new CandidateRoles()
                                {
                                    HighLightImageUrl = candidateRole.HighLightImageUrl,
                                    ImageUrl = candidateRole.ImageUrl,
                                    MaxAllowedExperienceLevel = candidateRole.MaxAllowedExperienceLevel,
                                    MinAllowedExperienceLevel = candidateRole.MinAllowedExperienceLevel,
                                    RoleStatus = 1,
                                    RoleID = candidateRole.RoleId,
                                    RoleName = candidateRole.RoleName,
                                    ExperienceLevelId = role.ExperienceLevelId,
                                    roleExperience = new List<Models.RoleExperience>()
                                };
                                // Only catalogue experience entries at the saved level are copied.
                                // For example, with catalogue levels 1, 2 and 3 and a saved level
                                // of 2, roleExperience holds just the level-2 entry, with
                                // SelectedExperience 2.
                                var experienceOfRole = candidateRole.RoleExperience.Where(w=>w.ExperienceLevelId == role.ExperienceLevelId);
                                foreach (var ex in experienceOfRole)
                                {
                                    var expAdder = new Models.RoleExperience()
                                    {
                                        experienceLevelId = ex.ExperienceLevelId,
                                        description = ex.Description,
                                        name = ex.Name,
                                        SelectedExperience = ex.ExperienceLevelId
                                    };
                                    adder.roleExperience.Add(expAdder);
                                }
                                candidateRoles.Add(adder);
                            }
                        }
                    }
                }
            }

            return candidateRoles;
        }

        /// <summary>
        /// Returns a new list copied from ProfileCategory, so adding to or removing from the result
        /// leaves the stored list unchanged. When ProfileCategory is empty, it first rebuilds
        /// categories from the saved profile and the catalogue passed in RoleList.
        /// </summary>
        public List<RoleCategory> ProfileCandidateCategoryRole(List<AddCategoryRoleModel> RoleList=null)
        {
            if (ProfileCategory != null && ProfileCategory.Count > 0)
                return ProfileCategory.ToList();
            else 
            {
                // Without a catalogue or any saved categories, nothing is rebuilt, and the copy
                // returned holds whatever ProfileCategory already holds.
                if (RoleList != null && ProfileDetails!=null && ProfileDetails.roleCategory !=null && ProfileDetails.roleCategory.Count() >0)
                {
                    foreach (var catList in ProfileDetails.roleCategory)
                    {
                        // A saved category with no matching catalogue entry is skipped as a whole.
                        if (RoleList.Find(e => e.RoleCategory == catList.roleCategory) == null) continue;
                        // The name and id of the category come from the catalogue entry, not from
                        // the saved profile.
                        var catAdder = new RoleCategory()
                        {
                            categoryName = RoleList.Find(e => e.RoleCategory == catList.roleCategory).CategoryName,
                            roleCategory = RoleList.Find(e => e.RoleCategory == catList.roleCategory).RoleCategory,
                            roleDetails = new List<CandidateRoles>()
                        };
                        var roleSource = RoleList.Find(e => e.RoleCategory == catList.roleCategory).RoleDetails;
                        foreach (var role in catList.roleDetails)
                        {
                            // Role matching and copying follow the same rules as the fallback
                            // branch of ProfileSelectedCandidateCategoryRole.
                            var candidateRole = roleSource.Find(f => f.RoleId == role.RoleID);

                            if (candidateRole != null)
                            {
                                var adder = new CandidateRoles()
                                {
                                    HighLightImageUrl = candidateRole.HighLightImageUrl,
                                    ImageUrl = candidateRole.ImageUrl,
                                    MaxAllowedExperienceLevel = candidateRole.MaxAllowedExperienceLevel,
                                    MinAllowedExperienceLevel = candidateRole.MinAllowedExperienceLevel,
                                    RoleStatus = 1,
                                    RoleID = candidateRole.RoleId,
                                    RoleName = candidateRole.RoleName,
                                    ExperienceLevelId = role.ExperienceLevelId,
                                    roleExperience = new List<Models.RoleExperience>()
                                };
                                var experienceOfRole = candidateRole.RoleExperience.Where(w => w.ExperienceLevelId == role.ExperienceLevelId);
                                foreach (var ex in experienceOfRole)
                                {
                                    var expAdder = new Models.RoleExperience()
                                    {
                                        experienceLevelId = ex.ExperienceLevelId,
                                        description = ex.Description,
                                        name = ex.Name,
                                        SelectedExperience = ex.ExperienceLevelId
                                    };
                                    adder.roleExperience.Add(expAdder);
                                }
                                catAdder.roleDetails.Add(adder);
                            }
                        }
                        // Rebuilt categories are added to ProfileCategory, so the next call
                        // returns them from the first branch instead of rebuilding. Each category
                        // from the saved profile that the catalogue holds is added even if none
                        // of its roles matched the catalogue.
                        ProfileCategory.Add(catAdder);
                    }
                }
                return ProfileCategory.ToList();
            }
        }

        /// <summary>
        /// Clears the stored categories only when roleListChange is false. The next
        /// ProfileCandidateCategoryRole call then rebuilds them from the saved profile. When
        /// roleListChange is true, the current list is kept.
        /// </summary>
        public void ProfileCandidateCategoryRoleClr(bool roleListChange)
        {
            if (!roleListChange)
            {
                ProfileCategory = new List<RoleCategory>();
                ProfileCategory = ProfileCategory.ToList();
            }
        }

        /// <summary>
        /// Returns the master languages that the candidate has, each with its proficiency set.
        /// Results follow the order of the master list, not the order of CandidateLanguages. When
        /// CandidateLanguages is null or empty, an empty list is returned and
        /// CandidateAddedLanguages is left as it was.
        /// </summary>
        public async System.Threading.Tasks.Task<List<LanguageModel>> UpdateCandidateAddedLanguages()
        {
            if (CandidateLanguages != null)
            {
                if (CandidateLanguages.Count() > 0)
                {
                    var languageMasterList =await DataService.Instance().GetMasterLanguageDetails(false);
                    // The stored list is replaced only on this path, so it always reflects the
                    // latest non-empty candidate language set.
                    CandidateAddedLanguages = new List<LanguageModel>();
                    foreach (var item in languageMasterList)
                    {
                        // Both proficiency fields are blanked before matching, so an entry starts
                        // with no level until the candidate's data sets one.
                        item.ProficiencyLevel = "";
                        item.ProficiencyLevelInUI = "";
                        // SingleOrDefault throws if the candidate has two entries with the same
                        // LanguageId. That exception leaves this method, because no handler
                        // surrounds it.
                        var lang = CandidateLanguages.SingleOrDefault(proficiencyModel => proficiencyModel.LanguageId == item.LanguageId);
                        if (lang != null)
                        {
                            item.ProficiencyLevel = lang.ProficiencyLevel;
                            if (DataService.candidateLanguagesProficiencyList != null)
                            {
                                // The display label is found by matching the raw proficiency
                                // value. When no label is found or the label is empty,
                                // ProficiencyLevelInUI stays empty.
                                var proficiency = DataService.candidateLanguagesProficiencyList.FirstOrDefault(kvp => kvp.proficiency == item.ProficiencyLevel)?.languageSpecificProficiency;
                                if (!string.IsNullOrEmpty(proficiency))
                                {
                                    item.ProficiencyLevelInUI = proficiency;
                                }
                            }
                            // For example, "French" with the label "Fluent" gives "French_Fluent".
                            // Without a label, the result is "French_".
                            item.LanguageProficiency = item.LanguageName + "_" + item.ProficiencyLevelInUI;
                            CandidateAddedLanguages.Add(item);
                        }
                    }

                    return CandidateAddedLanguages;
                }
                else
                {
                    return new List<LanguageModel>();
                }
            }
            else
            {
                return new List<LanguageModel>();
            }
        }

        /// <summary>
        /// Fetches the compliance tags from the server when none are stored or forceUpdate is true,
        /// and reuses the stored list otherwise. Tags are then loaded from the cache if the list is
        /// still empty. The result can be null when both the server and the cache give nothing.
        /// </summary>
        public async System.Threading.Tasks.Task<List<CandidateTags>> GetCandidateCompliances(bool forceUpdate,string flow)
        {
            try
            {
                if (
                    (CandidateComplianceList == null || CandidateComplianceList.Count() == 0)
                    || forceUpdate
                    )
                {
                    var candidateId = Settings.getSettings("candidateId");
                    CandidateComplianceList = await profileServiceAgent.GetCandidateCompliances(candidateId);
                    // Only a non-empty response is cached, so an empty fetch never overwrites the
                    // last saved tags.
                    if (CandidateComplianceList != null && CandidateComplianceList.Count() > 0)
                        await cacheAgent.SaveDataToCache<List<CandidateTags>>("CandidateCompliance.json", CandidateComplianceList);
                    // The flag is cleared after every fetch that does not throw, including one
                    // that returned no tags.
                    IsComplianceUpdated = false;
                }
            }
            catch (CandidateDisabledException e)
            {
                // A disabled candidate is passed up to the caller. Every other failure is only
                // logged, and control falls through to the cache read below.
                Logger.Log("Rethrown Exception", e, AppLogLevel.Info); throw e;
            }
            catch (Exception e)
            {
                Logger.Log("ProfileService :- GetCandidateCompliances", e, AppLogLevel.Info);
            }
            try
            {

                // This runs after a failed fetch, an empty fetch, or a skipped fetch with an empty
                // stored list. Any of these cases replaces the stored list with the cached copy.
                if (CandidateComplianceList == null || CandidateComplianceList.Count() == 0)
                {
                    CandidateComplianceList = await GetCandidateCompliancesCache();
                }
            }
            catch (Exception e)
            {
                Logger.Log("ProfileService :- GetCandidateCompliancesCache", e, AppLogLevel.Info);
            }

            return CandidateComplianceList;
        }

        /// <summary>
        /// Fetches the V2 tags on every call, with no cache in front or behind. If a failure other
        /// than a disabled candidate occurs, it returns the previously stored V2 list, which may be
        /// null.
        /// </summary>
        public async System.Threading.Tasks.Task<List<CandidateTagsV2>> GetCandidateCompliancesV2()
        {
            try
            {
                var candidateId = Settings.getSettings("candidateId");
                CandidateComplianceListV2 = await profileServiceAgent.GetCandidateCompliancesV2(candidateId);
            }
            catch (CandidateDisabledException e) { Logger.Log("Rethrown Exception", e, AppLogLevel.Info); throw e; }
            catch (Exception e)
            {
                Logger.Log("ProfileService :- GetCandidateCompliances", e, AppLogLevel.Info);
            }
            return CandidateComplianceListV2;
        }


        /// <summary>
        /// Works only from the tags already in memory and makes no fetch. Before
        /// GetCandidateCompliances has filled CandidateComplianceList, the result is an empty list.
        /// </summary>
        public List<ComplianceModel> LoadOnBoardingComplianceFromBusiness()
        {
            List<ComplianceModel> allCompliances = DataService.Instance().GetAllCompliancesFromBusiness();
            var compliances = ConvertCandidateProfileToComplianceModel(allCompliances, CandidateComplianceList);
            return compliances;
        }

        /// <summary>
        /// Pairs the master compliances with freshly fetched V2 tags. This path also carries the
        /// background-check status and copies each step.
        /// </summary>
        public async System.Threading.Tasks.Task<List<ComplianceModel>> LoadOnBoardingComplianceFromServer()
        {
            List<ComplianceModel> allCompliances = await DataService.Instance().GetAllCompliances();
            // The fetch goes through the instance returned by Instance(), so the V2 list stored
            // there is the one this call updates.
            var v2 = await Instance().GetCandidateCompliancesV2();
            var complianceV2 = ConvertCandidateProfileToComplianceModelV2(allCompliances, v2);
            return complianceV2;
        }

        public async System.Threading.Tasks.Task<List<ComplianceModel>> LoadOnBoardingComplianceFromServerV2()
        {
            List<ComplianceModel> allCompliances = await DataService.Instance().GetAllCompliances();
            // forceUpdate is true, so the tags are always fetched again, and the cache fallback
            // still applies if the fetch gives nothing.
            var ts = await Instance().GetCandidateCompliances(true, this.GetType().Name + " 1807");
            var compliances = ConvertCandidateProfileToComplianceModel(allCompliances, ts);
            return compliances;
        }


        /// <summary>
        /// Each call fetches the settings and writes the response to "EmpPaperWorkDetails.json"
        /// before converting it, whatever the response holds. The cache-reading method below relies
        /// on that file.
        /// </summary>
        public async System.Threading.Tasks.Task<List<SettingsEmpPaperWorkModel>> GetEmpPaperworkSettings()
        {
            //Data from Server
            var response = await profileServiceAgent.GetEmpPaperworkSettings();
            await cacheAgent.SaveDataToCache<SettingsEmpPaperworkResponse>("EmpPaperWorkDetails.json", response);
            this.EmpPaperWorkList = ConvertToSettingsEmpPaperWorkModel(response);
            return this.EmpPaperWorkList;
        }
        //Reading EMp paper work details from cache 
        public async System.Threading.Tasks.Task<List<SettingsEmpPaperWorkModel>> GetEmpPaperworkSettingsFromCache()
        {
            // The cache is read only while the stored list is empty. Because a null cache result
            // converts to an empty list, later calls keep reading the cache until it yields items.
            if (this.EmpPaperWorkList == null || this.EmpPaperWorkList.Count == 0)
            {
                var response = await cacheAgent.ReadDataFromCache<SettingsEmpPaperworkResponse>("EmpPaperWorkDetails.json");
                this.EmpPaperWorkList = ConvertToSettingsEmpPaperWorkModel(response);
            }
            return this.EmpPaperWorkList;
        }

        //Convering EmpPaperworkResponse to list of SettingsEmpPaperWorkModel
        public List<SettingsEmpPaperWorkModel> ConvertToSettingsEmpPaperWorkModel(SettingsEmpPaperworkResponse empPaperworkResponse)
        {
            var empPaperWorkDetailsList = new List<SettingsEmpPaperWorkModel>();

            // A null response or a response with no paperwork gives an empty list, never null.
            if (empPaperworkResponse != null && empPaperworkResponse.paperWorkDetails != null && empPaperworkResponse.paperWorkDetails.Count > 0)
            {
                foreach (var empPaperWork in empPaperworkResponse.paperWorkDetails)
                {
                    empPaperWorkDetailsList.Add(new SettingsEmpPaperWorkModel
                    {
                        DocumentName = empPaperWork.DocumentName,
                        DocumentUrl = empPaperWork.DocumentUrl,
                        DocumentId = empPaperWork.DocumentId,
                        IsProtected = empPaperWork.IsProtected
                    });
                }
            }

            return empPaperWorkDetailsList;
        }

        /// <summary>
        /// Funtion to Check all the Onbaording Documents are submitted     
        /// </summary>
        /// <returns>bool</returns>
        public bool AreAllOnboardingDocumentsSubmitted()
        {
            // Returns true only when at least one onboarding compliance exists and each one is
            // Approved or AdminActionRequired. The count check matters, because All on an empty
            // list is true and would otherwise report an empty onboarding list as fully submitted.
            var isAllOnbordingDocumentsSubmitted = false;            
            var onBoardingDocsList = LoadOnBoardingComplianceFromBusiness().FindAll(item => item.Category == CategoryType.OnBoarding);
            if (onBoardingDocsList!=null && onBoardingDocsList.Count()>0)
            {
                if (onBoardingDocsList.All(y => y.status == CandidateComplianceStatus.Approved || y.status == CandidateComplianceStatus.AdminActionRequired))
                {
                    isAllOnbordingDocumentsSubmitted = true;
                }
            }
            return isAllOnbordingDocumentsSubmitted;
        }

        /// <summary>
        /// Pairs the candidate's onboarding tags with master entries by TagId, copies each tag's
        /// status and steps onto the master entry, and sorts the result by SequenceNumber. For
        /// example, tag A at sequence 3, tag B at sequence 1, and tag C with no master entry give
        /// the list B, A.
        /// </summary>
        List<ComplianceModel> ConvertCandidateProfileToComplianceModel(List<ComplianceModel> allCompliances, List<CandidateTags> _CandidateComplianceList)
        {
            var compliances = new List<ComplianceModel>();
            if (_CandidateComplianceList != null && allCompliances != null)
            {
                // Tags of any event type other than OnBoarding are ignored here.
                var candidateCompliances = _CandidateComplianceList.FindAll(item => item.complianceEventType == CandidateTagEventType.OnBoarding);
                if (candidateCompliances != null && candidateCompliances.Count() > 0)
                {
                    var returnTags = new List<ComplianceModel>();
                    foreach (var item in candidateCompliances)
                    {
                        ComplianceModel someCompliance = allCompliances.Find(compliance => compliance.TagId.Equals(item.TagId));
                        if (someCompliance!=null)
                        {
                            someCompliance.status = item.status;
                            someCompliance.Steps = item.Steps;
                            returnTags.Add(someCompliance);
                        }
                    }
                    if (returnTags!=null && returnTags.Count() > 0)
                    {
                        compliances = returnTags.OrderBy(order => order.SequenceNumber).ToList();
                    }
                }
            }
            return compliances;
        }



        /// <summary>
        /// Matches and orders entries the same way as the non-V2 converter. It also sets
        /// BackgroundCheckStatus and builds a new ComplianceStep list, field by field, from each
        /// tag's steps.
        /// </summary>
        List<ComplianceModel> ConvertCandidateProfileToComplianceModelV2(List<ComplianceModel> allCompliances, List<CandidateTagsV2> _CandidateComplianceList)
        {
            var compliances = new List<ComplianceModel>();
            if (_CandidateComplianceList != null && allCompliances != null)
            {
                var candidateCompliances = _CandidateComplianceList.FindAll(item => item.complianceEventType == CandidateTagEventType.OnBoarding);
                if (candidateCompliances != null && candidateCompliances.Count() > 0)
                {
                    var returnTags = new List<ComplianceModel>();
                    foreach (var item in candidateCompliances)
                    {
                        ComplianceModel someCompliance = allCompliances.Find(compliance => compliance.TagId.Equals(item.TagId));
                        if (someCompliance != null)
                        {
                            someCompliance.status = item.status;
                            someCompliance.BackgroundCheckStatus = item.BackgroundCheckStatus;
                            someCompliance.Steps = item.Steps.Select(s => new ComplianceStep {
                                StepId = s.StepId,
                                Status = s.Status,
                                CopyRequested = s.CopyRequested,
                                expiryDate = s.expiryDate,
                                isExpired = s.isExpired,
                                PlannedDate = s.PlannedDate
                            }).ToList();
                            returnTags.Add(someCompliance);
                        }
                    }
                    if (returnTags != null && returnTags.Count() > 0)
                    {
                        compliances = returnTags.OrderBy(order => order.SequenceNumber).ToList();
                    }
                }
            }
            return compliances;
        }
        /// <summary>
        /// Sets the status of the stored tag whose id the master data gives for docType. Only the
        /// in-memory list changes. The cached file keeps its old status until the next successful
        /// fetch saves it again.
        /// </summary>
        public void UpdateCandidateTagsofDocumentsinBusiness(WorkFlowStepType docType, CandidateComplianceStatus status)
        {
            try
            {
                string tagid = DataService.Instance().GetDocumentIDfromMasterbyType(docType);
                if (CandidateComplianceList != null && CandidateComplianceList.Count() > 0)
                {
                    // If no tag has this id, Find returns null, and the assignment below throws
                    // NullReferenceException. The handler catches it and only logs it.
                    var candidateTags = CandidateComplianceList.Find(Y => Y.TagId == tagid);
                    candidateTags.status = status;
                }
            }
            catch (Exception e)
            {
                Logger.Log("ProfileService :- UpdateCandidateTagsofDocumentsinBusiness", e, AppLogLevel.Info);
            }
        }

        /// <summary>
        /// Replaces the stored tags with the cached copy, even when the cache gives null.
        /// </summary>
        public async System.Threading.Tasks.Task<List<CandidateTags>> GetCandidateCompliancesCache()
        {
            CandidateComplianceList = await cacheAgent.ReadDataFromCache<List<CandidateTags>>("CandidateCompliance.json");
            return CandidateComplianceList;
        }
        /// <summary>
        /// Copies status and Steps onto the first stored tag with the same TagId. The break stops
        /// after that tag, so later tags with the same id are left unchanged. An empty or null list
        /// means nothing changes.
        /// </summary>
        public void UpdateCandidateCompliance(ComplianceModel compliance)
        {
            if (candidateComplianceList != null && candidateComplianceList.Count() > 0)
            {
                foreach (var item in candidateComplianceList)
                {
                    if (item.TagId.Equals(compliance.TagId))
                    {
                        item.status = compliance.status;
                        item.Steps = compliance.Steps;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each reason getter returns its stored list when that list has items. Otherwise it awaits
        /// GetMasterDataFromServer and returns whatever the list holds afterwards, which may still
        /// be null or empty.
        /// </summary>
        public async System.Threading.Tasks.Task<List<WithdrawReason>> GetWithdrawReasons()
        {
            if (WithdrawalReasonsList != null && WithdrawalReasonsList.Count() != 0)
                return WithdrawalReasonsList;
            await GetMasterDataFromServer();
            return WithdrawalReasonsList;
        }

        /// <summary>
        /// Follows the same return-or-reload rule as GetWithdrawReasons, using DeclineReasonsList.
        /// </summary>
        public async System.Threading.Tasks.Task<List<WithdrawReason>> GetDeclineReasons()
        {
            if (DeclineReasonsList != null && DeclineReasonsList.Count() != 0)
                return DeclineReasonsList;
            await GetMasterDataFromServer();
            return DeclineReasonsList;
        }

        /// <summary>
        /// Follows the same rule, using CandidateShiftCancelReasonList, which is loaded by the same
        /// master-data call.
        /// </summary>
        public async System.Threading.Tasks.Task<List<WithdrawReason>> GetCandidateShiftCancelReasons()
        {
            if (CandidateShiftCancelReasonList != null && CandidateShiftCancelReasonList.Count() != 0)
                return CandidateShiftCancelReasonList;
            await GetMasterDataFromServer();
            return CandidateShiftCancelReasonList;
        }

        /// <summary>
        /// Follows the same rule, using CandidatePassReasonList.
        /// </summary>
        public async System.Threading.Tasks.Task<List<WithdrawReason>> GetCandidatePassReasons()
        {
            if (CandidatePassReasonList != null && CandidatePassReasonList.Count() != 0)
                return CandidatePassReasonList;
            await GetMasterDataFromServer();
            return CandidatePassReasonList;
        }
    }
}
