/*
 * Holds the candidate's profile, registration, sign-in and verification state in one lazily
 * created shared instance, and passes the network work to a profile agent and a media agent.
 * Screens read and write the public fields and properties between calls. Register, the OTP methods
 * and the Apple sign-in methods then turn that state into requests and store what the server
 * returns. Registration reads the applied job ids and the profile fields gathered earlier. The OTP
 * steps share the NumDetails channels and otpTransactionReferenceId, so verification and resend
 * must follow a generate call.
 */
using Core.DependencyServices;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Converter;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.DependencyServiceInterfaces;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Models.Request;
using DraveRel.Models.Response;
using DraveRel.ServiceModels;
using DraveRel.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using SubmitScreenShotRequest = DraveRel.ServiceModels.SubmitScreenShotRequest;
using Document = DraveRel.Candidate.ServiceModels.Document;
using JobOffer = DraveRel.Candidate.Models.JobOffer;

namespace DraveRel.Candidate.Business
{
    public partial class ProfileService : IProfileService
    {
        /// <summary>
        /// The one shared instance that Instance() creates on first use and returns on every later
        /// call.
        /// </summary>
        static ProfileService profileService = null;
        IProfileServiceAgent profileServiceAgent;
        IMediaServiceAgent mediaServiceAgent;
        CacheServiceAgent cacheAgent;
        /// <summary>
        /// Public flags that callers set and read to track an upload in progress and whether a
        /// failed profile upload prompt still needs to be shown.
        /// </summary>
        public bool photoUploadInProgress;
        public bool IsComplianceUpdated = false;
        public bool shouldShowPromtForProfileUploadFail = false;
        public bool shouldShowPromtForProfileUploadFailDidShowMessageForError = false;

        EventFlow complianceFlow;
        /// <summary>
        /// Copied into profileDetails.FormattedAddress by Register, replacing any address already
        /// on the profile.
        /// </summary>
        FormattedAddress tempAddressForRegisteration = null;

        List<NotificationSettings> notificationAlertSettings;
        public bool shouldRequestOTP = false;
        public bool IsRolesUpdated = false;
        public NumberVerificationDetails otpgen;
        /// <summary>
        /// Set by RequestOTP and ValidatePasswordAndGenerateOTP so callers can tell which flow the
        /// current OTP belongs to.
        /// </summary>
        public OTPEventType EventType;
        public List<RoleCategory> ProfileCategory = new List<RoleCategory>();
        /// <summary>
        /// Backing field for SelectedRoleCount; it is public, so it can also be changed directly
        /// without the property.
        /// </summary>
        public int selectedRoleCount = 0;
        public static bool ButtonClickFlag = false;
        ValidateDeepLinkModel validateDeepLinkModel;
        List<CandidateTags> candidateComplianceList = new List<CandidateTags>();
        public List<UserConsents> UserConsents { get; set; }
        List<RoleExperience> registrationRoleDetails;
        List<FeedbackCodeList> FeedbackCodeLists = new List<FeedbackCodeList>();
        public List<UserProfile> userProfiles;
        public List<UserProfile> userProfilesMaster;
        List<UserImageData> userImageDatas = new List<UserImageData>();
        public List<IdProof> idCardMasterdetails;
        string enrollmentLeadSource = string.Empty;

        public List<WithdrawReason> WithdrawalReasonsList;
        public List<WithdrawReason> DeclineReasonsList;
        public List<WithdrawReason> CandidateShiftCancelReasonList;
        public List<WithdrawReason> CandidatePassReasonList;

        TimeSpan preCheckinTime;
        public List<NotificationDuration> NotificationTimeList;
        public List<StateLevelDocuments> StateLevelDocumentsList;

        LeavePlanDetails leavePlans;

        HolidayModel holidayDetails;
        List<MutipleSurveyQuestions> surveyQuestionsList;

        bool IsCandidateOutsideRegion = false;

