/*
 * Holds the app's endpoint addresses as static strings shared across the whole process. Most
 * fields stay null until SetDomain builds them by joining path pieces onto Api.ProfileDomainUrl,
 * or onto Api.ClientLoggingDomainUrl for logging. SetDomain must therefore run before any of them
 * is read, and again whenever those base addresses change. Segments in braces, such as
 * {candidateId}, stay as placeholders for UriFactory to fill by position when it builds a request
 * URI. A smaller set of fields gets fixed values at type initialization: notification operation
 * names and third-party sign-in and maps addresses.
 */
namespace DraveRel.Core
{
    public class Profile
    {
        /// <summary>
        /// SetDomain gives ApiDomain and ProfileDomain bare relative fragments, not full addresses.
        /// </summary>
        public static string ApiDomain;
        public static string ProfileDomain;
        /// <summary>
        /// AppLogs and ClientLogger are the only fields built from the logging base address rather
        /// than from servername.
        /// </summary>
        public static string AppLogs;
        /// <summary>
        /// Clients and Client are separate prefixes, one plural and one singular, and each serves
        /// as the base for other fields.
        /// </summary>
        public static string Clients;
        public static string Client;
        public static string Planners;
        public static string MastersClient;
        public static string MasterClient;
        public static string RegistrationNo;
        public static string MastersDetails;
        public static string WelcomeMessage;
        public static string ClientRegistration;
        public static string ClientLogin;
        public static string SwitchClient;
        public static string ClientMinimumWagesForRole;
        /// <summary>
        /// This address sits in the client group but takes a {plannerId} placeholder, not
        /// {clientId}.
        /// </summary>
        public static string ClienteDashBoardSummary;
        public static string ClientDocumentUpload;
        /// <summary>
        /// VenuDetails carries two placeholders, {clientId} then {plannerId}, so the parameter list
        /// given to UriFactory must put the client id first.
        /// </summary>
        public static string VenuDetails;
        public static string AddAdhocVenue;
        public static string GetRoleTemplates;
        public static string SaveRoleTemplates;
        /// <summary>
        /// SaveClientSettings and GetClientSettings both end in the same Settings path. The save
        /// address starts at Planners and takes only {plannerId}, while the get address takes
        /// {clientId} then {plannerId}.
        /// </summary>
        public static string SaveClientSettings;
        public static string GetClientSettings;
        public static string ClientChangePassword;
        public static string GetSavedCompanyDetails;
        public static string ClientForgotPassword;
        public static string ClientPasswordReset;
        public static string CampaignDetails;
        public static string EventRegistration;
        public static string GetThreadTime;
        public static string ModifyLocationDetails;
        public static string ValidClient;
        public static string CompanyDescriptionDetails;
        public static string UiPrevileges;
        public static string SaveVerticals;
        public static string GetPlannersForOBO;
        public static string ClientCompliances;
        public static string GetClientTags;
        public static string ClientDetails;
        public static string UpgradeSubscription;
        public static string EditPlannerDetails;
        public static string AcceptTerms;
        public static string BlackList;

        /// <summary>
        /// CandidatesV2 and AuthenticateV2 add a V2 segment in front of the same names, and only
        /// some candidate and authentication addresses build on them.
        /// </summary>
        public static string Candidates;
        public static string CandidatesV2;
        public static string Authenticate;
        public static string AuthenticateV2;
        public static string Masters;
        public static string ClientLogger;

