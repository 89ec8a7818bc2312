/*
 * Loads the candidate's master data (notification times, rewards, feedback codes, ID card types
 * and several reason lists) from the local "MasterData.json" cache or the server, and hands it to
 * SetMasterDataLists, after which the getters read the lists again. The same class also works out
 * the next pending compliance workflow step for a tag and sends compliance consent and federal
 * form data stamped with device details. It also reports registration page events, and fetches
 * nearby and all-location community users along with their profile images. State shared across
 * calls includes the master lists, preCheckinTime, the enrollment lead source, UserProfiles,
 * UserProfilesMaster and userImageDatas. Several calls depend on earlier ones: the profile image
 * downloads need a user fetch first, and the synchronous getters need a master data load first.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DraveRel.Utilities;
using DraveRel.ServiceModels;
using DraveRel.Helpers;
using DraveRel.Services;
using DraveRel.Models;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using Xamarin.Essentials;
using System.Net.Http;
using System.Net.Http.Headers;
using DraveRel.Models.Response;
using DraveRel.Models.Request;
using Location = Xamarin.Essentials.Location;
using UserConsentAttribute = DraveRel.Models.UserConsentAttribute;

namespace DraveRel.Candidate.Business
{
    public partial class ProfileService : IProfileService
    {
        #region Get Calls ....

        /// <summary>
        /// Returns the longest notification time in NotificationTimeList and stores it in
        /// preCheckinTime for GetPreCheckinTimespan. For example, times of 15 minutes, 30 minutes
        /// and 2 hours sort descending, so 2 hours is returned. An empty list or any exception
        /// gives a one-hour default.
        /// </summary>
        public async System.Threading.Tasks.Task<TimeSpan> GetNotificationTimes()
        {
            try
            {
                List<NotificationDuration> durationResponse = null;
                if (NotificationTimeList != null && NotificationTimeList.Count() != 0)
                {
                    durationResponse = NotificationTimeList.OrderByDescending(x => x.notificationTime).ToList();
                }
                else
                {
                    // Passing false skips the forced server fetch, so the list is refilled from
                    // the cache, or from the server only when the cache is empty. If the list is
                    // still null, OrderByDescending throws and the catch applies the one-hour
                    // default.
                    await GetMasterDataFromServer(false);
                    durationResponse = NotificationTimeList.OrderByDescending(x => x.notificationTime).ToList();
                }

                // An empty result after loading falls back to one hour, the same as an error.
                if (durationResponse != null && durationResponse.Count() > 0)
                {
                    preCheckinTime = durationResponse[0].notificationTime;
                }
                else
                {
                    preCheckinTime = TimeSpan.FromHours(1);
                }
            }
            catch (Exception e)
            {
                Core.Logger.Log("Pre checkin times ", e, AppLogLevel.Error, ErrorInducedIn.Mobile);
                preCheckinTime = TimeSpan.FromHours(1);
            }

            return preCheckinTime;
        }

        /// <summary>
        /// Returns the in-memory value with no I/O when it is set. Otherwise it runs a non-forced
        /// master load and returns whatever that set, which may still be null.
        /// </summary>
        public async System.Threading.Tasks.Task<RewardsMasterDetails> GetRewardsMasterDetails()
        {
            if (RewardsMasterDetails != null)
            {
                return RewardsMasterDetails;
            }

            await GetMasterDataFromServer(false);

            return RewardsMasterDetails;
        }

        /// <summary>
        /// Reads only the value already stored by GetNotificationTimes and never loads anything.
        /// MinValue and Zero both count as unset and become one hour.
        /// </summary>
        public TimeSpan GetPreCheckinTimespan()
        {
            if (preCheckinTime == TimeSpan.MinValue || preCheckinTime == TimeSpan.Zero)

                return TimeSpan.FromHours(1);

            return preCheckinTime;
        }

        /// <summary>
        /// Returns the in-memory list as it stands, which may be null or empty if no master data
        /// has been loaded yet.
        /// </summary>
        public List<FeedbackCodeList> GetFeedbackCodesFromBusiness()
        {
            return FeedbackCodeLists;
        }

        /// <summary>
        /// Unlike the other getters, this one forces a server fetch when the list is empty, so the
        /// cache is used only if the server returns null.
        /// </summary>
        public async System.Threading.Tasks.Task<List<FeedbackCodeList>> GetFeedbackCodes()
        {
            if (FeedbackCodeLists != null && FeedbackCodeLists.Count > 0)
            {
                return FeedbackCodeLists;
            }

            await GetMasterDataFromServer(true);

            return FeedbackCodeLists;
        }

        #endregion Get Calls ....

        #region Cached calls...

        /// <summary>
        /// Fills the lists from the cached file alone, without any network call. The cache result
        /// goes to SetMasterDataLists even when the read returns null.
        /// </summary>
        public async System.Threading.Tasks.Task GetMasterDataCache()
        {
            MasterResponse masterResponse = await cacheAgent.ReadDataFromCache<MasterResponse>("MasterData.json");
            SetMasterDataLists(masterResponse);
        }

        #endregion Cached calls...

        #region Service Calls...

        /// <summary>
        /// Works in two phases, each with its own try, so a failure in the first phase still lets
        /// the second run. Phase one runs only when forced: it asks the server, falls back to the
        /// cache on a null response, and saves a good response to the cache. Phase two always runs.
        /// If any of six lists is null or empty, it reloads from the cache, and calls the server
        /// only when the cache has nothing. For example, with force=false, an empty
        /// FeedbackCodeLists and a cached file present, the lists are reset from the cache and no
        /// network call is made.
        /// </summary>
        public async System.Threading.Tasks.Task GetMasterDataFromServer(bool forceUpdateFromServer = false)
        {
            try
            {
                if (forceUpdateFromServer)
                {
                    MasterResponse masterResponse = await profileServiceAgent.GetMasterData();
                    if (masterResponse == null)
                    {
                        masterResponse = await cacheAgent.ReadDataFromCache<MasterResponse>("MasterData.json");
                        SetMasterDataLists(masterResponse);
                    }
                    else
                    {
                        SetMasterDataLists(masterResponse);
                        // Only a non-null server response is written back, so the cache keeps the
                        // last good copy when the server returns nothing.
                        await cacheAgent.SaveDataToCache<MasterResponse>("MasterData.json", masterResponse);
                    }
                }
            }
            catch (Exception e)
            {
                Core.Logger.Log("Master Service:", e, AppLogLevel.Error, ErrorInducedIn.Mobile);
            }

            try
            {
                // Only these six lists are checked. An empty NotificationTimeList or a null
                // RewardsMasterDetails alone does not trigger a reload here.
                if ((WithdrawalReasonsList == null || WithdrawalReasonsList.Count == 0) ||
                    (DeclineReasonsList == null || DeclineReasonsList.Count == 0) ||
                    (CandidateShiftCancelReasonList == null || CandidateShiftCancelReasonList.Count == 0) ||
                    (CandidatePassReasonList == null || CandidatePassReasonList.Count == 0) ||
                    (IDCardMasterdetails == null || IDCardMasterdetails.Count() == 0) ||
                    (FeedbackCodeLists == null || FeedbackCodeLists.Count == 0))
                {
                    MasterResponse masterResponse = await cacheAgent.ReadDataFromCache<MasterResponse>("MasterData.json");
                    if (masterResponse == null)
                    {
                        // The server is reached only when the cache read returns null. The result
                        // is applied and saved, and the return skips the cache apply below.
                        masterResponse = await profileServiceAgent.GetMasterData();
                        SetMasterDataLists(masterResponse);
                        await cacheAgent.SaveDataToCache<MasterResponse>("MasterData.json", masterResponse);
                        return;
                    }
                    SetMasterDataLists(masterResponse);
                }
            }
            catch (Exception e)
            {
                Core.Logger.Log("Master Service:", e, AppLogLevel.Error, ErrorInducedIn.Mobile);
            }
        }

        public async System.Threading.Tasks.Task<bool> SendComplianceDetails(ComplianceProcessModel cProcessModel)
        {
            // Passes the agent's result straight through, and any exception propagates to the
            // caller.
            var results = await profileServiceAgent.SendComplianceDetails(cProcessModel);
            return results;
        }

        public async System.Threading.Tasks.Task<List<IdProof>> GetIDCardDetailsFromMaster()
        {
            // Loads only when the list is null or empty. The returned list can still be null if
            // neither the cache nor the server supplied it.
            if (IDCardMasterdetails == null || IDCardMasterdetails.Count() == 0)
            {
                await GetMasterDataFromServer(false);
            }
            return IDCardMasterdetails;
        }

        /// <summary>
        /// Does no loading, so the list must already be filled, for example by
        /// GetIDCardDetailsFromMaster. It returns the first entry whose subType equals the argument
        /// exactly (case-sensitive), or null if none matches.
        /// </summary>
        public IdProof GetIDCardFromMasterbySubtype(string subtype)
        {
            return IDCardMasterdetails.Find(x => x.subType.Equals(subtype));
        }

        /// <summary>
        /// Attaches consent attributes (names, local date, device id, IP address, optional
        /// signature) and sends the tag status. A fresh, empty ComplainceUpdatedDetails is returned
        /// when tagStatus or ProfileDetails is null or the server returns null, so callers must
        /// check its fields rather than the object.
        /// </summary>
        public async System.Threading.Tasks.Task<ComplainceUpdatedDetails> UpdateComplianceTagStatus(ComplianceTagStatus tagStatus, string candidateId, string eSignature = "")
        {
            var tagDetails = new ComplainceUpdatedDetails();
            
            if (tagStatus != null && ProfileDetails != null)
            {
                var ipaddress = Xamarin.Forms.DependencyService.Get<global::Core.DependencyServices.IDeviceModelInfo>().GetIPAddress();

                var deviceid = Settings.getSettings("UniqueId");

                // A new list replaces any attributes already on tagStatus, so calling again does
                // not duplicate entries.
                tagStatus.userConsentAttributes = new List<UserConsentAttribute>();
                tagStatus.userConsentAttributes.Add(new UserConsentAttribute { key = "firstname", value = ProfileDetails.FirstName });
                tagStatus.userConsentAttributes.Add(new UserConsentAttribute { key = "lastname", value = ProfileDetails.LastName });
                // Uses device local time, and the day name follows the current culture.
                tagStatus.userConsentAttributes.Add(new UserConsentAttribute { key = "date", value = DateTime.Now.ToString("yyyy-MM-dd dddd") }); // dddd-Full length day name
                tagStatus.userConsentAttributes.Add(new UserConsentAttribute { key = "DeviceId", value = deviceid });
                tagStatus.userConsentAttributes.Add(new UserConsentAttribute { key = "ipAddress", value = ipaddress });
                // The ESignature attribute is added only for a non-empty signature; otherwise the
                // request carries just the five fixed attributes.
                if (!string.IsNullOrEmpty(eSignature) && eSignature.Length > 0)
                {
                    tagStatus.userConsentAttributes.Add(new UserConsentAttribute { key = "ESignature", value = eSignature });
                }

                ComplainceTagStatusResponse complianceResponse = await profileServiceAgent.UpdateComplianceTagStatus(tagStatus, candidateId);
                if (complianceResponse != null)
                {
                    tagDetails.tagStatus = complianceResponse.tagStatus;
                    tagDetails.i9VerificationUrl = complianceResponse.i9VerificationUrl;
                }
            }

            return tagDetails;
        }

        public bool GetCandidateVerificationStatus()
        {
            // Compares the status string with the enum name "Active" using ordinal, case-sensitive
            // equality. ProfileDetails must already be loaded.
            return ProfileDetails.VerificationStatus.Equals(UserVerificationStatus.Active.ToString());
        }

        public System.Threading.Tasks.Task<DriverLicenseCriteriaResponse> GetCheckrDriversLicenseValidationCriteriaAsync()
        {
            return profileServiceAgent.GetCheckrDriversLicenseValidationCriteriaAsync();
        }


        #endregion Service Calls...

        #region User Types

        public List<UserConsents> GetUserConsents()
        {
            return UserConsents;
        }

        public void SetUserConsents(List<UserConsents> userConsents)
        {
            UserConsents = userConsents;
        }

        public string HandleRegisterFieldObjectValidationErrors(int errorCode)
        {
            string message = string.Empty;

            // Codes 1 to 13 each insert a localized field label into the shared
            // res_cand_registeration_error format. For example, code 3 inserts the email label.
            // Any other code returns an empty string.
            switch (errorCode)
            {
                case 1:
                    message = string.Format(Localize.GetString("res_cand_registeration_error"), Localize.GetString("res_cand_profile_createprofile_firstNameLabel"));
                    break;
                case 2:
                    message = string.Format(Localize.GetString("res_cand_registeration_error"), Localize.GetString("res_cand_profile_createprofile_lastNameLabel"));
                    break;
                case 3:
                    message = string.Format(Localize.GetString("res_cand_registeration_error"), Localize.GetString("res_can_profile_login_emailLabel"));
                    break;
                case 4:
                    message = string.Format(Localize.GetString("res_cand_registeration_error"), Localize.GetString("res_can_profile_login_pswdLabel"));
                    break;
                case 5:
                    message = string.Format(Localize.GetString("res_cand_registeration_error"), Localize.GetString("res_cand_profile_forgetPassword_phoneNoLabel"));
                    break;
                case 6:
                    message = string.Format(Localize.GetString("res_cand_registeration_error"), Localize.GetString("res_cand_dashboard_personaldet_Date of Birth"));
                    break;
                case 7:
                    message = string.Format(Localize.GetString("res_cand_registeration_error"), Localize.GetString("res_cand_profile_createprofile_genderLabel"));
                    break;
                case 8:
                    message = string.Format(Localize.GetString("res_cand_registeration_error"), Localize.GetString("res_cand_profile_createprofile_cityLabel"));
                    break;
                case 9:
                    message = string.Format(Localize.GetString("res_cand_registeration_error"), Localize.GetString("res_cand_profile_createprofile_homeAddressLabel"));
                    break;
                case 10:
                    message = string.Format(Localize.GetString("res_cand_registeration_error"), Localize.GetString("res_can_profile_roles_headingLabel"));
                    break;
                case 11:
                    message = string.Format(Localize.GetString("res_cand_registeration_error"), Localize.GetString("res_cand_dashboard_profilevm_4"));
                    break;
                case 12:
                    message = string.Format(Localize.GetString("res_cand_registeration_error"), Localize.GetString("res_can_profile_addNewHomeAddress_countryLabel"));
                    break;
                case 13:
                    message = string.Format(Localize.GetString("res_cand_registeration_error"), Localize.GetString("res_can_profile_pinlocation_howFar"));
                    break;
            }

            return message;
        }

        /// <summary>
        /// Removes only the feedback codes, both from the cached master file and from memory, and
        /// leaves the rest of the cache intact. The in-memory list is set to empty rather than
        /// null, so the next GetFeedbackCodes call sees zero items and forces a server fetch.
        /// </summary>
        private async System.Threading.Tasks.Task ClearFeedBackCodesOnLogout()
        {
            MasterResponse masterResponse = await cacheAgent.ReadDataFromCache<MasterResponse>("MasterData.json");
            if (masterResponse != null)
                masterResponse.feedbackCodeList = null;
            // The write happens even when the cache read returned null.
            await cacheAgent.SaveDataToCache<MasterResponse>("MasterData.json", masterResponse);
            FeedbackCodeLists = new List<FeedbackCodeList>();
        }

        #endregion

        #region Enrollment
        public string GetSelectedEnrollmentLeadSource()
        {
            return enrollmentLeadSource;
        }

        /// <summary>
        /// Turns the stored lead source into the text that gets saved. A blank value, the literal
        /// "None", or the localized picker placeholder (compared case-insensitively) all become
        /// "None". For example, if the user left the picker on its placeholder, "None" is returned;
        /// any real choice is returned unchanged.
        /// </summary>
        public string GetEnrollmentSourceSaveText()
        {
             string enrollSource = string.Empty;

            if (string.IsNullOrWhiteSpace(enrollmentLeadSource) ||
                enrollmentLeadSource == "None" ||
                enrollmentLeadSource.Equals(Localize.GetString("res_cand_profile_bankAccountDetails_pickerSelect"), StringComparison.OrdinalIgnoreCase) )
            {
                enrollSource = "None";
            }    
            else
            {
                enrollSource = enrollmentLeadSource;
            }

            return enrollSource;
        }

        public void SetSelectedEnrollmentLeadSource(string enrollLeadSource, bool isSetByUser = false)
        {
            // The flag records whether the user picked the value; it stays false when the value is
            // set by code.
            enrollmentLeadSource = enrollLeadSource;
            isEnrollLeadSourceSetByUser = isSetByUser;
        }

        public void ClearEnrollmentSourceSelection()
        {
            enrollmentLeadSource = string.Empty;
            isEnrollLeadSourceSetByUser = false;
        }

        #endregion

        #region Clear list
        /// <summary>
        /// Clear empties the existing list objects instead of replacing them, so any other
        /// reference to the same lists also sees them empty.
        /// </summary>
        public void ClearNewUserDetails()
        {
            if (UserProfiles != null)
                 UserProfiles.Clear();
            if (userImageDatas != null)
                userImageDatas.Clear();
        }
        #endregion

        #region New compliances steps

        /// <summary>
        /// Finds the first tag with a matching TagId and walks its Steps in order, returning the
        /// StepId of the first step whose status is not Completed. For example, with steps A
        /// Completed, B Pending and C Pending, it returns B. It returns an empty string when there
        /// is no matching tag, no steps, every step is completed, or an error is logged.
        /// </summary>
        public async System.Threading.Tasks.Task<string> GetCurrentStepId(string tagId)
        {
            string stepId = string.Empty;
            try
            {
                var candidateTags = await GetCandidateCompliances(false, GetType().Name);

                if (candidateTags != null)
                {
                    var steps = candidateTags
                                .Where(s => s.TagId == tagId)
                                .Select(s => s.Steps)
                                .FirstOrDefault();

                    if (steps != null)
                    {
                        foreach (var item in steps)
                        {
                            if (item.Status != CandidateWorkflowStatus.Completed)
                            {
                                stepId = item.StepId;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Core.Logger.Log($"{nameof(ProfileService)} - {nameof(GetCurrentStepId)}", e, AppLogLevel.Warning, ErrorInducedIn.Service);
            }

            return stepId;
        }


        /// <summary>
        /// Works like the single-argument overload, but also skips incomplete steps whose workflow
        /// type equals currentWorkFlowStep, looking up each type in complianceWorkFlowSteps by Id.
        /// For example, with A Completed, B incomplete of the current type and C incomplete of
        /// another type, it returns C.
        /// </summary>
        public async System.Threading.Tasks.Task<string> GetCurrentStepId(string tagId, WorkFlowStepType currentWorkFlowStep, List<ComplianceWorkFlowStep> complianceWorkFlowSteps)
        {
            string stepId = string.Empty;
            try
            {
                var candidateTags = await GetCandidateCompliances(false, GetType().Name);

                if (candidateTags != null)
                {
                    var steps = candidateTags
                                .Where(s => s.TagId == tagId)
                                .Select(s => s.Steps)
                                .FirstOrDefault();

                    if (steps != null)
                    {
                        foreach (var item in steps)
                        {
                            if (item.Status != CandidateWorkflowStatus.Completed)
                            {
                                // Check the workflow step type. This type is used to filter out the other compliance steps which has already been completed.
                                var step = complianceWorkFlowSteps.Find(id => id.Id == item.StepId);

                                // If a StepId has no entry in complianceWorkFlowSteps, Find yields
                                // null and this access throws. The catch below logs it, and the
                                // method returns an empty string because an id is assigned only
                                // just before the break.
                                if (step.Type != currentWorkFlowStep)
                                {
                                    stepId = item.StepId;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Core.Logger.Log($"{nameof(ProfileService)} - {nameof(GetCurrentStepId)}", e, AppLogLevel.Warning, ErrorInducedIn.Service);
            }

            return stepId;
        }
  
        /// <summary>
        /// Maps the first incomplete step of the tag to its workflow type. Manual is returned by
        /// default when no step is pending, the step list is null, or an error occurs, so callers
        /// cannot tell these cases apart from a real Manual step.
        /// </summary>
        public async System.Threading.Tasks.Task<WorkFlowStepType> GetNextWorkFlowCompliance(string tagId, List<ComplianceWorkFlowStep> workFlowsSteps)
        {
            var workFlowType = WorkFlowStepType.Manual;
            try
            {
                var stepId = string.Empty;

                stepId = await GetCurrentStepId(tagId);
               
                if (workFlowsSteps != null && !string.IsNullOrEmpty(stepId))
                {
                    // A pending step id missing from workFlowsSteps makes Find return null. The
                    // resulting exception is caught and the result stays Manual.
                    workFlowType = workFlowsSteps.Find(step => step.Id == stepId).Type;
                }
            }
            catch (Exception e)
            {
                Core.Logger.Log($"{nameof(ProfileService)} - {nameof(GetNextWorkFlowCompliance)}", e, AppLogLevel.Warning, ErrorInducedIn.Service);
            }
            return workFlowType;
        }

        /// <summary>
        /// Uses the filtering overload, so the result is the type of the first pending step that is
        /// not itself of type currentWorkFlowStep.
        /// </summary>
        public async System.Threading.Tasks.Task<WorkFlowStepType> GetNextWorkFlowCompliance(string tagId, List<ComplianceWorkFlowStep> workFlowsSteps, WorkFlowStepType currentWorkFlowStep)
        {
            var workFlowType = WorkFlowStepType.Manual;
            try
            {
                var stepId = string.Empty;

                stepId = await GetCurrentStepId(tagId, currentWorkFlowStep, workFlowsSteps);

                if (workFlowsSteps != null && !string.IsNullOrEmpty(stepId))
                {
                    workFlowType = workFlowsSteps.Find(step => step.Id == stepId).Type;
                }
            }
            catch (Exception e)
            {
                Core.Logger.Log($"{nameof(ProfileService)} - {nameof(GetNextWorkFlowCompliance)}", e, AppLogLevel.Warning, ErrorInducedIn.Service);
            }
            return workFlowType;
        }
        #endregion

        /// <summary>
        /// Stamps the consent section with IP address, device id and a local timestamp in the
        /// current culture's full date and time pattern, then adds the stored candidate id and
        /// currency code. It returns true once the agent call completes, and any exception
        /// propagates. userConsent must be non-null.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> SubmitFederalForm(FederalFormRequest federalFormRequest)
        {
            var ipaddress = Xamarin.Forms.DependencyService.Get<global::Core.DependencyServices.IDeviceModelInfo>().GetIPAddress();
            var deviceid = Settings.getSettings("UniqueId");
            federalFormRequest.userConsent.ipAddress = ipaddress;
            federalFormRequest.userConsent.deviceId = deviceid;
            federalFormRequest.userConsent.timestamp = string.Format("{0:F}", DateTime.Now);
            // Convert.ToInt32 gives 0 for a null setting and throws FormatException for
            // non-numeric text.
            federalFormRequest.candidateId = Convert.ToInt32(Settings.getSettings("candidateId"));
            var currencyInfo = DataService.Instance().GetCurrencyInfo();
            // A null currency code is sent as an empty string.
            federalFormRequest.currencyCode = currencyInfo.code ?? string.Empty;
            await profileServiceAgent.SubmitFederalForm(federalFormRequest);
            return true;
        }

        public async System.Threading.Tasks.Task<FederalFormData> GetFederalForm(string formName, string formCurrentYear)
        {
            // Passes the agent's result straight through, with no caching and no error handling.
            var data = await profileServiceAgent.GetFederalForm(formName, formCurrentYear);
            return data;
        }


        #region Post calls
        
        /// <summary>
        /// Wraps UpdateLocationGetUsers so that any failure is logged as an error instead of
        /// reaching the caller.
        /// </summary>
        public async System.Threading.Tasks.Task UpdateLocDetails(Location location, EventFlow eventFlow)
        {
            try
            {
                await UpdateLocationGetUsers(location, eventFlow);
            }
            catch (Exception e)
            {
                Core.Logger.Log($"Timesheet Service location update", e, AppLogLevel.Error, ErrorInducedIn.Service);
            }
        }

        /// <summary>
        /// Fetches users for the location. On dashboard load it merges them into the existing
        /// UserProfiles, skipping users that Contains reports as present. Every other flow replaces
        /// the list outright. A null or empty response leaves UserProfiles unchanged.
        /// </summary>
        public async System.Threading.Tasks.Task UpdateLocationGetUsers(Location location, EventFlow eventFlow)
        {
            var Profiles = await profileServiceAgent.GetCommunityUsersOfLocation(location);
            if (Profiles != null && Profiles.Count > 0)
            {
                if (eventFlow == EventFlow.DashboardLoad)
                {
                    if (UserProfiles != null && UserProfiles.Count() > 0)
                    {
                        foreach (UserProfile user in Profiles)
                        {
                            if (!UserProfiles.Contains(user))
                            {
                                UserProfiles.Add(user);
                            }
                        }
                    }
                    else
                    {
                        UserProfiles = Profiles;
                    }
                }
                else
                {
                    UserProfiles = Profiles;
                }
            }
        }

        public async System.Threading.Tasks.Task GetCommunityUsersOfAllLocation(Location location)
        {
            // Fetches only while the master list is null or empty. An empty response leaves it
            // unset, so the next call tries again.
            if (UserProfilesMaster == null || UserProfilesMaster.Count == 0)
            {
                UserProfilesResponse response = null;
                response = await profileServiceAgent.GetCommunityUsersofAllLocation(location);
                if (response?.UserProfiles != null && response.UserProfiles.Count > 0)
                {
                    UserProfilesMaster = response.UserProfiles;
                }
            }
        }

        public async System.Threading.Tasks.Task DownloadUserProfileDetails()
        {
            // Needs UserProfiles to be filled first, for example by UpdateLocationGetUsers. With
            // no profiles, the existing image data is left untouched.
            if (UserProfiles != null && UserProfiles.Count > 0)
                await GetImageDatas(UserProfiles);
        }

        public async System.Threading.Tasks.Task DownloadMasterUserProfileDetails()
        {
            // Needs a prior GetCommunityUsersOfAllLocation. Since GetImageDatas rebuilds the
            // shared userImageDatas, this replaces any images downloaded for UserProfiles.
            if (UserProfilesMaster != null && UserProfilesMaster.Count > 0)
                await GetImageDatas(UserProfilesMaster);
        }

        public System.Threading.Tasks.Task<bool> SubmitMvrAsync(CandidateVerificationRequest requestInfo)
        {
            return profileServiceAgent.SubmitMvrAsync(requestInfo);
        }

        /// <summary>
        /// To track the registration process
        /// </summary>
        /// <param name="pageid"></param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task TrackRegistration(RegistrationTrackPageEvents pageid)
        {
            // Without a stored registration unique id, nothing is sent at all.
            var uniqueId = Settings.getSettings("RegUniqueId");
            if (!string.IsNullOrWhiteSpace(uniqueId))
            {
                try
                {
                    RegistrationTrackRequest request = new RegistrationTrackRequest();
                    request.uniqueId = uniqueId;
                    request.pageId = pageid.ToString();
                    // When profileDetails is null, the request goes out with only the unique id
                    // and page id and carries no attributes, not even the date.
                    if (profileDetails != null)
                    {
                        switch (pageid)
                        {
                            case RegistrationTrackPageEvents.EnterPhone:

                                var phone = $"{profileDetails.phoneCode} {profileDetails.phoneNumberWithoutExtension ?? string.Empty}";

                                request.userAttributes.Add(new UserAttribute { attributeKey = "PhoneNumber", attributeValue = phone });

                                break;
                            case RegistrationTrackPageEvents.PhoneVerify:
                                request.userAttributes.Add(new UserAttribute { attributeKey = "Email", attributeValue = profileDetails.Email ?? string.Empty });
                                break;
                            case RegistrationTrackPageEvents.ResentEmail:
                                request.userAttributes.Add(new UserAttribute { attributeKey = "Email", attributeValue = profileDetails.Email ?? string.Empty });
                                break;
                            case RegistrationTrackPageEvents.VerifyEmail:
                                var firstName = $"{profileDetails.FirstName ?? string.Empty} {profileDetails.LastName ?? string.Empty}";
                                request.userAttributes.Add(new UserAttribute { attributeKey = "Firstname", attributeValue = firstName ?? string.Empty });

                                break;
                            // This page sends the name and phone, but reports the page id as
                            // VerifyEmail instead of PersonalInfo.
                            case RegistrationTrackPageEvents.PersonalInfo:
                                var verifyEmailName = $"{profileDetails.FirstName ?? string.Empty} {profileDetails.LastName ?? string.Empty}";
                                request.userAttributes.Add(new UserAttribute { attributeKey = "Firstname", attributeValue = verifyEmailName ?? string.Empty });

                                var verifyPhone = $"{profileDetails.phoneCode} {profileDetails.phoneNumberWithoutExtension ?? string.Empty}";
                                request.userAttributes.Add(new UserAttribute { attributeKey = "PhoneNumber", attributeValue = verifyPhone });
                                request.pageId = RegistrationTrackPageEvents.VerifyEmail.ToString();
                                break;
                            case RegistrationTrackPageEvents.WorkLocation:
                                // Each address field falls back to an empty string when
                                // tempAddressForRegisteration is null or the field is empty.
                                request.userAttributes.Add(new UserAttribute { attributeKey = "City", attributeValue = (tempAddressForRegisteration != null && !string.IsNullOrEmpty(tempAddressForRegisteration.City)) ? tempAddressForRegisteration.City : string.Empty });
                                request.userAttributes.Add(new UserAttribute { attributeKey = "State", attributeValue = (tempAddressForRegisteration != null && !string.IsNullOrEmpty(tempAddressForRegisteration.State)) ? tempAddressForRegisteration.State : string.Empty });
                                request.userAttributes.Add(new UserAttribute { attributeKey = "ZipCode", attributeValue = (tempAddressForRegisteration != null && !string.IsNullOrEmpty(tempAddressForRegisteration.PostCode)) ? tempAddressForRegisteration.PostCode : string.Empty });
                                request.userAttributes.Add(new UserAttribute { attributeKey = "Address", attributeValue = (tempAddressForRegisteration != null && !string.IsNullOrEmpty(tempAddressForRegisteration.UnFormattedAddress)) ? tempAddressForRegisteration.UnFormattedAddress : string.Empty });
                                break;
                        }
                        // The date attribute is added for every page while profileDetails is set,
                        // including pages that match no case above.
                        request.userAttributes.Add(new UserAttribute { attributeKey = "Date", attributeValue = DateTime.Now.ToString("yyyy-MM-dd dddd") }); // dddd-Full length day name
                    }
                    await profileServiceAgent.TrackRegistration(request);
                }
                catch (Exception e)
                {
                    // Tracking failures are logged as warnings together with the unique id, and
                    // are not passed to the caller.
                    Core.Logger.Log($"Registration Tracking{uniqueId}", e, AppLogLevel.Warning, ErrorInducedIn.Tracking);
                }
            }
        }

        /// <summary>
        /// Replaces userImageDatas with a new list, then downloads images one at a time for each
        /// profile that has a PhotoURL. Null or zero-length results are skipped. The loop runs over
        /// a ToList snapshot, so changes to profiles during the awaits do not break enumeration. If
        /// a download throws, the exception propagates and the list keeps only the images fetched
        /// before that point.
        /// </summary>
        public async System.Threading.Tasks.Task GetImageDatas(List<UserProfile> profiles)
        {
            userImageDatas = new List<UserImageData>();
            foreach (UserProfile imageData in profiles.ToList())
            {
                if (!string.IsNullOrEmpty(imageData.PhotoURL))
                {
                    var imageArray = await profileServiceAgent.LoadUserProfileImageData(imageData.PhotoURL);
                    if (imageArray != null)
                    {
                        if (imageArray.Length != 0)
                        {
                            UserImageData imageDataItem = new UserImageData() { PhotoURL = imageData.PhotoURL, PhotoData = imageArray };
                            userImageDatas.Add(imageDataItem);
                        }
                    }
                }
            }
        }
        #endregion Post calls. ...
    }
}