        CandidateProfileDetails profileDetails;
        ChangePasswordModel changePassword;
        ResetPasswordWithDeepLink resetPasswordWithDeepLink;
        ForgetPasswordModel forgottPassword;
        bool isRegistrationFlow = false;
        public static bool SlideOutListRefresh = false;
        NumberVerificationDetails numDetails;
        bool isMobilenumberVisible = false;
        bool registrationFromLogin = false;
        bool isEnrollLeadSourceSetByUser = false;
        /// <summary>
        /// The applied job order, group and role ids. Zero means no job is selected, and a job
        /// order id of -1 makes Register look the job up among the saved top jobs by role id.
        /// </summary>
        private int appliedJobOrderId = 0;
        private int appliedGroupId = 0;
        private int appliedRoleId = 0;
        private List<PaySlipModel> paySlipsDetails;
        PaymentPreferenceDetails paymentPreferenceDetails;
        I9FormCandidateDetails i9FormCandidateDetails;
        I9MasterDetails i9MasterDetails;
        bool isI9FormSubmissionDone;

        public List<RoleExperience> RegistrationRoleDetails
        {
            get { return registrationRoleDetails; }
            set { registrationRoleDetails = value; }
        }
        public List<UserProfile> UserProfiles
        {
            get { return userProfiles; }
            set { userProfiles = value; }
        }
        public List<UserProfile> UserProfilesMaster
        {
            get { return userProfilesMaster; }
            set { userProfilesMaster = value; }
        }
        public List<IdProof> IDCardMasterdetails
        {
            get { return idCardMasterdetails; }
            set { idCardMasterdetails = value; }
        }
        public List<CandidateTags> CandidateComplianceList
        {
            get { return candidateComplianceList; }
            set { candidateComplianceList = value; }
        }
        public List<CandidateTagsV2> CandidateComplianceListV2 { get; set; }
        public LeavePlanDetails LeavePlans { get => leavePlans; set => leavePlans = value; }
        public EventFlow ComplianceFlow { get => complianceFlow; set => complianceFlow = value; }
        public ValidateDeepLinkModel ValidateDeepLinkModel
        {
            get { return validateDeepLinkModel; }
            set { validateDeepLinkModel = value; }
        }
        public int SelectedRoleCount
        {
            get { return selectedRoleCount; }
            set { selectedRoleCount = value; }
        }

        public bool IsMobilenumberVisible
        {
            get
            {
                return isMobilenumberVisible;
            }
            set
            {
                isMobilenumberVisible = value;
            }
        }

        public bool IsRegistrationFlow
        {
            get { return isRegistrationFlow; }
            set { isRegistrationFlow = value; }
        }

        public bool RegistrationFromLogin
        {
            get { return registrationFromLogin; }
            set { registrationFromLogin = value; }
        }

        /// <summary>
        /// Read-only here; nothing in this class sets the backing field.
        /// </summary>
        public bool IsEnrollLeadSourceSetByUser
        {
            get { return isEnrollLeadSourceSetByUser; }
        }

        // Received from generateOTP service;To be sent to verifyOTP service.
        public string otpTransactionReferenceId { get; set; }

        public CandidateProfileDetails ProfileDetails
        {
            get { return profileDetails; }
            set { profileDetails = value; }
        }

        public ChangePasswordModel ChangePassword
        {
            get { return changePassword; }
            set { changePassword = value; }
        }
        public ResetPasswordWithDeepLink ResetPasswordWithDeepLink
        {
            get { return resetPasswordWithDeepLink; }
            set { resetPasswordWithDeepLink = value; }
        }

        public ForgetPasswordModel ForgottPassword
        {
            get { return forgottPassword; }
            set { forgottPassword = value; }
        }

        /// <summary>
        /// This and the wrappers below read and write straight through to profileDetails, so they
        /// follow whatever object ProfileDetails currently holds and throw if it has been set to
        /// null.
        /// </summary>
        public List<LanguageProficiencyModel> CandidateLanguages
        {
            get { return profileDetails.Languages; }
            set { profileDetails.Languages = value; }
        }

        public List<LanguageModel> CandidateAddedLanguages
        {
            get { return profileDetails.AddedLanguages; }
            set { profileDetails.AddedLanguages = value; }
        }

        public List<KeyValuePair<int, int>> CandidateRoles
        {
            get { return profileDetails.Roles; }
            set { profileDetails.Roles = value; }
        }

