/*
 * A thin view model for the photo upload step of registration and job apply; most of its methods
 * forward to the ProfileService, JobOfferService and DataService singletons. State such as the
 * upload-in-progress flag, compliance updates and user consents therefore lives in those services
 * rather than here. Registration and upload calls are awaited and hand back the service results,
 * while compliance refreshes run on background tasks that log and absorb their own errors.
 * Dashboard loading runs only when the stored logged-in setting is "1". The job offer helpers read
 * the current job offer card data to decide whether documents are mandatory, whether compliance
 * applies and which save button text to show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Utilities;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    public class UploadPhotoVM : BaseViewModel
    {
        IProfileService profileService;
        /// <summary>
        /// The backing field is public, so code that writes it directly bypasses the setter and
        /// raises no IsAppOnboardingVisible notification.
        /// </summary>
        public bool isAppOnboardingVisible;
        public bool IsAppOnboardingVisible
        {
            get { return isAppOnboardingVisible; }
            set
            {
                if (isAppOnboardingVisible != value)
                {
                    isAppOnboardingVisible = value;
                    OnPropertyChanged("IsAppOnboardingVisible");
                }
            }
        }             
        public UploadPhotoVM()
        {
            // Submit, RegisterMultiCountryUser, GetReferralId and Upload use this cached instance;
            // the other methods call ProfileService.Instance() again at each use.
            profileService = ProfileService.Instance();         
        }
        /// <summary>
        /// Submit and return whether it is successful or not
        /// </summary>
        /// <returns>string</returns>
        public async Task<string> Submit()
        {
            // Passes back whatever string Register produces; exceptions from the registration call
            // reach the caller.
            return await profileService.Register();
        }

        public async Task RegisterMultiCountryUser()
        {
            await profileService.RegisterMultiCountryUser();
        }

       public int GetReferralId()
        {
            return profileService.GetReferralIdFromCache();
        }

        public void CandidateMasterCompliance()
        {
            // Fire-and-forget: the caller gets no task to await, and any failure of the compliance
            // load is logged inside the task rather than rethrown.
            Task.Run(async () =>
            {
                try 
                {
                    await DataService.Instance().GetAllCompliances(true);
                }
                catch ( Exception exception )
                {
                    Logger.Log ( "UploadPhotoVM:- CandidateMasterCompliance", exception );
                }
            });
        }

        public async Task Upload(DocumentRequest doc)
        {
            await profileService.UploadPhoto(doc);
        }

        public async Task LoadDashBoardData()
        {
            // Calling "1".Equals on the setting means a missing setting simply skips the load
            // instead of throwing.
            if ("1".Equals(Helpers.Settings.getSettings("isAlreadyLoggedIn")))
            {
                var userId = Helpers.Settings.getSettings("candidateId");
                //fetch the candidate preferences
                try
                {
                    // Only the profile fetch is awaited; the job offer, country, chat, shift and
                    // category calls after it are made without await, so the catch covers only
                    // what they throw before returning.
                    await ProfileService.Instance().GetProfileDetails();

                    //fetch the candidate apllied jobs
                    JobOfferService.Instance().GetCandidateJobOffersForDashboard(userId);
                    //fetch the country list
                    DataService.Instance().LoadCountryDataFromServerAsync();
                    //fetch the message
                    ChatService.Instance().GetAllDialogsMessagesAndSave();
                    TimeSheetService.Instance().GetMyShiftData();
                    DataService.Instance().GetCategoryRole();
                }
                catch (System.Exception ex)
                {
                    //Log the exception if encounterd.
                    Logger.Log("Load dashboard data - UploadPhoto", ex);
                }
            }
        }

        public void SetUIAfterCountryChange()
        {
            // Reapplies the configuration-driven UI through SetUIBasedOnConfig after the user
            // switches country.
            SetUIBasedOnConfig();
        }

        public string HandleRegisterFieldObjectValidationErrors(int errorCode)
        {
            return ProfileService.Instance().HandleRegisterFieldObjectValidationErrors(errorCode);
        }
        public ConsentDocuments GetConsentDocuments()
        {
            // The consent set requested is always the "Candidate" / "CandidateTerms" pair.
            return DataService.Instance().GetConsentDocuments("Candidate", "CandidateTerms");
        }

        public Task<bool> GetProfileDetails()
        {
            return ProfileService.Instance().GetProfileDetails();
        }

        public int AppliedJobOrderId()
        {
            return ProfileService.Instance().AppliedJobOrderId;
        }

        public int AppliedGroupId()
        {
            return ProfileService.Instance().AppliedGroupId;
        }

        public void SetPhotoUploadInProgress(bool progress)
        {
            // Writes straight to the service's flag, so other screens reading
            // photoUploadInProgress see this value.
            ProfileService.Instance().photoUploadInProgress = progress;
        }

        public void SaveUserConsent(List<UserConsents> userConsents)
        {
            ProfileService.Instance().SetUserConsents(userConsents);
        }

        public void ClearConsentDocsfromCache()
        {
            DataService.Instance().ClearMasterConsentDocsfromCache();
        }

        public bool IsDocumentMandatoryForJobApply()
        {
            bool isDocMandatory = false;
            // Returns false when no job offer card data is present; otherwise it returns the
            // card's own flag.
            var jobOffer = JobOfferService.Instance().GetCandidateJobOfferCardData();
            if(jobOffer!=null)
            {
                isDocMandatory = jobOffer.IsDocumentMandatoryForJobApply;
            }
            return isDocMandatory;
        }

        public void UpdateDocumentCandidateTagStatusinBusiness(WorkFlowStepType  tagtype)
        {
            // Marks every document of the given tag type as UploadNeeded in the business layer.
            ProfileService.Instance().UpdateCandidateTagsofDocumentsinBusiness(tagtype, CandidateComplianceStatus.UploadNeeded);
        }

        public void UpdateDocumentCandidateTagStatus()
        {
            if (Helpers.Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
            {
                // The updated flag is set before the background refresh starts, so it is already
                // true while the compliance fetch is still running.
                ProfileService.Instance().IsComplianceUpdated = true;
                Task.Run(async () =>
                {
                    try
                    {
                        // The refresh is forced with true and tagged with this class's name; a
                        // failure is logged as a warning and not rethrown.
                        await ProfileService.Instance().GetCandidateCompliances(true, this.GetType().Name);
                    }
                    catch (System.Exception ex)
                    {
                        //Log the Exception if Encountered
                        Logger.Log("Upload ProfilePhotoVM", ex, AppLogLevel.Warning);
                    }
                });
            }
        }

        public void UpdateDocumentTagStatus(ApplicableTagModel currentApplicableDoc)
        {
            ProfileService.Instance().IsComplianceUpdated = true;
            // currentApplicableDoc must not be null because its TagID is read; only that one tag
            // is reset to UploadNeeded.
            JobOfferService.Instance().UpdateJobOfferTagsofDocuments(currentApplicableDoc.TagID, CandidateComplianceStatus.UploadNeeded);
        }

        internal async Task TrackUserForegistration()
        {
            try
            {
                // Any exception from tracking is swallowed here, so a tracking failure never
                // interrupts the photo upload flow.
                await ProfileService.Instance().TrackRegistration(RegistrationTrackPageEvents.PhotoUploadStart);
            }
            catch(Exception)
            {
            }
        }

        public string SetSaveButtonTextAccordingtoPendingDocs(List<ApplicableTagModel> _documentsRequiredToApplyJob)
        {
            var saveText = string.Empty;
            var saveButtontext = JobOfferService.Instance().GetJobApplyText(_documentsRequiredToApplyJob, WorkFlowStepType.Save);
            // Maps the service's SaveTextType to a localized label; any value other than the three
            // listed leaves the text as an empty string.
            switch (saveButtontext)
            {
                case SaveTextType.CreateNow:
                    saveText = Localize.GetString("res_cand_Profile_Exp_next");
                    break;
                case SaveTextType.SaveUploads:
                    saveText = Localize.GetString("res_can_10_jobOffers_uploadID_saveBtn");
                    break;
                case SaveTextType.ApplyNow:
                    saveText = Localize.GetString("res_can_10_jobOffers_uploadID_applyBtn");
                    break;
            }
            return saveText;
        }

        public async Task<AppliedOfferDetails> ApplyJobOffer()
        {
            
            return await JobOfferService.Instance().ApplyJobOffer();
        }

        public bool IsComplianceRequired()
        {
            var jobOffer = JobOfferService.Instance().GetCandidateJobOfferCardData();
            // Compliance is treated as required only when card data exists and carries at least
            // one tag.
            if (jobOffer != null && jobOffer.tags != null && jobOffer.tags.Count() > 0)
            {
                return true;
            }
            return false;
        }
        public bool ShouldNavigateToComplaince()
        {
            // Requires job offer card data to be present, since its result is dereferenced
            // directly; the card's HasCompletedCompliance flag is returned unchanged.
            return JobOfferService.Instance().GetCandidateJobOfferCardData().HasCompletedCompliance;
        }

        
    }
}
