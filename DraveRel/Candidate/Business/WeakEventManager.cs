/*
 * Declares only interfaces, no implementations: a business-layer contract for shifts and
 * timesheets, and the data-layer agent contracts for the dashboard, cache, chat, reference data,
 * job offers, media, orders, profile and timesheets. Many ITimeSheetService members share a name
 * with an ITimeSheetServiceAgent member but take more arguments, such as a timesheet id, a device
 * location or a confirm date, or take a different model type. Its synchronous members hand back or
 * set values without a Task. Several come in set/get or save/return/clear pairs, so one page's
 * call has to come before another page reads the value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;

namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// Business-layer contract for shifts and timesheets. It sits over ITimeSheetServiceAgent, and
    /// several members keep local state between pages.
    /// </summary>
    public interface ITimeSheetService
    {
        /// <summary>
        /// Synchronous and returns the same list type as GetMyShiftData, so callers get shift
        /// details without awaiting anything.
        /// </summary>
        List<DraveRel.Models.MyShiftDetails> ReturnShiftDetails();
        /// <summary>
        /// Returns void while the check-in below is async, so this only updates data held locally
        /// and does not wait on a server call.
        /// </summary>
        void UpdateLogicalCheckInAndCheckout(int timesheetID, ShiftSubmitForApproval shiftSubmitForApproval);
        /// <summary>
        /// Unlike the agent method of the same name, this one also takes the timesheet id and the
        /// device location to send with the check-in or check-out.
        /// </summary>
        Task<bool> CheckInCheckOutTimeSheet(MyShiftsCheckInCheckOut checkInCheckOutData, string checkInorOut, int timesheetID, Xamarin.Essentials.Location location);
        #region Timsheet Page Methods Starts
        /// <summary>
        /// The agent's SubmitForApproval takes only the ShiftSubmitForApproval, so the location
        /// argument exists only at this layer. The result is a SubmitFeedbackResponse rather than a
        /// bool.
        /// </summary>
        Task<DraveRel.Candidate.ServiceModels.SubmitFeedbackResponse> SubmitForApproval(ShiftSubmitForApproval shiftSubmit, Xamarin.Essentials.Location location);
        /// <summary>
        /// Returns a bare Task, so nothing is handed back to the caller; the shift list is read
        /// through the synchronous GetMyShiftData.
        /// </summary>
        Task GetMyShiftDataCache();
        /// <summary>
        /// Both flags default to false, so a plain call with a date does a full reload with no date
        /// filter.
        /// </summary>
        Task ReloadShiftsData(DateTime datetime, bool isForupdate = false, bool needDateFilter = false);
        /// <summary>
        /// Overload for an explicit date range, from startDate to endDate.
        /// </summary>
        Task ReloadShiftsData(DateTime startDate, DateTime endDate);
        /// <summary>
        /// Synchronous, so whatever it returns is available without awaiting; it returns the same
        /// list type as ReturnShiftDetails.
        /// </summary>
        List<DraveRel.Models.MyShiftDetails> GetMyShiftData();
        #endregion

        #region ShiftPage Methods start
        /// <summary>
        /// Same parameter and bool result as the agent's SubmitEmailContent.
        /// </summary>
        Task<bool> SubmitEmailContent(DraveRel.Candidate.Models.EmailDetails emaildetails);
        /// <summary>
        /// Takes the ClientRatingDetails model, while the agent's SubmitFeedback takes a
        /// ClientRatingDetailsRequest from the service models.
        /// </summary>
        Task<bool> SubmitFeedback(DraveRel.Candidate.Models.ClientRatingDetails clientRatingDetails);
        /// <summary>
        /// The bool action gives only two choices for each date passed.
        /// </summary>
        Task SaveCalenderDetails(DateTime date, bool action);
        void ClearShiftsObject();
        /// <summary>
        /// Paired with ReturnSelectdCardData: whatever card is stored here is what that call
        /// returns, so this has to run before the page that reads it.
        /// </summary>
        void SaveSelectdCardData(DraveRel.Candidate.Models.Shifts shiftData);
        /// <summary>
        /// Returns the Shifts object last given to SaveSelectdCardData.
        /// </summary>
        DraveRel.Candidate.Models.Shifts ReturnSelectdCardData();
        /// <summary>
        /// Timesheet ids are gathered into a list that ReturnShiftIdForPastNoShows reads back, so
        /// repeated calls add entries until ClearShiftIdForPastNoShows runs.
        /// </summary>
        void SaveShiftIdForPastNoShows(int timesheetId);
        /// <summary>
        /// Reads back the ids gathered by SaveShiftIdForPastNoShows, in the list type those calls
        /// fill.
        /// </summary>
        List<int> ReturnShiftIdForPastNoShows();
        /// <summary>
        /// Ends the gathering started by SaveShiftIdForPastNoShows, so later saves start a new set.
        /// </summary>
        void ClearShiftIdForPastNoShows();
        /// <summary>
        /// Confirms by assignment id. The agent's ConfirmShift takes only the id, so confirmDate
        /// stays at this layer.
        /// </summary>
        Task<bool> ConfirmShift(int assignmentId, DateTime confirmDate);
        /// <summary>
        /// Takes a full request object rather than an assignment id, and also carries confirmDate,
        /// which the agent version does not take.
        /// </summary>
        Task<bool> ShiftConfirm(DraveRel.ServiceModels.ShiftConfirmRequest shiftConfirm, DateTime confirmDate);
        /// <summary>
        /// Synchronous with no result, so it does not wait on a server call, unlike the awaitable
        /// ConfirmShift and ShiftConfirm.
        /// </summary>
        void UpdateConfirm(int upcomingAssignmentId);
        /// <summary>
        /// Synchronous bool check that callers can use without awaiting.
        /// </summary>
        bool IsAnyShiftActionPending();
        /// <summary>
        /// Takes a list of StaffShiftDetails, while the agent's PlanShifts takes a
        /// PlanShiftOpenOrderRequest together with the staff request id.
        /// </summary>
        Task PlanShifts(List<StaffShiftDetails> shiftDates, int staffRequestID);
        /// <summary>
        /// Paired with ShouldNotReloadShiftPage, a flag set by one page and read by another.
        /// </summary>
        void SetShouldNotReloadShiftPage(bool shouldNotReload);
        /// <summary>
        /// Returns the flag given to SetShouldNotReloadShiftPage.
        /// </summary>
        bool ShouldNotReloadShiftPage();
        /// <summary>
        /// Holds the current break list in memory and GetActiveBreakList returns it.
        /// </summary>
        void SetActiveBreakList(List<ShiftBreakDetails> brkList);
        /// <summary>
        /// Returns the list given to SetActiveBreakList, with no server call, since the method is
        /// synchronous.
        /// </summary>
        List<ShiftBreakDetails> GetActiveBreakList();
        /// <summary>
        /// Looks up one item by timesheet id and returns the same MyShiftDetails type held in the
        /// lists from ReturnShiftDetails and GetMyShiftData.
        /// </summary>
        DraveRel.Models.MyShiftDetails GetYouJobTrackerItem(int timeSheetId);
        /// <summary>
        /// Returns Task&lt;bool&gt;, while the agent's SaveBreakDetails with the same parameters
        /// returns a bare Task, so the bool is produced at this layer.
        /// </summary>
        Task<bool> SaveBreakDetails(SaveBreakRequestModel breakRequestModel, int timeSheetID);
        /// <summary>
        /// Paired with ResetReloadMyshiftStatus, which clears the flag after it has been read.
        /// </summary>
        bool GetReloadMyshiftStatus();
        /// <summary>
        /// Clears the flag read by GetReloadMyshiftStatus, so a later read does not see the same
        /// request again.
        /// </summary>
        void ResetReloadMyshiftStatus();
        int GetActiveStepIndex();
        /// <summary>
        /// Maps a timesheet id to a job order id; a job order id is what GetAssigmentDetails takes.
        /// </summary>
        int GetJobOderIdForTimeSheet(int timeSheetId);
        /// <summary>
        /// Takes only a timesheet id, while the agent's DeleteShift takes a ReleaseShiftRequest
        /// object.
        /// </summary>
        Task<bool> DeleteShift(int timesheetid);
        #endregion
        /// <summary>
        /// Same parameter and result type as the agent's GetAssigmentDetails.
        /// </summary>
        Task<DraveRel.Models.AssigmentDetails> GetAssigmentDetails(int jobOrderId);
        /// <summary>
        /// Takes the same TimesheetGeostampSurveyRequest as the agent's
        /// SubmitTimesheetGeostampSurveyAsync, under a different name.
        /// </summary>
        Task SubmitMismatchSurveyAsync(DraveRel.Models.Request.TimesheetGeostampSurveyRequest request);
    }

}

namespace DraveRel.Candidate.Data
{
    /// <summary>
    /// Data-layer agents called by the business services.
    /// </summary>
    public interface IActiveCandidateDashboardServiceAgent
    {
        /// <summary>
        /// Takes no arguments and returns the campaign events response.
        /// </summary>
        Task<DraveRel.Candidate.ServiceModels.CampaignEventsResponses> GetCampaignDetails();
        /// <summary>
        /// Identifies the event by a string id and returns no result.
        /// </summary>
        Task RegisterForEvent(string eventId);
    }

    /// <summary>
    /// Contract for a generic keyed cache on disk, with optional encryption.
    /// </summary>
    public interface ICacheServiceAgent
    {
        /// <summary>
        /// The encryption flag chosen on save has to match the decryption flag passed on read for
        /// the same file.
        /// </summary>
        Task SaveDataToCache<T>(string key, T obj, bool saveToVauld);
        /// <summary>
        /// Reading takes a filename where saving takes a key, and IfFileExists also takes a
        /// filename.
        /// </summary>
        Task<T> ReadDataFromCache<T>(string filename, bool decryptionRequired);
        /// <summary>
        /// Synchronous existence check, usable before the async ReadDataFromCache.
        /// </summary>
        bool IfFileExists(string filename);
    }

    /// <summary>
    /// Contract for chat: fetching, sending and marking messages, and storing blobs locally.
    /// </summary>
    public interface IChatServiceAgent
    {
        /// <summary>
        /// Messages are fetched per dialog, starting after the message id passed.
        /// </summary>
        Task<List<Models.ChatMessageModel>> GetAllMessages(int dialogId, int sinceMesgId);
        Task<DraveRel.ServiceModels.ChatSendMessageResponse> SendMessage(Models.ChatMessageModel messageDataToSend);
        /// <summary>
        /// Marks several message ids as read within one dialog per call.
        /// </summary>
        Task MarkAsRead(List<int> mesgIdList, int dialogId);
        /// <summary>
        /// Returns the dialogs together with a map from dialog id to that dialog's messages.
        /// </summary>
        Task<Tuple<List<Models.ChatDialogModel>, Dictionary<int, List<Models.ChatMessageModel>>>> GetAllChatDialogsAndMessages();
        /// <summary>
        /// Synchronous and void; the blob is keyed by the message guid and the dialog id.
        /// </summary>
        void InsertBlobToLocalStorage(byte[] blob, string mesgGuid, int dialogId);
        /// <summary>
        /// Each tuple pairs a dialog id with the message id to fetch after, the same pairing
        /// GetAllMessages takes as separate arguments.
        /// </summary>
        Task<Tuple<List<Models.ChatDialogModel>, Dictionary<int, List<Models.ChatMessageModel>>>> GetChatMessagesForDialogs(List<Tuple<int, int>> dialogsWithSinceMessageIds);
        /// <summary>
        /// Returns a bool for whether the connection id was accepted for mapping.
        /// </summary>
        Task<bool> SendConnectionIdForMapping(string connectionId);
    }

    /// <summary>
    /// Contract for reference data such as countries, roles, languages and compliances.
    /// </summary>
    public interface IDataServiceAgent
    {
        Task<ServiceModels.CountryResponse> GetCountryCodes();

        /// <summary>
        /// Same result type as GetCountriesAndDomainsFromCache, which differs by reading from
        /// cache.
        /// </summary>
        Task<List<Models.CountryItem>> GetCountryNamesAndDomains();

        Task<List<Models.CountryItem>> GetCountriesAndDomainsFromCache();

        Task<List<Models.AddCategoryRoleModel>> GetRoleDetails();
        /// <summary>
        /// Returns the languages paired with the proficiency levels in a single call.
        /// </summary>
        Task<Tuple<List<Models.LanguageModel>, List<ServiceModels.ProficiencyModel>>> GetAllAvailableLanguages();
        Task<List<Models.ComplianceModel>> GetAllCompliances();
        /// <summary>
        /// Returns the document bytes as well as storing them; screen is passed with the url.
        /// </summary>
        Task<byte[]> SaveConsentDocsToCache(string docUrl, string screen);
        /// <summary>
        /// Returns raw bytes for the url, with no cache step in its name or signature.
        /// </summary>
        Task<byte[]> GetStreamDataFromUrl(string docUrl);
        Task<DraveRel.ServiceModels.EnrollmentSourceResponse> GetEnrollmentLeadSourcesMasterDataFromServer();

    }

    /// <summary>
    /// Contract for job offers: listing, booking, applying, refusing, contracts and compliances.
    /// </summary>
    public interface IJobOfferServiceAgent
    {
        /// <summary>
        /// Paging starts at 1, with 20 offers per page by default.
        /// </summary>
        Task<Models.CandidateJobOfferModel> GetCandidateJobOffers(string CandidateId, OfferType offerType, int pageNumber = 1, int pageSize = 20);
        Task<bool> CandidateBookGigJobOffer(string OfferId, DraveRel.ServiceModels.CandidateJobOfferBookRequest JobOfferBookRequest);
        /// <summary>
        /// Takes only the offer id, so nothing in the call chooses between reserve and release.
        /// </summary>
        Task<bool> CandidateReserveOrReleaseJobOffer(string OfferId);
        Task<bool> CandidatePassJobOffer(DraveRel.Candidate.Models.WithdrawReason passReason, string OfferId);
        Task<bool> CandidateViewedJobOffers(DraveRel.ServiceModels.CandidateViewedOffersRequest viewedOffers);
        /// <summary>
        /// Unlike JobOfferRefuse, which takes the same model type, this returns AppliedOfferDetails
        /// rather than a bool.
        /// </summary>
        Task<Models.AppliedOfferDetails> ApplyJobOffers(Models.JobOfferApplyandRefuseDetails jobOffer);
        /// <summary>
        /// reasoncode is optional and defaults to null.
        /// </summary>
        Task<bool> JobOfferRefuse(Models.JobOfferApplyandRefuseDetails jobOffer, string reasoncode = null);
        /// <summary>
        /// Saves the older JobOffer list; SaveToDiskJobOffersNew takes CandidateJobOffer instead.
        /// </summary>
        Task SaveToDiskJobOffers(List<DraveRel.Candidate.Models.JobOffer> offers);
        Task SaveToDiskJobOffersNew(List<DraveRel.Candidate.Models.CandidateJobOffer> offers);
        Task<string> GetJobContract(int staffRequestId, int jobOrderId);
        /// <summary>
        /// The signature is passed as raw bytes together with the contract url and order ids.
        /// </summary>
        Task SignJobContract(int orderid, int staffRequest, string contractUrl, byte[] sign);
        /// <summary>
        /// Signs the master contract with only the url and signature bytes, with no order or staff
        /// request id.
        /// </summary>
        Task SignMasterContract(string contractUrl, byte[] signature);
        /// <summary>
        /// Confirms by job order and staff request, the same pair GetJobContract takes.
        /// </summary>
        Task<bool> ConfirmJobContract(int joborderId, int staffRequest);
        Task WithdrawAppliedJobOffer(Models.WithdrawJobOffer withdrawOffer);
        Task<bool> SubmitIssueForHelp(DraveRel.Models.HelpRequestModel helpRequestModel);
        /// <summary>
        /// Applies one user consent attribute to all the staff request ids passed.
        /// </summary>
        Task StoreWageCompliance(List<int> staffRequestIds, DraveRel.Models.UserAttributes userConsentAttribute);
        Task<List<DraveRel.Candidate.Models.ComplianceModel>> GetPendingJobCompliances(string CandidateId);
        Task SendAnalytics(global::Core.SharedModel.AnalyticsModel analytics);
    }

    /// <summary>
    /// Contract for uploading and deleting media and documents.
    /// </summary>
    public interface IMediaServiceAgent
    {
        Task<List<ServiceModels.Document>> UploadVideo(Models.DocumentRequest doc);
        Task<List<DraveRel.Candidate.ServiceModels.Document>> UploadDocument(DraveRel.Candidate.Models.DocumentRequest doc);
        /// <summary>
        /// Overload that takes a token so an upload in progress can be cancelled.
        /// </summary>
        Task<List<DraveRel.Candidate.ServiceModels.Document>> UploadDocument(DraveRel.Candidate.Models.DocumentRequest doc, System.Threading.CancellationToken token);
        /// <summary>
        /// Returns a string rather than a document list, unlike the other uploads.
        /// </summary>
        Task<string> UploadI9VerificationFormDocument(DraveRel.Candidate.Models.DocumentRequest doc);
        Task DeleteDiploma(DraveRel.Candidate.Models.DeleteDocument doc);
        Task DeleteI9VerificationFormDocument(ServiceModels.FormI9DocumentDeleteRequest formI9DocumentDeleteRequest);
        Task<bool> UploadScreenshot(DraveRel.ServiceModels.SubmitScreenShotRequest candidateScreenshot);
    }

    /// <summary>
    /// Contract for force-matching candidates and reading order details.
    /// </summary>
    public interface IOrderServiceAgent
    {
        Task<bool> ForceMatchCandidate(ServiceModels.ForceMatchRequest details);
        /// <summary>
        /// An order is found by offer id, role id and group id together.
        /// </summary>
        Task<Models.JobOffer> GetOrderDetails(int OfferID, int roleId, int groupId);
    }

    /// <summary>
    /// Contract for profile, sign-in, password, address, I-9, compliance and settings calls.
    /// </summary>
    public interface IProfileServiceAgent
    {
        Task<DraveRel.ServiceModels.PreFlightResponse> AppleSignInPreFlightData(DraveRel.Models.AppleAccount appleAccount);
        /// <summary>
        /// Returns a bare Task, so a login result is not handed back through this call.
        /// </summary>
        Task CandidateLogin(string email, string password);
        Task<bool> ChangeForgotPassword(Models.ForgetPasswordModel forgetpswdDetails);
        Task<bool> ChangeOldPassword(DraveRel.Candidate.Models.ChangePasswordModel pswdDetails);
        Task ChangeOldPasswordWithLink(DraveRel.Candidate.Models.ValidateDeepLinkModel pswdDetails);
        /// <summary>
        /// Returns an int status code rather than a bool.
        /// </summary>
        Task<int> ChangePasswordFromLink(string email, string changedPassword, string oldPassword, DateTime dateOfBirth);
        #region Candidate API Header init
        /// <summary>
        /// Synchronous; resets the REST client headers without a server call.
        /// </summary>
        void ClearAndSetRestClientHeaders();
        #endregion
        #region ClearCacheMethods
        /// <summary>
        /// isRegFlow is false unless the caller passes true.
        /// </summary>
        void ClearCachedFiles(bool isRegFlow = false);
        Task<ServiceModels.RoleResponse> DeleteRole(string candidateId, string roleId);
        Task<bool> ForgetPasswordGoToDeepLink(string emailId, string pageId);
        Task GenerateMasterContract(string firstName, string lastName, string emailID, Models.FormattedAddress address);
        /// <summary>
        /// The referenceId is passed alongside the request, and the result comes back as a string.
        /// </summary>
        Task<string> GenerateOTP(ServiceModels.NumberVerificationRequest otpgen, string referenceId);
        Task<DraveRel.Candidate.Models.FormattedAddress> GetAddress(string latLong);
        Task<DraveRel.ServiceModels.I9CandidateMappedStatusBO> GetEvvatraI9StatusAsync();
        /// <summary>
        /// The range is given as DateTimeOffset values, so each end carries its offset.
        /// </summary>
        Task<DraveRel.Models.HolidayModel> GetAllHolidays(DateTimeOffset startDate, DateTimeOffset endDate);
        Task<DraveRel.Candidate.ServiceModels.SurveyQuestionsResponse> GetAppSurveyQuestions();
        Task<Models.BankDetails> GetBankAccountDetails();
        Task<DraveRel.Candidate.ServiceModels.AvailabilityResponse> GetCandidateAvailability(int candidateId);
        Task<List<DraveRel.Models.CandidateTags>> GetCandidateCompliances(string candidateId);
        Task<List<DraveRel.Models.CandidateTagsV2>> GetCandidateCompliancesV2(string candidateId);
        Task<DraveRel.Models.Response.DriverLicenseCriteriaResponse> GetCheckrDriversLicenseValidationCriteriaAsync();
        /// <summary>
        /// Returns a response object, while GetCommunityUsersOfLocation returns a plain list of
        /// profiles for the same location.
        /// </summary>
        Task<DraveRel.ServiceModels.UserProfilesResponse> GetCommunityUsersofAllLocation(Xamarin.Essentials.Location location);
        Task<List<DraveRel.ServiceModels.UserProfile>> GetCommunityUsersOfLocation(Xamarin.Essentials.Location location);
        Task<List<DraveRel.Candidate.ServiceModels.CurrencyDetails>> GetCurrencyDetails();
        Task<Models.PaymentPreferenceDetails> GetDirectDepositDetails();
        Task<DraveRel.ServiceModels.SettingsEmpPaperworkResponse> GetEmpPaperworkSettings();
        Task<ExperienceResponse> GetExperienceDetails(string candidateId);
        Task<DraveRel.Candidate.ServiceModels.FederalFormData> GetFederalForm(string formName, string formCurrentYear);
        /// <summary>
        /// workUntilDate is passed as a string, so its format is whatever the server expects.
        /// </summary>
        Task<DraveRel.Models.Response.GenericI9Response<DraveRel.Models.I9ListADocDataModel>> GetI9ListADocDataAsync(string docCode, string workUntilDate);
        Task<DraveRel.Models.Response.GenericI9Response<IList<DraveRel.Models.I9DocumentTitleData>>> GetI9ListADocTitlesAsync(DraveRel.Enums.CitizenshipEnum citizenship, string workUntilDate);
        Task<DraveRel.Models.Response.GenericI9Response<DraveRel.Models.I9ListBDocDataModel>> GetI9ListBDocDataAsync(string docCode);
        /// <summary>
        /// By default every List B title is shown and the candidate is not treated as under 18.
        /// </summary>
        Task<DraveRel.Models.Response.GenericI9Response<IList<DraveRel.Models.I9DocumentTitleData>>> GetI9ListBDocTitlesAsync(bool showAllListB = true, bool isUnder18 = false);
        Task<DraveRel.Models.Response.GenericI9Response<DraveRel.Models.I9ListCDocDataModel>> GetI9ListCDocDataAsync(string docCode);
        Task<DraveRel.Models.Response.GenericI9Response<IList<DraveRel.Models.I9DocumentTitleData>>> GetI9ListCDocTitlesAsync(DraveRel.Enums.CitizenshipEnum citizenship, bool isUnder18 = false);
        Task<DraveRel.Models.I9MasterDetails> GetI9MasterDetails();
        Task<DraveRel.Models.Response.I9EFormResponse> GetI9SubmissionDetailsAsync();
        /// <summary>
        /// isDocumentRequired is false unless the caller passes true.
        /// </summary>
        Task<DraveRel.ServiceModels.I9VerificationRequest> GetI9VerificationDetails(bool isDocumentRequired = false);
        Task<DraveRel.ServiceModels.InterviewQuestionsResponse> GetInterviewQuestionnaire();
        Task<LeavePlanDetails> GetLeavePlan();
        Task<DraveRel.Candidate.Models.FormattedAddress> GetLocation(string address);
        /// <summary>
        /// Overload that also takes a key along with the address.
        /// </summary>
        Task<DraveRel.Candidate.Models.FormattedAddress> GetLocation(string address, string key);
        Task<byte[]> GetLocationImage(string lat, string longitude);
        Task<DraveRel.Candidate.ServiceModels.MasterResponse> GetMasterData();
        /// <summary>
        /// Paging is passed explicitly, with no defaults, unlike GetCandidateJobOffers.
        /// </summary>
        Task<DraveRel.ServiceModels.PaySlipsResponse> GetPaySlipDetails(int pageNumber, int pageSize);
        Task<DraveRel.Candidate.Models.FormattedAddress> GetPlaceAndLocation(string address, string country);
        Task<DraveRel.Candidate.Models.CandidateProfileDetails> GetProfileDetails(string candidateId);
        Task<DraveRel.ServiceModels.RewardsResponse> GetRewardsDetails();
        Task<List<Models.CandidateRoles>> GetRoles();
        Task<Models.SASUrlModel> GetSASDocumentUrls(Models.DocumentUrlList docList);
        Task<List<Models.NotificationSettings>> GetSettingAlert();
        Task<Models.SuggestionList> GetSuggestionList(string SearchString);
        /// <summary>
        /// Looks up by postcode and returns a UK address model rather than a SuggestionList.
        /// </summary>
        Task<Models.UKAddressAPIAddressModel> GetSuggestionListForUK(string postCode);
        Task<Models.SuggestionList> GetSuggestionListFromLatitudeLongitude(string latLong);
        Task<Models.SuggestionList> GetSuggestionListQuery(string SearchString);
        Task<List<Models.WelcomeScreenData>> GetWelcomeContent(string langaugeId, string countryCode);
        Task<bool> IsOutofBoxAddress(string zipCode);
        Task<byte[]> LoadUserProfileImageData(string imageUrl);
        Task LogOut();
        Task PostAppSurveyResponses(int selectedScale, int surveyType, string questionId);
        Task<DraveRel.Candidate.ServiceModels.RegistrationResponse> Register(Models.CandidateProfileDetails details, string currencyCode);
        Task RegisterMultiCountryUser(string email, string countryCode);
        Task RemoveCandidateAccount(string candidateId);
        Task ResetPasswordWithLink(DraveRel.Candidate.Models.ResetPasswordWithDeepLink resetpswdDetails);
        /// <summary>
        /// Returns an int rather than a bool, like ChangePasswordFromLink.
        /// </summary>
        Task<int> SaveCandidateAvailability(ServiceModels.AvailabilityRequest availability);
        Task SaveCandidateGeoLocAllowedPreference(string settingValue);
        Task SaveCandidateSettings(string settingValue);
        Task<bool> ScheduleInterview(DraveRel.ServiceModels.InterviewScheduleRequest interviewDate);
        Task<bool> SendComplianceDetails(DraveRel.Models.ComplianceProcessModel cProcessModel);
        Task<global::Core.Base.BaseResponse> SendPasswordResetEmailAsync(string email);
        Task SendWelcomeMessage(DraveRel.Models.WelcomeMessageModel welcomeMessageModel);
        Task SetSection2Initiated();
        Task<global::Core.Base.BaseResponse> SubmitFederalForm(DraveRel.Candidate.ServiceModels.FederalFormRequest federalFormRequest);
        Task<DraveRel.Models.Response.GenericResponseBusinessModel> SubmitI9Section2Data(DraveRel.Models.Request.I9VerificationSection2RequestBusinessModel section2Details);
        Task<DraveRel.Models.FormVerifySectionOneResponseBusinessModel> SubmitI9VerificationForm(DraveRel.ServiceModels.I9VerificationRequest i9VerificationRequest);
        Task<bool> SubmitInterview(DraveRel.Models.SubmitInterviewModel submitInterview);
        Task<bool> SubmitMvrAsync(DraveRel.Models.Request.CandidateVerificationRequest requestInfo);
        Task TrackRegistration(DraveRel.ServiceModels.RegistrationTrackRequest userRegistrationTrack);
        /// <summary>
        /// Synchronous and returns a string, so the token is read without awaiting.
        /// </summary>
        string TryGetToken();
        Task<bool> UpdateBankAccountDetails(Models.BankDetails obj);
        /// <summary>
        /// distance is passed as a string with the address.
        /// </summary>
        Task<bool> UpdateCandidateAddress(Models.FormattedAddress editAddress, string distance);
        Task<DraveRel.Candidate.ServiceModels.ComplainceTagStatusResponse> UpdateComplianceTagStatus(DraveRel.Models.ComplianceTagStatus tagStatus, string candidateId);
        Task<bool> UpdateDirectDepositDetails(Models.PaymentPreferenceDetails obj);
        Task<bool> UpdateExperienceDetails(CandidateRoleExperience experience, string currencyCode);
        Task<bool> UpdateLanguageDetails(List<Models.LanguageProficiencyModel> updatedLanguages);
        Task<bool> UpdateLeavePlan(DraveRel.Candidate.ServiceModels.LeavePlanRequest dateTimes);
        Task UpdateNotificationStatus(string status);
        Task<bool> UpdatePaperCheck(Models.PaperCheckDetails paperCheckDetails);
        Task<bool> UpdatePersonalDetails(CandidatePersonalDetails personalDetails);
        /// <summary>
        /// Returns a list of ints rather than a bool, unlike the other update calls.
        /// </summary>
        Task<List<int>> UpdateRolesDetails(List<Models.ExpRoles> expRoleDetails, string currencyCode);
        Task<bool> UpdateSupportPageStatus(DraveRel.ServiceModels.SupportRequest supportRequest);
        Task<Models.ValidateDeepLinkModel> ValidateDeepLink(string email, string token);
        Task<Models.ValidateDeepLinkModel> ValidateDeepLinkForgetPassword(string emailId, string hashToken,string pageId);
        Task<DraveRel.Models.Response.ValidateDriverLicenseResponse> ValidateDriversLicenseAsync(string driversLicenseNumber, string stateOfIssuance);
        Task<DraveRel.Candidate.ServiceModels.CheckEmailExistResponse> ValidateEmail(string mailId);
        Task<string> ValidateForgotPasswordDetails(string email, string dob);
        Task<string> ValidatePasswordAndGenerateOTP(Models.ChangePasswordGenerateOTPModel pswrdModel);
        Task<bool> ValidateReferralDeepLink(string emailId, string hashToken);
        /// <summary>
        /// Checks the code in the request; returns a bool for whether it matched.
        /// </summary>
        Task<bool> VerifyOTP(VerifyOTPRequest otpRequest);
        #endregion
    }

    /// <summary>
    /// Raw server calls behind ITimeSheetService.
    /// </summary>
    public interface ITimeSheetServiceAgent
    {
        /// <summary>
        /// The date filter is off by default, as in ReloadShiftsData.
        /// </summary>
        Task<DraveRel.Candidate.ServiceModels.MyShiftsResponse> GetTimeSheetData(DateTimeOffset fromdate, DateTimeOffset todate, bool needDateFilter = false);
        /// <summary>
        /// Takes only the check-in data and a check-in or check-out string; the timesheet id and
        /// location in the business method are not parameters here.
        /// </summary>
        Task<bool> CheckInCheckOutTimeSheet(DraveRel.MyShiftsCheckInCheckOut checkInCheckOutData, string checkInorOut);
        Task<bool> SubmitEmailContent(DraveRel.Candidate.Models.EmailDetails emaildetails);
        /// <summary>
        /// Takes only the approval object; the location the business method takes is not a
        /// parameter here.
        /// </summary>
        Task<DraveRel.Candidate.ServiceModels.SubmitFeedbackResponse> SubmitForApproval(DraveRel.ShiftSubmitForApproval obj);
        Task<bool> SubmitFeedback(DraveRel.Candidate.ServiceModels.ClientRatingDetailsRequest obj);
        /// <summary>
        /// Takes only the assignment id; the confirm date stays in the business layer.
        /// </summary>
        Task<bool> ConfirmShift(int assignmentId);
        Task<bool> ShiftConfirm(DraveRel.ServiceModels.ShiftConfirmRequest shiftConfirm);
        Task PlanShifts(DraveRel.Models.PlanShiftOpenOrderRequest planShiftRequest, int StaffRequestId);
        /// <summary>
        /// Location for a check-in or check-out is sent through this separate call, not through
        /// CheckInCheckOutTimeSheet.
        /// </summary>
        Task UpdateTimesheetLocationDetails(DraveRel.SaveLocationForCheckInCheckOut saveLocationdata);
        /// <summary>
        /// Returns a bare Task, so success is not reported as a bool here.
        /// </summary>
        Task SaveBreakDetails(SaveBreakRequestModel breakRequestModel, int timeSheetID);
        /// <summary>
        /// Takes a ReleaseShiftRequest rather than a timesheet id.
        /// </summary>
        Task<bool> DeleteShift(DraveRel.ServiceModels.ReleaseShiftRequest obj);
        Task<DraveRel.Models.AssigmentDetails> GetAssigmentDetails(int jobOrderId);
        Task SubmitTimesheetGeostampSurveyAsync(DraveRel.Models.Request.TimesheetGeostampSurveyRequest request);
    }
}