        public List<RoleCategory> CandidateSelectedCategory
        {
            get { return profileDetails.roleCategory; }
            set { profileDetails.roleCategory = value; }
        }

        public bool IsIdCardPresent
        {
            get { return profileDetails.IsIdCardPresent; }
            set { profileDetails.IsIdCardPresent = value; }
        }
        public bool ISSSNAndDobApplicable
        {
            get { return profileDetails.ISSSNAndDobApplicable; }
            set { profileDetails.ISSSNAndDobApplicable = value; }
        }
        public string VerificationStatus
        {
            get { return profileDetails.VerificationStatus; }
            set { profileDetails.VerificationStatus = value; }
        }
        public bool CvPresent
        {
            get { return profileDetails.IsCVPresent; }
            set { profileDetails.IsCVPresent = value; }
        }

        public bool IsDiplomaPresent
        {
            get { return profileDetails.IsDiplomaPresent; }
            set { profileDetails.IsDiplomaPresent = value; }
        }

        public bool IsProfilePhotoPresent
        {
            get { return profileDetails.IsProfilePhotoPresent; }
            set { profileDetails.IsProfilePhotoPresent = value; }
        }

        public BankDetails CandidateBankDetails
        {
            get { return profileDetails.candidateBankDetails; }
            set { profileDetails.candidateBankDetails = value; }
        }

        public PaymentPreferenceDetails CandidateDirectDepositDetails
        {
            get { return profileDetails.candidateDirectDepositDetails; }
            set { profileDetails.candidateDirectDepositDetails = value; }
        }

        public NumberVerificationDetails NumDetails
        {
            get { return numDetails; }
            set { numDetails = value; }
        }

        public int AppliedJobOrderId
        {
            get { return appliedJobOrderId; }
            set { appliedJobOrderId = value; }
        }

        public int AppliedGroupId
        {
            get { return appliedGroupId; }
            set { appliedGroupId = value; }
        }

        public int AppliedRoleId
        {
            get { return appliedRoleId; }
            set { appliedRoleId = value; }
        }
        public List<PaySlipModel> PaySlipsDetails
        {
            get { return paySlipsDetails; }
            set { paySlipsDetails = value; }
        }
        public List<SettingsEmpPaperWorkModel> EmpPaperWorkList { get; set; }
        public PaymentPreferenceDetails PaymentPreferenceDetails
        {
            get { return paymentPreferenceDetails; }
            set { paymentPreferenceDetails = value; }
        }

        public I9FormCandidateDetails I9FormCandidateDetails
        {
            get
            {
                return i9FormCandidateDetails;
            }
            set
            {
                i9FormCandidateDetails = value;
            }
        }

        public I9MasterDetails I9MasterDetails
        {
            get
            {
                return i9MasterDetails;
            }
            set
            {
                i9MasterDetails = value;
            }
        }

        public bool IsI9FormSubmissionDone
        {
            get
            {
                return isI9FormSubmissionDone;
            }
            set
            {
                isI9FormSubmissionDone = value;
            }
        }
		
		public I9VerificationFormDetails I9VerificationFormDetails { get; set; }

        public bool HasChangesInSectionOneEdit { get; set; }
        public RewardsModel RewardsDetails { get; set; }
        public RewardsMasterDetails RewardsMasterDetails { get; set; }
        public SupportModel SupportModel { get; set; }

        public List<InterviewQuestionnaire> InterviewQuestionnaireList { get; set; }