        /// <summary>
        /// ProfileDetails is itself a template, Candidates plus {candidateId}/ProfileDetails/, and
        /// it is the base for many of the candidate profile addresses that follow.
        /// </summary>
        public static string ProfileDetails;
        public static string Plans;
        public static string Countries;
        public static string CurrencyDetails;
        public static string Roles;
        public static string CandidateWelcomeContentData;
        public static string CandidateSignUpData;
        /// <summary>
        /// CandidateAvailability and GetCandidateAvailability hold identical strings. So do several
        /// other read and update pairs, such as the experience, bank detail, language, settings and
        /// profile video pairs.
        /// </summary>
        public static string CandidateAvailability;
        public static string GetCandidateAvailability;
        public static string DeleteRoles;
        public static string ExperienceDetails;
        public static string LanguageDetails;
        public static string AllAvailableLanguages;
        public static string UpdateRolesDetails;
        public static string UpdateExperienceDetails;
        public static string UpdatePersonalDetails;
        public static string EmailCheckUser;
        public static string CandidateLogin;
        public static string BankDetatils;
        public static string ModifyBankDetatils;
        public static string DirectDepositDetatils;
        public static string ModifyDirectDepositDetails;
        public static string UpdateLanguages;
        public static string SaveCandidateSettings;
        public static string GetCandidateSettings;
        public static string ChangePassword;
        public static string ValidatePasswordAndGenerateOTP;
        public static string ForgotPassword;
        public static string Authentication;
        public static string GenerateOTP;
        public static string ValidateClientOnboardingOTP;
        public static string Candidate;
        public static string CandidateDashboardData;
        public static string DocumentRequestData;
        public static string CandidateDashBoardSummary;
        public static string RegisterCandidate;
        public static string UploadVideo;
        public static string GetVideoUrl;
        public static string UploadDocument;
        public static string UploadScreenshot;
        public static string UploadI9VerificationFormDocument;
        public static string ProfileVideoUrl;
        public static string ProfileVideoUpload;
        public static string LogOff;
        public static string DownloadDocument;
        public static string RemoveDocument;
        public static string RemoveI9VerificationFormDocument;
        public static string SaveChat;
        public static string UpdateHomeAddress;
        public static string SASUrlTempUrl;
        public static string ValidCandidate;
        public static string UpdateNotificationStatus;
        public static string GenerateMasterContract;
        public static string Compliance;
        public static string CandidateProfileCompliances;
        public static string CandidateProfileCompliancesV2;
        public static string Compliances;
        public static string CandidateProfileTags;
        public static string ComplianceFormData;
        public static string Interviewquestionnaire;
        public static string SubmitInterview;
        public static string Master;
        public static string RemoveCandidate;
        public static string UpdateLeavePlan;
        public static string GetLeavePlan;
        public static string EnrollmentSources;
        public static string ClientVenueDocumentUpload;
        public static string TaxForms;
        public static string UserProfiles;
        public static string CandidateProfiles;
        public static string TrackRegistration;
        public static string PaySlips;
        public static string EmploymentPaperwork;
        public static string PaperCheck;
        public static string ScheduleInterview;
        public static string GetAllHolidays;
        public static string I9VerificationForm;
        public static string I9VerificationDetails;
        public static string I9CitizenshipDetails;
        /// <summary>
        /// These are declared as auto-properties but behave like the surrounding static fields:
        /// they stay null until SetDomain assigns them.
        /// </summary>
        public static string AppSurvey { get; set; }
        public static string SupportStatus { get; set; }
        public static string CheckHomeAddress { get; set; }
        public static string CandidatePreflight { get; set; }
        public static string InitiateSection2;
        public static string I9Section2Submission { get; set; }
        public static string I9SubmissionDetails;
        /// <summary>
        /// The I9 list templates put placeholders inside the query string as well. UriFactory fills
        /// these in the same left-to-right order as path placeholders, so I9ListADocTitlesAlien
        /// needs the citizenship value first and the work-until date second.
        /// </summary>
        public static string I9ListADocTitles;
        public static string I9ListADocTitlesAlien;
        public static string I9ListBDocTitles;
        public static string I9ListCDocTitles;
        public static string I9ListAData;
        public static string I9ListBData;
        public static string I9ListCData;
        public static string I9AdiaStatus;
        public static string VerifyDeepLinkUrl;
        public static string VerifyClientDeepLinkUrl;
        public static string VerifyReferralDeepLinkUrl { get; set; }
        public static string ChangePwdWithLink;
        public static string ForgetPasswordWithDL;
        public static string SendDeepLinkEmail;
        public static string ForgetPasswordWithDLClient;
        public static string ResetPasswordWithDL;
        public static string ResetPasswordWithDLClient;
        public static string Rewards { get; set; }

