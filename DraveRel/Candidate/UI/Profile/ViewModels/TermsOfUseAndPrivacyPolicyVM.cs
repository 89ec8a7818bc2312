/*
 * Supports the terms-of-use and privacy-policy consent step. It decides which user type's consent
 * documents apply, sizes the consent checkbox, and forwards registration, photo upload, consent
 * and OTP requests to the profile and data services. The constructor settles the user type before
 * calling SetUIBasedOnConfig, and GetConsentDocuments later looks documents up by that type.
 * LoadDashBoardData primes profile, job-offer, country, chat, shift and role data, but only for a
 * session already marked as logged in.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.Helpers;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    public class TermsOfUseAndPrivacyPolicyVM : BaseViewModel
    {
        private bool isCheckBoxVisible;
        private int checkboxButtonWidth;
        private int checkboxButtonHeight;
        string userType;
        /// <summary>
        /// A user type passed in takes precedence; otherwise it is derived from the cached profile.
        /// </summary>
        public TermsOfUseAndPrivacyPolicyVM(string userType = null)
        {
            if (userType != null)
                this.userType = userType;
            else
                SetUserType();
            SetUIBasedOnConfig();
        }

        /// <summary>
        /// Falls back to "Candidate" when no profile is cached or its user type is null.
        /// </summary>
        private void SetUserType()
        {
            if (ProfileService.Instance().ProfileDetails != null)
                userType = ProfileService.Instance().ProfileDetails.CandidateUserType == null ? "Candidate" : ProfileService.Instance().ProfileDetails.CandidateUserType;

            else
                userType = "Candidate";
        }
        /// <summary>
        /// Changing visibility also sets both checkbox dimensions to 25 when shown or 0 when
        /// hidden, so a hidden checkbox takes no space. Setting the same value does nothing.
        /// </summary>
        public bool IsCheckBoxVisible
        {
            get { return isCheckBoxVisible; }

            set
            {
                if (isCheckBoxVisible != value)
                {
                    isCheckBoxVisible = value;
                    OnPropertyChanged("IsCheckBoxVisible");
                    CheckboxButtonWidth = isCheckBoxVisible ? 25 : 0;
                    CheckboxButtonHeight = isCheckBoxVisible ? 25 : 0;
                }
            }
        }

        public int CheckboxButtonWidth
        {
            get { return checkboxButtonWidth; }

            set
            {
                if (checkboxButtonWidth != value)
                {
                    checkboxButtonWidth = value;
                    OnPropertyChanged("CheckboxButtonWidth");
                }
            }
        }

        public int CheckboxButtonHeight
        {
            get { return checkboxButtonHeight; }

            set
            {
                if (checkboxButtonHeight != value)
                {
                    checkboxButtonHeight = value;
                    OnPropertyChanged("CheckboxButtonHeight");
                }
            }
        }
        /// <summary>
        /// Reads the saved profile image from disk. When nothing is read, the returned page's
        /// content is left unset.
        /// </summary>
        public DocumentPage SetImage()
        {

            DocumentPage doc = new DocumentPage();
            byte[] imagebytes = DependencyService.Get<IsaveToDisk>().ReadImageTFromDisk("profileimage.jpeg");
            if (imagebytes != null)
            {
                doc.content = imagebytes;

            }
            return doc;
        }
        /// <summary>
        /// Returns the string produced by the profile service's registration call.
        /// </summary>
        public async Task<string> Submit()
        {

            return await ProfileService.Instance().Register();

        }

        public async Task LoadDashBoardData()
        {
            try
            {
                // Runs only when the stored flag equals "1"; otherwise the method returns without
                // loading anything.
                if ("1".Equals(Settings.getSettings("isAlreadyLoggedIn")))
                {
                    var candidateId = Settings.getSettings("candidateId");

                    // Only the profile request is awaited; the calls after it are made without
                    // await.
                    var response = await ProfileService.Instance().GetProfileDetails();

                    JobOfferService.Instance().GetCandidateJobOffersForDashboard(candidateId);

                    DataService.Instance().LoadCountryDataFromServerAsync();

                    ChatService.Instance().GetAllDialogsMessagesAndSave();

                    TimeSheetService.Instance().GetMyShiftData();

                    // To get the Role data
                    DataService.Instance().GetCategoryRole();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so callers cannot tell the load failed.
                Logger.Log("Load dashboard data - UploadPhoto", ex, DraveRel.Utilities.AppLogLevel.error);
            }
        }

        /// <summary>
        /// Upload failures are logged and swallowed rather than passed to the caller.
        /// </summary>
        public async Task Upload(DocumentRequest doc)
        {
            try
            {
                await ProfileService.Instance().UploadPhoto(doc);
            }
            catch (Exception ex)
            {
                Logger.Log("Load dashboard data - T&C", ex, DraveRel.Utilities.AppLogLevel.error);
            }
        }

        public void ClearConsentDocsfromCache()
        {
            DataService.Instance().ClearMasterConsentDocsfromCache();
        }
        public string HandleRegisterFieldObjectValidationErrors(int errorCode)
        {
            return ProfileService.Instance().HandleRegisterFieldObjectValidationErrors(errorCode);

        }
        public Task<string> LoadConsentDocFromCache(string screen)
        {
            return DataService.Instance().LoadConsentDocFromCache(screen);
        }
        public int AppliedJobOrderId()
        {
            return ProfileService.Instance().AppliedJobOrderId;
        }
        public int AppliedGroupId()
        {
            return ProfileService.Instance().AppliedGroupId;
        }
        public void SaveUserConsent(List<UserConsents> userConsents)
        {
            ProfileService.Instance().SetUserConsents(userConsents);
        }
        /// <summary>
        /// Documents are looked up by the user type fixed when this object was constructed.
        /// </summary>
        public ConsentDocuments GetConsentDocuments(string docName)
        {
            return (DataService.Instance().GetConsentDocuments(userType, docName));
        }
        public async Task CandidateOnboarding()
        {
            // The phone number from the deep-link model is sent as text with the
            // candidate-onboarding OTP event.
            var data = ProfileService.Instance().ValidateDeepLinkModel.PhoneNumber.ToString();
            await ProfileService.Instance().RequestOTP(OTPEventType.candidateonboarding, data);
        }
    }
}