        public SubmitInterviewModel SubmitInterviewData { get; set; }
        /// <summary>
        /// Stores the ids that Register later sends as the job reference for the new profile.
        /// </summary>
        public void SaveSelectedJobDetails(int jobOrderId, int groupId, int roleId)
        {
            AppliedJobOrderId = jobOrderId;
            AppliedGroupId = groupId;
            AppliedRoleId = roleId;
        }
        /// <summary>
        /// Resets all three ids to zero, the "no job selected" state.
        /// </summary>
        public void ClearSelectedJobDetails()
        {
            SaveSelectedJobDetails(0, 0, 0);
        }
        /// <summary>
        /// Private so the class is only reached through Instance(). Creates the agents and empty
        /// models so the wrapper properties and list fields are usable before any data is loaded.
        /// </summary>
        private ProfileService()
        {
            profileServiceAgent = new ProfileServiceAgent();
            mediaServiceAgent = new MediaServiceAgent();
            profileDetails = new CandidateProfileDetails();
            cacheAgent = new CacheServiceAgent();
            changePassword = new ChangePasswordModel();
            numDetails = new NumberVerificationDetails();
            // Goes through the CandidateBankDetails property, which writes into profileDetails, so
            // it must stay after profileDetails is created.
            CandidateBankDetails = new BankDetails();
            forgottPassword = new ForgetPasswordModel();
            validateDeepLinkModel = new ValidateDeepLinkModel();
            resetPasswordWithDeepLink = new ResetPasswordWithDeepLink();
            ProfileCategory = new List<RoleCategory>();
            candidateComplianceList = new List<CandidateTags>();
            WithdrawalReasonsList = new List<WithdrawReason>();
            DeclineReasonsList = new List<WithdrawReason>();
            CandidateShiftCancelReasonList = new List<WithdrawReason>();
            CandidatePassReasonList = new List<WithdrawReason>();
            NotificationTimeList = new List<NotificationDuration>();
            StateLevelDocumentsList = new List<StateLevelDocuments>();
            InterviewQuestionnaireList = new List<InterviewQuestionnaire>();
            SubmitInterviewData = new SubmitInterviewModel();
        }

        /// <summary>
        /// Lazy singleton: the first call builds the service and every later call returns that same
        /// object, so all screens share its state.
        /// </summary>
        public static ProfileService Instance()
        {
            if (profileService == null)
            {
                profileService = new ProfileService();
            }

            return profileService;
        }

        /// <summary>
        /// Finds the first role category that contains the role, then that role's experience level.
        /// For example, role 7 with ExperienceLevelId 3 returns 3, while an unknown role or a null
        /// ProfileDetails returns the default of 1.
        /// </summary>
        public int GetExperienceForRole(int roleId)
        {
            if (ProfileDetails != null)
            {
                var roles = ProfileDetails.roleCategory.Find(x => x.roleDetails.Any(y => y.RoleID == roleId));
                if (roles != null)
                {
                    return roles.roleDetails.Find(x => x.RoleID == roleId).ExperienceLevelId;
                }
            }
            return 1;
        }

        /// <summary>
        /// Hands back the agent's task directly without awaiting it, so any failure surfaces to the
        /// caller's await.
        /// </summary>
        public Task<ValidateDriverLicenseResponse> ValidateDriversLicenseAsync(string driversLicenseNumber, string stateOfIssuance)
        {
            return profileServiceAgent.ValidateDriversLicenseAsync(driversLicenseNumber, stateOfIssuance);
        }

        /// <summary>
        /// Asks the server whether the email belongs to an existing user and returns that answer,
        /// adjusting local state from the reply's country code on the way.
        /// </summary>
        public async Task<bool> ValidateEmailId(string email)
        {
            var response = await profileServiceAgent.ValidateEmail(email);
            // A known account in a country other than the one stored in settings clears the
            // applied job ids, since they were chosen for the other country.
            if (!string.IsNullOrWhiteSpace(response.ISOCountryCode) && response.ISOCountryCode != DraveRel.Helpers.Settings.getSettings("selectedCountryCode"))
            {
                ClearSelectedJobDetails();
            }
            // For an existing user, the app's server domain is switched to the user's country
            // before the result is returned.
            if (response.IsUserPresent && response.ISOCountryCode != null)
                DataService.Instance().SetServerDomainForCountry(response.ISOCountryCode);

            return response.IsUserPresent;
        }