        /// <summary>
        /// Read once from Api.ProfileDomainUrl when the type initializes, then read again at the
        /// start of SetDomain, so only the SetDomain read is sure to reflect a later change to that
        /// base.
        /// </summary>
        public static string servername = Api.ProfileDomainUrl;
        /// <summary>
        /// These notification names are fixed strings equal to their own field names; SetDomain
        /// neither sets nor prefixes them.
        /// </summary>
        public static string RetrieveUnreadNotification = "RetrieveUnreadNotification";
        public static string RetrieveNotificationByFilter = "RetrieveNotificationByFilter";
        public static string UpdateNotificationAsRead = "UpdateNotificationAsRead";
        public static string FetchNotificationsForUser = "FetchNotificationsForUser";
        public static string FetchUnreadNotificationCount = "FetchUnreadNotificationCount";
        public static string MarkNotificationAsArchive = "MarkNotificationAsArchive";
        public static string CreateNotificationEvent = "CreateNotificationEvent";
        public static string CancelNotificationForEvent = "CancelNotificationForEvent";
        /// <summary>
        /// The sign-in service addresses are fixed and do not depend on the configured domain.
        /// </summary>
        public static string authorizeUrlFB = "https://www.facebook.com/dialog/oauth/";
        public static string redirectUrlFB = "https://www.facebook.com/connect/login_success.html";
        public static string dataRequestUrlFB = "https://graph.facebook.com/me?fields=first_name,last_name,gender,email,birthday,hometown,picture,about";
        public static string authorizeUrlGoogle = "https://accounts.google.com/o/oauth2/auth";
        public static string redirectUrlGoogle = "https://www.googleapis.com/plus/v1/people/me";
        public static string dataRequestUrlGoogle = "https://www.googleapis.com/plus/v1/people/me";
        public static string authorizeUrlLinkedin = "https://www.linkedin.com/uas/oauth2/authorization";
        public static string redirectUrlLinkedin = "https://developer.linkedin.com/auth/linkedin/callback";
        public static string accessTokenUrlLinkedin = "https://www.linkedin.com/uas/oauth2/accessToken";
        /// <summary>
        /// Ends with an empty oauth2_access_token value. GetLinkedinUri builds its URI by appending
        /// a token and then &amp;format=json to whatever server name it is given, which matches
        /// this trailing parameter.
        /// </summary>
        public static string dataRequestUrlLinkedin = "https://api.linkedin.com/v1/people/~:(id,firstName,lastName,email-address)?oauth2_access_token=";

        /// <summary>
        /// GetClientLocation and placeSearchApi hold the same geocoding address.
        /// </summary>
        public static string GetClientLocation = "https://maps.googleapis.com/maps/api/geocode/json";
        public static string placeSearchApi = "https://maps.googleapis.com/maps/api/geocode/json";
        public static string StaticImageApi = "https://maps.googleapis.com/maps/api/staticmap";
        public static string GetGoogleSuggestonList = "https://maps.googleapis.com/maps/api/place/autocomplete/json";
        public static string GetGoogleSuggestonQueryList = "https://maps.googleapis.com/maps/api/place/queryautocomplete/json";
        /// <summary>
        /// UriFactory.GetUriForGetAddressAPI replaces a {postcode} segment like this one, inserting
        /// the value as given with no URL encoding.
        /// </summary>
        public static string GetAddressAPI = "https://api.getAddress.io/find/{postcode}";
        /// <summary>
        /// Ends at key=, so any text appended becomes that parameter's value.
        /// </summary>
        public static string GetDirectionsEmbededApi = "https://www.google.com/maps/embed/v1/directions?key=";

