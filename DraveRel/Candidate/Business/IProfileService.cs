/*
 * Declares the candidate profile and account surface: login, registration, password reset and OTP
 * flows; address lookup and formatting; profile, bank, availability, language and role updates;
 * document uploads and deletions; compliance tags; federal and I9 forms; leave plans, holidays,
 * payslips, rewards, referrals and logout, plus many cache-clearing members. Server-facing
 * operations return Tasks, often with a bool outcome or a response model, while cached or
 * in-memory data comes back synchronously. The ProfileDetails and I9VerificationFormDetails
 * properties expose state that callers can read and replace directly. The Xamarin.Forms import is
 * needed because GetProfileImage returns an ImageSource.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Models;
using DraveRel.Models.Request;
using DraveRel.Models.Response;
using DraveRel.ServiceModels;
using DraveRel.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using SuggestionList = DraveRel.Candidate.Models.SuggestionList;

namespace DraveRel.Candidate.Business
{
    public interface IProfileService
    {
        /// <summary>
        /// Returns a bare Task, so the signature carries no success flag for the login.
        /// </summary>
        Task CandidateLogin(string email, string password);
        Task ChangeForgotPassword();
        bool CheckIfCandidateApplied();
        bool CheckifSamePostcode(string postcode);
        bool CheckifSameStreet(string street);
        /// <summary>
        /// The cache to clear is chosen by a file name string.
        /// </summary>
        void ClearCacheData(string fileName);
        void ClearCachedDataFromConfiguration();
        void ClearCachedDataFromHelper();
        void ClearCachedDataFromKeyChain();
        void ClearChatDataBase();
        void ClearEnrollmentSourceSelection();
        void ClearI9CacheDetails();
        void ClearLeavePlans();
        void ClearUserProfiles();
        /// <summary>
        /// A role is addressed by three ids together: category, role and experience.
        /// </summary>
        void DeleteCandidateRole(int catId, int RoleId, int experienceId);
        void ForgotPasswordDetails(ForgetPasswordModel forgetpswdDetails);
        /// <summary>
        /// Formatting is synchronous and driven by the format string the caller passes in.
        /// </summary>
        string FormatDisplayAddress(FormattedAddress formattedAddress, string addressFormat);
        Task GenerateOTP(NumberVerificationDetails otpreq);
        /// <summary>
        /// Latitude and longitude arrive combined in a single string.
        /// </summary>
        Task<FormattedAddress> GetAddress(string latLong);
        List<FormattedAddress> GetAddressDetails();
        HolidayModel GetAllHolidays();
        SubmitInterviewModel GetAllSubmittedQuestions();
        Task GetAllSubmittedQuestionsFromCache();
        /// <summary>
        /// This partly qualified name resolves through the enclosing DraveRel namespace to
        /// DraveRel.Candidate.Models, so it cannot bind to a same-named type elsewhere.
        /// </summary>
        Task<Candidate.Models.BankDetails> GetBankDetails();
        Task<Candidate.Models.Availability> GetCandidateAvailability();
        /// <summary>
        /// Both the force flag and the flow string are required here, unlike the defaulted flags on
        /// other members.
        /// </summary>
        Task<List<CandidateTags>> GetCandidateCompliances(bool forceUpdate, string flow);
        Task<List<CandidateTags>> GetCandidateCompliancesCache();
        bool GetCandidateVerificationStatus();
        /// <summary>
        /// The parameter is fully qualified so it binds to the Xamarin.Essentials Location type
        /// regardless of the other imports.
        /// </summary>
        Task GetCommunityUsersOfAllLocation(Xamarin.Essentials.Location location);
        Task<FederalFormData> GetFederalForm(string formName, string formCurrentYear);
        Task<List<FeedbackCodeList>> GetFeedbackCodes();
        List<Candidate.ServiceModels.FeedbackCodeList> GetFeedbackCodesFromBusiness();
        List<RoleCategory> ProfileCandidateCategoryRole(List<AddCategoryRoleModel> RoleList);
        Task<FormattedAddress> GetGoogelPlacesNearbySearchLocation(string searchLoaction, string country);
        /// <summary>
        /// Takes the offline flag and a start and end DateTime in one call, and reports a bool.
        /// </summary>
        Task<bool> GoOffline(bool isOffline, DateTime fromTime, DateTime toDate);
        Task<List<Candidate.ServiceModels.IdProof>> GetIDCardDetailsFromMaster();
        Candidate.ServiceModels.IdProof GetIDCardFromMasterbySubtype(string subtype);
        bool GetIdCardSubtypeDocuments(string Subtype);
        Task GetInterviewQuestionnaire();
        List<InterviewQuestionnaire> GetInterviewQuestionnaireList();
        Task<FormattedAddress> GetLocation(string address, string key);
        Task GetMasterDataCache();
        /// <summary>
        /// The flag defaults to false, so forcing a server refresh must be asked for explicitly.
        /// </summary>
        Task GetMasterDataFromServer(bool forceUpdateFromServer = false);
        Task<List<NotificationSettings>> GetNotificationAlertSettings();
        TimeSpan GetPreCheckinTimespan();
        Task<bool> GetProfileDetails();
        /// <summary>
        /// Returning a Xamarin.Forms ImageSource ties callers of this member to Xamarin.Forms.
        /// </summary>
        ImageSource GetProfileImage();
        List<UserImageData> GetProfileImageDatas();
        int GetReferralIdFromCache();
        Task<RewardsModel> GetRewardsDetails();
        Task<SASUrlModel> GetSASDocumentUrls(DocumentUrlList documentList);
        FormattedAddress GetSavedFormattedAddress();
        string GetSelectedEnrollmentLeadSource();
        Task<SuggestionList> GetSuggestionList(string SearchString);
        Task<UKAddressAPIAddressModel> GetSuggestionListForUK(string postCode);
        Task<SuggestionList> GetSuggestionListFromLatLong(string SearchLatLong);
        FormattedAddress GetTempAddressForRegisteration();
        /// <summary>
        /// Maps a numeric error code to a message string synchronously.
        /// </summary>
        string HandleRegisterFieldObjectValidationErrors(int errorCode);
        Task<bool> IsOutofBoxAddress(string zipCode);
        /// <summary>
        /// The holiday range is given as DateTimeOffset values, which carry their UTC offsets.
        /// </summary>
        Task LoadHolidays(DateTimeOffset startDate, DateTimeOffset endDate);
        List<ComplianceModel> LoadOnBoardingComplianceFromBusiness();
        Task<List<ComplianceModel>> LoadOnBoardingComplianceFromServer();
        /// <summary>
        /// There is no default here, so every caller must choose the soft or full logout variant.
        /// </summary>
        Task LogOut(bool isSoftLogout);
        void ProfileCandidateCategoryRoleClr(bool roleListChange);
        /// <summary>
        /// The role list is optional and defaults to null.
        /// </summary>
        List<CandidateRoles> ProfileSelectedCandidateCategoryRole(List<AddCategoryRoleModel> RoleList = null);
        Task RemoveCandidateAccount();
        void RemoveDiploma(profileDocuments localUrl);
        Task<string> ResendOTP();
        void ResetLatLong();
        Task ResetPasswordWithLink();
        void SaveAddressAndLocation(FormattedAddress address);
        Task SaveCandidateAvailability(Candidate.Models.Availability availability);
        void SaveDiploma(profileDocuments localUrl);
        Task<bool> SaveInterviewScheduledDate(DateTime dateTime);
        Task SaveNotificationAlertSettings(string settingValue);
        void SaveTempAddressForRegisteration(FormattedAddress address);
        void SaveTempI9FormHomeAddress(FormattedAddress address);
        Task<bool> SendComplianceDetails(ComplianceProcessModel cProcessModel);
        void SetAddressDetails(FormattedAddress address);
        Task SetSection2Initiated();
        /// <summary>
        /// The second argument records whether the user chose the source, as opposed to it being
        /// set some other way.
        /// </summary>
        void SetSelectedEnrollmentLeadSource(string enrollLeadSource, bool isSetByUser);
        void SetUserConsents(List<UserConsents> userConsents);
        Task SendPasswordResetEmailAsync(string email);
        Task SendWelcomeMessage();
        Task<bool> SubmitFederalForm(FederalFormRequest federalFormRequest);
        Task SubmitInterview(string tagId, string stepId);
        Task<bool> UpdateBankDetails();
        Task<bool> UpdateCandidateAddress(FormattedAddress editAddress, string distance);
        void UpdateCandidateCompliance(ComplianceModel compliance);
        void UpdateCandidateUpdateStatus(bool status);
        Task<ComplainceUpdatedDetails> UpdateComplianceTagStatus(ComplianceTagStatus tagStatus, string candidateId, string eSignature = "");
        /// <summary>
        /// One call carries a question's serial number, id and text together with a list of
        /// preferred answers.
        /// </summary>
        Task UpdateInterViewDataInCache(string slNo, string questionId, string question, List<string> prefferedAnswers);
        Task<bool> UpdateLanguageDetails(List<LanguageProficiencyModel> updatedLanguagesList);
        /// <summary>
        /// The leave plan is sent as a list of DateTimeOffset values.
        /// </summary>
        Task<bool> UpdateLeavePlan(List<DateTimeOffset> dateTimes);
        Task UpdateNotificationStatus(string status);
        Task<bool> UpdatePaperCheck(PaperCheckDetails paperCheckDetails);
        Task<bool> UpdatePersonalDetails(Channel channel);
        void UpdatePersonalDetailsObject(CandidatePersonalDetails obj);
        Task<bool> UpdateRoleExperienceDetails(List<RoleCollection> experience);
        void UpdateRolesList(List<AddCategoryRoleModel> experience);
        Task<bool> UpdateSupportPageStatus(int sectionId, SupportStatus supportStatus);
        void UpdateVideoUploadedFlag();
        Task<List<Candidate.ServiceModels.Document>> UploadDiploma(DocumentRequest doc);
        Task<List<Candidate.ServiceModels.Document>> UploadID(DocumentRequest doc);
        Task UploadPhoto(DocumentRequest doc);
        Task<List<Candidate.ServiceModels.Document>> UploadVideo(DocumentRequest doc);
        Task<ValidateDeepLinkModel> ValidateDeepLink(string email, string token);
        Task<bool> ValidateEmailId(string email);
        Task<string> ValidateForgotPasswordDetails(string email, string dob);
        Task<bool> ValidateReferralDeepLink(string email, string token);
        string TryGetToken();
        Task<string> Register();
        Task<bool> VerifyOTP(int otp);
        string GetEnrollmentSourceSaveText();
        int GetExperienceForRole(int roleId);
        Task<bool> UpdateI9VerificationInCache(I9VerificationFormDetails i9VerificationFormDetails);
        Task RegisterMultiCountryUser();
        /// <summary>
        /// Both flags default to false, so a bare call neither forces a refresh nor asks for
        /// documents.
        /// </summary>
        Task<I9VerificationFormDetails> GetI9VerificationDetails(bool forceUpdate = false, bool isDocumentRequired = false);
        Task<string> UploadI9VerificationFormDocument(DocumentRequest doc);
        Task<I9MasterDetails> GetI9MasterDetails(bool forceUpdate = false);
        /// <summary>
        /// The return type is spelled out in full so it binds to the DraveRel.Models.Response type.
        /// </summary>
        Task<DraveRel.Models.Response.I9EFormResponse> GetI9SubmissionDetailsAsync();
        /// <summary>
        /// The property shares its name with its type, which C# allows; inside implementations the
        /// identifier resolves to the property or the type depending on context.
        /// </summary>
        I9VerificationFormDetails I9VerificationFormDetails { get; set; }
        Task DeleteI9VerificationFormDocument(string documentId);
        Task<FormVerifySectionOneResponseBusinessModel> SubmitI9VerificationForm(I9VerificationFormDetails i9VerificationFormDetails);
        Task ChangePasswordWithLink();
        Task ChangeOldPassword();
        Task DeleteDocument(DeleteDocument deleteDoc);

        /// <summary>
        /// Has both a getter and a setter, so any holder of the interface can replace the whole
        /// profile object.
        /// </summary>
        CandidateProfileDetails ProfileDetails { get; set; }

        Task GenerateMasterContract();
        Task DownloadUserProfileDetails();
        Task DownloadMasterUserProfileDetails();
        void ClearBusinesObjects();
        /// <summary>
        /// Returns a GenericResponseBusinessModel rather than a bool, so callers inspect the
        /// response model for the outcome.
        /// </summary>
        Task<GenericResponseBusinessModel> SubmitI9Section2(I9VerificationSection2RequestBusinessModel section2Details);
        Task<bool> ForgetPasswordGoToDeepLink(string email,string pageid);
        void UpdateCandidateTagsofDocumentsinBusiness(WorkFlowStepType docType,CandidateComplianceStatus status);
        Task TrackRegistration(RegistrationTrackPageEvents pageid);
        Task<LeavePlanDetails> GetLeavePlan();
        Task<byte[]> GetLocationImage(string lat, string longitude);
        bool AreAllOnboardingDocumentsSubmitted();
        /// <summary>
        /// Paging uses a page number and page size, and force update defaults to false.
        /// </summary>
        Task<List<PaySlipModel>> GetPaySlipDetails(int pageNumber,int pageSize ,bool forceupdate=false);
        Task<ValidateDeepLinkModel> ValidateDeepLinkForgetPassword(string email, string token, string pageId);

        /// <summary>
        /// The driver's license number and state of issuance are passed as two strings, and the
        /// response type is fully qualified.
        /// </summary>
        Task<DraveRel.Models.Response.ValidateDriverLicenseResponse> ValidateDriversLicenseAsync(string driversLicenseNumber, string stateOfIssuance);
        Task<DraveRel.Models.Response.DriverLicenseCriteriaResponse> GetCheckrDriversLicenseValidationCriteriaAsync();

        /// <summary>
        /// Takes a CandidateVerificationRequest and returns only a bool.
        /// </summary>
        Task<bool> SubmitMvrAsync(CandidateVerificationRequest requestInfo);
    }
}