        /// <summary>
        /// Fills in the registration fields on profileDetails, registers through the agent, stores
        /// the returned values and caches the profile. It then resets the registration flags and
        /// returns the message mapped from the server's error code.
        /// </summary>
        public async Task<string> Register()
        {
            // With a job order id of -1, the concrete job ids are resolved from the saved top jobs
            // by AppliedRoleId before they are copied into the reference below.
            if (AppliedJobOrderId == -1)
                SetTopJobDetails();

            CurrencyInfo currencyInfo = DataService.Instance().GetCurrencyInfo();

            profileDetails.FormattedAddress = tempAddressForRegisteration;
            profileDetails.VerificationStatus = UserVerificationStatus.Registered.ToString();
            profileDetails.ReferenceDetails = new JobReference();
            profileDetails.ReferenceDetails.JobReferenceId = AppliedJobOrderId;
            profileDetails.ReferenceDetails.GroupId = AppliedGroupId;

            profileDetails.ReferenceDetails.LeadDetails = new ClientDetails();
            profileDetails.ReferenceDetails.LeadDetails.ChannelName = DraveRel.Helpers.Settings.getSettings("SocialAccountUsername");

            profileDetails.UserConsents = GetUserConsents();
            profileDetails.leadSource = GetEnrollmentSourceSaveText();
            profileDetails.referralCandidateId = GetReferralIdFromCache();

            // The currency code comes from DataService's current currency info. The profile is
            // sent with all the reference, consent, lead source and referral fields set above.
            var response = await profileServiceAgent.Register(profileDetails, currencyInfo.code);

            // Adds a map pin for the new user before the server values are copied onto the
            // profile.
            UpdateNewUserDetails(profileDetails);

            profileDetails.MasterContractUrl = response.contractUrl;
            profileDetails.ProfileCompletePercentage = Convert.ToString(response.profileCompletionPercentage);
            profileDetails.CandidateUserType = CandidateUserType.New.ToString();
            profileDetails.IsOutsideRegion = response.isOutsideRegion;
            // The profile, now carrying the server's contract URL, completion percentage and
            // region flag, is saved to "Profile.json" before any objects are cleared.
            await cacheAgent.SaveDataToCache<CandidateProfileDetails>("Profile.json", ProfileDetails, true);
            // Clearing the business objects and disabling chat is wrapped so that a failure there
            // is only logged and registration still returns its result.
            try
            {
                ClearBusinesObjects();
                ChatService.DisableChatService();
            }
            catch (Exception ex)
            {
                Logger.Log("Clear date on Register", ex);
            }
            SlideOutListRefresh = true;
            IsRegistrationFlow = false;
            IsMobilenumberVisible = false;
            // The flags are reset after a successful call. If the agent call above throws, they
            // keep their registration values.
            return HandleRegisterFieldObjectValidationErrors(response.errorCode);
        }

        /// <summary>
        /// Runs the platform Apple sign-in, sends the account to the server and stores the returned
        /// token. It then announces the result through MessagingCenter as "SocialSuccess", or as
        /// "SocialFailure" via LogAppleSignInFailure.
        /// </summary>
        public async Task InitializeAppleSignInSession()
        {
            (AppleAccount appleUser, bool signInSuccess) = await DependencyService.Get<IAppleSignInService>().SignInAsync();

            // The steps below run only when the returned flag is false.
            if (signInSuccess)
                return;

            // A null account is treated as a cancelled sign-in and reported with the cancellation
            // text.
            if (appleUser == null)
            {
                LogAppleSignInFailure(Localize.GetString("res_cand_signin_login_apple_cancelled"));
                return;
            }

            var appleResponse = await profileServiceAgent.AppleSignInPreFlightData(appleUser);

            // The server status is compared as the string "200"; anything else is logged with the
            // server's message and ends the flow.
            if (!appleResponse.Status.Equals(200.ToString()))
            {
                LogAppleSignInFailure(appleResponse.StatusMessage);
                return;
            }

            DraveRel.Helpers.Settings.applySettings("SocialAccountUsername", "Apple");
            // The token is kept in secure storage under an "Apple" account for App.AppName.
            // IsAppleSignInAuthorized checks this same service to decide whether an Apple sign-in
            // exists.
            await SecureStorageAccountStore.SaveAsync(new AuthAccount("Apple")
            {
                Properties = { { "access_token", appleResponse.Token } }
            }, App.AppName);
            // On Android the access token is saved. On other platforms the Apple user id is saved
            // under "AppleUserIdKey", which IsAppleSignInAuthorized reads back to query the
            // credential state.
            if (Device.RuntimePlatform == Device.Android)
            {
                DependencyService.Get<ISaveAccount>().SetValueForKeyAndAccountAsync(appleResponse.Token, "Apple", "access_token");
            }
            else
            {
                DependencyService.Get<ISaveAccount>().SetValueForKeyAndAccountAsync(appleResponse.AppleUserId, "Apple", "AppleUserIdKey");
            }
            App.IsAuthenticationInProgress = false;
            MessagingCenter.Send(SocialDataConverter.AppleUserToCandidateProfile(appleResponse), "SocialSuccess");
            App.UserIsUsingAppleSignin = true;
        }