        /// <summary>
        /// Assignment order matters here. Each derived address concatenates an earlier one, so a
        /// prefix such as Clients, Candidates, Candidate or ProfileDetails must be set before the
        /// lines that use it. A prefix that is still null concatenates as an empty string and
        /// quietly produces a path with no server. For example, once Candidates holds servername
        /// plus Candidates/, ProfileDetails becomes servername +
        /// Candidates/{candidateId}/ProfileDetails/, and CandidateAvailability then ends in
        /// ProfileDetails/ShiftPreference.
        /// </summary>
        public static void SetDomain()
        {
            // Read again here so that a domain chosen after startup replaces the value captured at
            // type initialization.
            servername = Api.ProfileDomainUrl;
            ApiDomain = "Api/";
            ProfileDomain = "Profiles";
            // The logging addresses use their own base address, and AppLogs extends ClientLogger,
            // so these two lines must stay in this order.
            ClientLogger = Api.ClientLoggingDomainUrl + "Log/";
            AppLogs = ClientLogger + "ClientLogging";
            WelcomeMessage = servername + "Send/WelcomeMessage/";
            Clients = servername + "Clients/";
            Client = servername + "Client/";
            Planners = servername + "Planners/";
            MastersClient = servername + "Masters/";
            MasterClient = servername + "Master/";
            // Derived from MastersClient, which must already be set.
            MastersDetails = MastersClient + "MasterDetails/";
            ClientRegistration = Clients + "SignUp/";
            SaveVerticals = Clients + "SaveVerticals";
            ClientLogin = Clients + "Login";
            SwitchClient = Clients + "SwitchClient";
            ClientMinimumWagesForRole = MastersClient + "RoleMinimumWages";
            RegistrationNo = Clients + "VATNumber";
            ClienteDashBoardSummary = Clients + "{plannerId}/DashboardSummary";
            ClientDocumentUpload = Clients + "{clientId}/DocumentUpload";
            ClientCompliances = Clients + "{clientId}/tags";
            VenuDetails = Clients + "{clientId}/Planners/{plannerId}/VenueDetails";
            AddAdhocVenue = Clients + "{clientId}/Venue";
            GetRoleTemplates = Clients + "GetRoleTemplates";
            SaveRoleTemplates = Clients + "SaveRoleTemplates";
            SaveClientSettings = servername + "Planners/{plannerId}/Settings";
            GetClientSettings = Clients + "{clientId}/Planners/{plannerId}/Settings";
            ClientChangePassword = Clients + "ChangePassword";
            GetSavedCompanyDetails = Clients + "{clientId}/Profile";
            ClientForgotPassword = Clients + "ForgotPassword";
            CampaignDetails = MastersClient + "CampaignDetails";
            EventRegistration = MastersClient + "NotifiedUserEventRegistration";
            GetThreadTime = MastersClient + "GetThreadTimeDetails";
            ClientPasswordReset = Client + "{clientId}/password";
            ValidClient = Clients + "ValidateClientDetails";
            CompanyDescriptionDetails = Clients + "CompanyDescription";
            // A few client-side addresses, such as UiPrevileges, GetPlannersForOBO and
            // ClientDetails, hang directly off servername rather than off Clients.
            UiPrevileges = servername + "FetchPrivileges";
            UpgradeSubscription = Clients + "{clientId}/upgradesubscription";
            GetPlannersForOBO = servername + "Obo/Planners";
            GetClientTags = Clients + "{plannerId}/getallcompliance";
            ClientDetails = servername + "Client/ClientDetails";
            EditPlannerDetails = Clients + "EditPannerDetails";
            AcceptTerms = Client + "acceptterms";
            BlackList = Clients + "BlackList";

            // The candidate group sets its prefixes first because the rest of the block builds on
            // them. Masters ends up holding the same string as MastersClient, and Master is the
            // singular form without a trailing slash.
            Candidates = servername + "Candidates/";
            CandidatesV2 = servername + "V2/Candidates/";
            Authenticate = servername + "Authenticate/";
            AuthenticateV2 = servername + "V2/Authenticate/";
            Masters = servername + "Masters/";
            Master = servername + "Master";
            // Placeholder spelling varies between {candidateId} and {candidateid}. UriFactory
            // replaces placeholders by position, not by name, so the case makes no difference, but
            // their count and order do.
            ProfileDetails = Candidates + "{candidateId}/ProfileDetails/";
            CandidateProfileCompliances = Candidates + "{candidateid}/candidatetags";
            CandidateProfileCompliancesV2 = CandidatesV2 + "{candidateid}/candidatetags";
            Plans = Masters + "Plans";
            Countries = Masters + "Countries";
            CurrencyDetails = Masters + "Currencies";
            Roles = Masters + "Roles";
            CandidateWelcomeContentData = Candidates + "WelcomeMessage";
            CandidateSignUpData = CandidatesV2 + "Signup";
            CandidateAvailability = ProfileDetails + "ShiftPreference";
            GetCandidateAvailability = ProfileDetails + "ShiftPreference";
            DeleteRoles = ProfileDetails + "Roles/{RoleId}/CandidateRole";
            ExperienceDetails = ProfileDetails + "Experience";
            LanguageDetails = ProfileDetails + "CandidateLanguageFluency";
            AllAvailableLanguages = Masters + "LanguageList";
            UpdateRolesDetails = ProfileDetails + "CandidateRoles";
            UpdateExperienceDetails = ProfileDetails + "Experience";
            UpdatePersonalDetails = ProfileDetails + "CandidateProfile";
            EmailCheckUser = Candidates + "IsRegistered";
            CandidateLogin = Candidates + "Login";
            BankDetatils = ProfileDetails + "BankDetails";
            ModifyBankDetatils = ProfileDetails + "BankDetails";
            DirectDepositDetatils = Candidates + "{candidateid}/BankDetails";
            ModifyDirectDepositDetails = Candidates + "{candidateid}/BankDetails";
            UpdateLanguages = ProfileDetails + "CandidateLanguageFluency";
            SaveCandidateSettings = Candidates + "{candidateId}/Settings";
            GetCandidateSettings = Candidates + "{candidateId}/Settings";
            // Built on GetCandidateSettings, which has no trailing slash, hence the leading slash
            // here. The result ends in Candidates/{candidateId}/Settings/EmploymentPaperwork.
            EmploymentPaperwork = GetCandidateSettings + "/EmploymentPaperwork";
            ChangePassword = Candidates + "ChangePassword";
            ValidatePasswordAndGenerateOTP = Candidates + "ValidatePasswordAndGenerateOTP";
            UpdateLeavePlan = Candidates + "Calendar";
            GetLeavePlan = Candidates + "{candidateid}/Calendar";
            ForgotPassword = Candidates + "ForgotPassword";
            // Authentication uses the singular Candidate segment, GenerateOTP goes through
            // AuthenticateV2, and ValidateClientOnboardingOTP sits under Clients, so these three
            // do not share a prefix.
            Authentication = servername + "Candidate/ValidateOTPCandidateRegistration";
            GenerateOTP = AuthenticateV2 + "GenerateOTP";
            ValidateClientOnboardingOTP = Clients + "Login/OTP";
            // Candidate must be assigned before CandidateProfileTags and, further down, before
            // TaxForms, ScheduleInterview and AppSurvey, since all of them extend it.
            Candidate = servername + "Candidate/";
            CandidateProfileTags = Candidate + "{candidateid}/tags";
            // CandidateDashboardData, DocumentRequestData and RegisterCandidate receive bare names
            // with no server prefix, unlike the neighbouring addresses.
            CandidateDashboardData = "DashBoard";
            DocumentRequestData = "Document";
            CandidateDashBoardSummary = Candidates + "{candidateId}/DashboardSummary";
            RegisterCandidate = "SaveCandidateRecord";

            UploadVideo = ProfileDetails + "ProfileVideo";
            GetVideoUrl = ProfileDetails + "ProfileVideo";
            UploadDocument = Candidates + "{candidateId}/Document/";
            UploadScreenshot = Candidates + "{candidateId}/UploadScreenshot";
            // The I9 document upload and delete addresses sit directly under servername, not under
            // Candidates, and each carries one {candidateId}.
            UploadI9VerificationFormDocument = servername + "i9verification/{candidateId}/document/upload";
            // Like the dashboard and document names above, these two are bare names rather than
            // addresses.
            ProfileVideoUrl = "ProfileVideoUrl";
            ProfileVideoUpload = "ProfileVideoUpload";
            LogOff = Masters + "Logoff";
            DownloadDocument = Masters + "DownloadDocument";
            RemoveDocument = Candidates + "RemoveDocument";
            RemoveI9VerificationFormDocument = servername + "i9verification/{candidateId}/document/delete";
            SaveChat = servername + "Common/ChatDialog";
            UpdateHomeAddress = Candidates + "{candidateId}/ProfileDetails/CandidateAddress";
            ValidCandidate = Candidates + "ValidateCandidateDetails";
            SASUrlTempUrl = servername + "Common/GenerateSasUrls";
            AllAvailableLanguages = Masters + "LanguageList";
            UpdateNotificationStatus = Candidates + "{candidateId}/UpdateNotificationStatus";
            ComplianceFormData = Candidates + "{candidateid}/backgroundcheck";
            Compliance = Masters + "tagdefinitions";
            Interviewquestionnaire = Masters + "interviewquestions";
            SubmitInterview = Candidates + "{candidateId}/submitinterview";
            RemoveCandidate = Candidates + "{candidateId}/remove";
            Rewards = servername + "candidates/{candidateId}/rewards";
            CandidatePreflight = Candidates + "auth/preflight";
            VerifyDeepLinkUrl = Authenticate + "VerifyDeepLinkUrl";
            VerifyClientDeepLinkUrl = Authenticate + "VerifyClientDeepLink";
            VerifyReferralDeepLinkUrl = Authenticate + "ReferralDeepLinkUrl/Verify";
            ChangePwdWithLink = Authenticate + "ChangePassword";
            ForgetPasswordWithDL = Authenticate + "ValidateEmailForForgotPassword";
            // The email address goes into a query-string placeholder. When it is filled through
            // UriFactory.GetUri, the value is URL-encoded, so characters such as + and @ arrive
            // escaped.
            SendDeepLinkEmail = Authenticate + "SendDeepLinkEmail?emailId={emailId}";
            ResetPasswordWithDL = Authenticate + "CandidateForgotPassword";
            GenerateMasterContract = servername + "Candidates/MasterContract";
            // The client deep-link pair is built from Clients, so ResetPasswordWithDLClient ends
            // up equal to ClientForgotPassword.
            ForgetPasswordWithDLClient = Clients + "Deeplink/Notify";
            ResetPasswordWithDLClient = Clients + "ForgotPassword";
            ClientVenueDocumentUpload = servername + "venue/{venueId}/photo";
            EnrollmentSources = Masters + "EnrollmentSources";
            TaxForms = Candidate + "{candidateId}/taxforms";
            UserProfiles = servername + "userprofiles";
            CandidateProfiles = servername + "candidateprofiles";
            TrackRegistration = servername + "trackregistration";
            PaySlips = servername + "candidate/{candidateid}/payslip";
            PaperCheck = Candidates + "{candidateid}/PaymentPreference";
            ScheduleInterview = Candidate + "{candidateid}/scheduleinterview";
            GetAllHolidays = servername + "holidays";
            I9VerificationForm = servername + "i9verification";
            I9VerificationDetails = servername + "i9verification/{candidateId}";
            I9CitizenshipDetails = servername + "i9master";
            AppSurvey = Candidate + "{candidateid}/appsurvey";
            SupportStatus = Candidates + "{candidateId}/Support";
            CheckHomeAddress = Candidates + "homeaddress";
            InitiateSection2 = servername + "candidate/{candidateId}/initiateSection2";
            I9Section2Submission = servername + "i9Section2";
            I9SubmissionDetails = servername + "i9verification/eformi9/{candidateId}";
            // The I9 document-title and document-data templates below differ only in their query
            // parameters, each one filled positionally in the order written.
            I9ListADocTitles = servername + "v2/documentTypes/listADocumentTitles?citizenshipStatus={citizenship}";
            I9ListADocTitlesAlien = servername + "v2/documentTypes/listADocumentTitles?citizenshipStatus={citizenship}&authorizedToWorkUntil={workUntilDate}";
            I9ListBDocTitles = servername + "v2/documentTypes/listBDocumentTitles?isUnder18={isUnder18}&needToShowAllListB={showAllListB}";
            I9ListCDocTitles = servername + "v2/documentTypes/listCDocumentTitles?isUnder18={isUnder18}&citizenshipStatus={citizenship}";
            I9ListAData = servername + "v2/documentTypes/listAData?documentType={docType}&authorizedToWorkUntil={workUntilDate}";
            I9ListBData = servername + "v2/documentTypes/listBData?documentType={docType}";
            I9ListCData = servername + "v2/documentTypes/listCData?documentType={docType}";
            I9AdiaStatus = servername + "i9/status/{candidateId}";
        }
    }
}