        /// <summary>
        /// Logs the failure as an error and sends "SocialFailure" so listeners can end their
        /// sign-in UI.
        /// </summary>
        private void LogAppleSignInFailure(string message)
        {
            Logger.Log("ProfileService :- SaveAppleSignInData", message, AppLogLevel.Error);
            MessagingCenter.Send("SocialFailure", "SocialFailure");
        }

        /// <summary>
        /// With no stored account for App.AppName, the user is marked as not using Apple sign-in
        /// and true is returned. Otherwise the result is true only if a credential-state service
        /// exists, a user id is stored and that id is reported as Authorized. Every other case
        /// returns false.
        /// </summary>
        public async Task<bool> IsAppleSignInAuthorized()
        {
            var appleSignIn = await SecureStorageAccountStore.FindAccountsForServiceAsync(App.AppName);
            if (!appleSignIn.Any())
            {
                App.UserIsUsingAppleSignin = false;
                return true;
            }

            var appleSignInService = DependencyService.Get<IAppleSignInCredState>();
            if (appleSignInService != null)
            {
                var userId = await DependencyService.Get<ISaveAccount>().GetValueFromAccountAndKeyAsync("Apple", "AppleUserIdKey");
                if (!string.IsNullOrEmpty(userId))
                {
                    var credState = await appleSignInService.GetCredentialStateAsync(userId);
                    App.UserIsUsingAppleSignin = true;
                    return credState == AppleSignInCredentialState.Authorized;
                }
            }
            return false;
        }

        /// <summary>
        /// Sends the shared profile's phone code and number without extension, so ProfileDetails
        /// must already hold them.
        /// </summary>
        public async Task SendWelcomeMessage()
        {
            var welcomeMessageModel = new WelcomeMessageModel()
            {
                PhoneExtension = Instance().ProfileDetails.phoneCode,
                PhoneNumber = Instance().ProfileDetails.phoneNumberWithoutExtension
            };

            await profileServiceAgent.SendWelcomeMessage(welcomeMessageModel);
        }

        /// <summary>
        /// Appends a map pin for the newly registered user to UserProfiles, creating the list if
        /// needed. Any exception, such as a null FormattedAddress, is logged under CommunityMap and
        /// the pin is skipped.
        /// </summary>
        public void UpdateNewUserDetails(CandidateProfileDetails candidateProfileDetails)
        {
            try
            {
                UserProfile newUser = new UserProfile()
                {
                    UserName = candidateProfileDetails.FirstName,
                    Latitude = candidateProfileDetails.FormattedAddress.Latitude.ToString(),
                    Longitude = candidateProfileDetails.FormattedAddress.Longitude.ToString(),
                    IsRegisteredNow = true,
                };

                // One role uses that role's name. More than one uses the localized multi-role
                // label. With no roles the pin has no role text.
                if (RegistrationRoleDetails != null && RegistrationRoleDetails.Count > 0)
                {
                    newUser.Role = RegistrationRoleDetails.Count > 1 ?
                        Localize.GetString("res_cand_comm_map_multiroled") :
                        RegistrationRoleDetails.First().Name;
                }

                if (UserProfiles == null)
                {
                    UserProfiles = new List<UserProfile>();
                }

                UserProfiles.Add(newUser);
            }
            catch (Exception ex)
            {
                Logger.Log("UpdateNewUserDetails to bring to map pins", ex, AppLogLevel.Error, ErrorInducedIn.CommunityMap);
            }
        }

        /// <summary>
        /// Registers the current profile's email for its country code, so both must be set on
        /// profileDetails first.
        /// </summary>
        public async Task RegisterMultiCountryUser()
        {
            var email = profileDetails.Email;
            var countryCode = profileDetails.countryCode;

            await profileServiceAgent.RegisterMultiCountryUser(email, countryCode);
        }

        public async Task CandidateLogin(string email, string password)
        {


            await profileServiceAgent.CandidateLogin(email, password);
            //Added slide out refresh after login
            SlideOutListRefresh = true;
        }

        /// <summary>
        /// Picks the first saved top job whose role matches AppliedRoleId and stores its ids. A
        /// null or empty list clears the selection to zeros. If jobs exist but none match, the
        /// current ids stay as they are.
        /// </summary>
        private void SetTopJobDetails()
        {
            List<JobOffer> topJobs = JobOfferService.Instance().GetSavedTopJobs();
            if (topJobs != null && topJobs.Count > 0)
            {
                foreach (JobOffer job in topJobs)
                {
                    if (job.RoleId.Equals(AppliedRoleId))
                    {
                        SaveSelectedJobDetails(job.JobOrderId, job.GroupId, job.RoleId);

                        return;
                    }
                }
            }
            else
            {
                ClearSelectedJobDetails();
            }
        }

        /// <summary>
        /// Records the event type and builds a request with one SMS channel for the given number,
        /// then generates the OTP through the shared instance.
        /// </summary>
        public async Task RequestOTP(OTPEventType eventType, string phoneNumber, bool shortCodeAllow = false)
        {
            EventType = eventType;

            Channels channel = new Channels();
            channel.ChannelType = (int)ChannelType.SMS;
            channel.ChannelId = phoneNumber;
            otpgen = new NumberVerificationDetails();
            otpgen.EventType = (int)eventType;
            otpgen.AllowSmsShortCode = shortCodeAllow;
            otpgen.Channels = new List<Channels>();
            otpgen.Channels.Add(channel);
            await Instance().GenerateOTP(otpgen);
        }

        /// <summary>
        /// Copies the channels and event type into NumDetails so ResendOTP can rebuild the same
        /// request later. The empty string passed as the previous reference marks this as a fresh
        /// generation.
        /// </summary>
        public async Task GenerateOTP(NumberVerificationDetails otpreq)
        {
            NumDetails.Channels = otpreq.Channels;
            NumDetails.EventType = otpreq.EventType;

            NumberVerificationRequest request = new NumberVerificationRequest();
            request.EventType = otpreq.EventType;
            request.Channels = otpreq.Channels;
            request.AllowSmsShortCode = otpreq.AllowSmsShortCode;
            // The returned reference id replaces the stored one, and VerifyOTP sends it.
            otpTransactionReferenceId = await profileServiceAgent.GenerateOTP(request, "");
        }

        /// <summary>
        /// Server-side check of the old password combined with OTP generation for the change. It
        /// updates EventType and otpTransactionReferenceId but not NumDetails, so a later ResendOTP
        /// still uses the channels from the last GenerateOTP call.
        /// </summary>
        public async Task ValidatePasswordAndGenerateOTP(OTPEventType eventType, string phoneNumber, string oldPassword, string newPassword)
        {
            EventType = eventType;


            Channels channel = new Channels();
            channel.ChannelType = (int)ChannelType.SMS;
            channel.ChannelId = phoneNumber;

            ChangePasswordGenerateOTPModel model = new ChangePasswordGenerateOTPModel();
            model.EventType = (int)eventType;
            model.Channel = channel;
            // Convert.ToInt32 gives 0 for a missing (null) setting and throws FormatException for
            // text that is not a number.
            model.CandidateId = Convert.ToInt32(DraveRel.Helpers.Settings.getSettings("candidateId"));
            model.OldPassword = oldPassword;
            model.NewPassword = newPassword;

            otpTransactionReferenceId = await profileServiceAgent.ValidatePasswordAndGenerateOTP(model);
        }

        /// <summary>
        /// Resends using the channels and event type saved by GenerateOTP and passes the current
        /// reference id. The new id the server returns replaces the stored one and is also
        /// returned, so only the newest code's reference is kept for VerifyOTP.
        /// </summary>
        public async Task<string> ResendOTP()
        {
            NumberVerificationRequest request = new NumberVerificationRequest();
            request.EventType = NumDetails.EventType;
            request.Channels = NumDetails.Channels;

            string resendOTPTransactionReferenceId = otpTransactionReferenceId;
            string transactionReferenceId = await profileServiceAgent.GenerateOTP(request, resendOTPTransactionReferenceId);
            otpTransactionReferenceId = transactionReferenceId;
            return transactionReferenceId;
        }

        /// <summary>
        /// Checks the entered code against the stored reference id, so it must follow a generate,
        /// resend or password-validation call. The request carries a fixed event type of 1.
        /// </summary>
        public async Task<bool> VerifyOTP(int otp)
        {
            VerifyOTPRequest request = new VerifyOTPRequest();
            request.channel = new Channel();
            request.channel.ChannelType = (int)ChannelType.SMS;
            request.channel.Otp = otp;
            request.eventType = 1;
            request.otpTransactionReferenceId = otpTransactionReferenceId;

            return await profileServiceAgent.VerifyOTP(request);
        }

        public async Task UploadPhoto(DocumentRequest doc)
        {
            await mediaServiceAgent.UploadDocument(doc);
        }

        /// <summary>
        /// Builds a screenshot report from the device model, make, OS version, app version, screen
        /// name and local time, always tagged with a ".jpeg" extension. The name and email are
        /// added only when a profile is present.
        /// </summary>
        public async Task<bool> UploadScreenshot(byte[] screenshotStream, string screenName, bool popUpAccepted)
        {
            SubmitScreenShotRequest request = new SubmitScreenShotRequest();
            request.filecontent = screenshotStream;
            request.deviceModel = DependencyService.Get<IDeviceModelInfo>().GetDeviceModel();
            request.deviceMake = DeviceInfo.Manufacturer;
            request.operatingSystem = DeviceInfo.VersionString;
            request.extension = ".jpeg";
            request.appVersion = Api.AppVersion;
            request.screenName = screenName;
            request.timestamp = DateTime.Now;
            request.isAccepted = popUpAccepted;
            if (Instance().ProfileDetails != null)
            {
                request.candidateName = Instance().ProfileDetails.FirstName;
                request.emailId = Instance().ProfileDetails.Email;
            }
            return await mediaServiceAgent.UploadScreenshot(request);
        }

        /// <summary>
        /// ID, diploma and CV uploads all go through the same media upload call and return the
        /// documents the agent reports back.
        /// </summary>
        public async Task<List<Document>> UploadID(DocumentRequest doc)
        {
            return await mediaServiceAgent.UploadDocument(doc);
        }


        public async Task<List<Document>> UploadDiploma(DocumentRequest doc)
        {
            return await mediaServiceAgent.UploadDocument(doc);
        }

        /// <summary>
        /// Same as the other diploma upload, but the token lets the caller cancel the upload.
        /// </summary>
        public async Task<List<Document>> UploadDiploma(DocumentRequest doc, CancellationToken token)
        {
            return await mediaServiceAgent.UploadDocument(doc, token);
        }

        public async Task<List<Document>> UploadCV(DocumentRequest doc)
        {
            return await mediaServiceAgent.UploadDocument(doc);
        }

        public async Task<String> UploadI9VerificationFormDocument(DocumentRequest doc)
        {
            return await mediaServiceAgent.UploadI9VerificationFormDocument(doc);
        }

        public async Task<List<Document>> UploadVideo(DocumentRequest doc)
        {
            return await mediaServiceAgent.UploadVideo(doc);
        }

        public async Task SendPasswordResetEmailAsync(string email)
        {
            await profileServiceAgent.SendPasswordResetEmailAsync(email);
        }

        /// <summary>
        /// Every deletion goes through the media agent's diploma delete call, whatever kind of
        /// document is passed.
        /// </summary>
        public async Task DeleteDocument(DeleteDocument deleteDoc)
        {
            await mediaServiceAgent.DeleteDiploma(deleteDoc);
        }
    }
}
