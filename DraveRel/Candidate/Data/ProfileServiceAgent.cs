/*
 * Turns the profile screens' requests into profile back-end calls and the answers into app models.
 * Each call builds its URL through Url, which fills path ids and takes query pairs already escaped
 * by Query. It then sends the call through ServiceAgent's validating get, post or put on the
 * profile client and maps the answer, often by the JSON copy in Map. Sign-in, registration and the
 * link password change end in SaveSession, which must finish before later calls so that their
 * headers and the candidate id read from settings are current. The multi-country look-ups, the
 * outside map look-ups and the UK address look-ups use other clients.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Models.Request;
using DraveRel.Models.Response;
using DraveRel.ServiceModels;
using DraveRel.Utilities;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Location = Xamarin.Essentials.Location;
using FormattedAddress = DraveRel.Candidate.Models.FormattedAddress;
using SuggestionList = DraveRel.Candidate.Models.SuggestionList;

namespace DraveRel.Candidate.Data
{
    /// <summary>
    /// Profile back-end calls: sign-in and registration, OTP, profile data, settings, compliance
    /// and I9. Every call goes through the shared profile client; a call that signs the user in
    /// stores the server token, candidate id and device id that RestClient's headers are built from.
    /// </summary>
    public class ProfileServiceAgent : ServiceAgent, IProfileServiceAgent
    {
        // Profile has no address for these; they sit under the candidate's own path.
        private static string DriversLicenseCriteria => Profile.Candidates + "{candidateId}/DriversLicense/Criteria";
        /// <summary>
        /// The {candidateId} placeholder stays in these templates for Url to fill from the id
        /// passed as a path parameter.
        /// </summary>
        private static string ValidateDriversLicense => Profile.Candidates + "{candidateId}/DriversLicense/Validate";
        private static string MotorVehicleRecord => Profile.Candidates + "{candidateId}/Mvr";

        /// <summary>
        /// Writes Profile.json and clears the files ClearCachedFiles lists.
        /// </summary>
        private readonly CacheServiceAgent cacheAgent = new CacheServiceAgent();

        /// <summary>
        /// Asks the factory on each access, so a header change made through RestClientFactory
        /// applies to the next call.
        /// </summary>
        private static RestClient Client => RestClientFactory.Client(AppService.Profile);
        /// <summary>
        /// Read at each use, so after SaveSession it returns the newly signed-in id.
        /// </summary>
        private static string CandidateId => Settings.getSettings("candidateId");

        /// <summary>
        /// This overload passes no queries; the other one decides whether languageId is added.
        /// </summary>
        private static Uri Url(string template, params string[] urlParams) => Url(template, null, urlParams);

        /// <summary>
        /// A template that carries its own query string gets no languageId, which would start a
        /// second one.
        /// </summary>
        private static Uri Url(string template, List<Tuple<string, string>> queries, params string[] urlParams) => UriFactory.GetUri(template, queries, urlParams.ToList(), !template.Contains("?"));

        /// <summary>
        /// Pairs the flat arguments into name and value tuples. Values are escaped here and names
        /// are not: ("zipCode", "12 345") gives one pair with the value "12%20345". A null value
        /// becomes an empty string.
        /// </summary>
        private static List<Tuple<string, string>> Query(params string[] pairs)
        {
            var queries = new List<Tuple<string, string>>();
            // The loop needs both items of a pair, so an odd last name with no value is dropped.
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                queries.Add(new Tuple<string, string>(pairs[i], Uri.EscapeDataString(pairs[i + 1] ?? string.Empty)));
            }
            return queries;
        }

        /// <summary>
        /// Every profile call not noted otherwise goes through these three helpers, which pass the
        /// answer to ServiceAgent's validation before returning it.
        /// </summary>
        private Task<T> Get<T>(Uri uri) where T : BaseResponse => GetValidated<T>(Client, uri);

        private Task<T> Post<T>(Uri uri, object body) where T : BaseResponse => PostValidated<T>(Client, uri, body);

        private Task<T> Put<T>(Uri uri, object body) where T : BaseResponse => PutValidated<T>(Client, uri, body);

        /// <summary>
        /// Copies the properties two models share by name (case-insensitive); null stays null.
        /// </summary>
        private static T Map<T>(object source) => source == null ? default(T) : JToken.FromObject(source).ToObject<T>();

        /// <summary>The server names a step's id "id"; the app's step models call it StepId.</summary>
        private static object StepsOf(List<Candidate.ServiceModels.Step> steps) =>
            steps?.Select(s => new { StepId = s.id, s.status, PlannedDate = s.plannedDate, s.expiryDate, s.isExpired }).ToList();

        /// <summary>
        /// Keeps the session the server handed out: the token where RestClient reads it, the
        /// candidate id, a device id when none is stored yet, and the same values on every client.
        /// </summary>
        private static async Task SaveSession(int candidateId, string token)
        {
            // The account store is looked up through DependencyService on each sign-in and keeps
            // the token under the "ServerToken" key.
            var account = DependencyService.Get<ISaveAccount>();
            await account.SetValueForKeyAndAccountAsync(token, "ServerToken", "token");
            // Stored before the headers, so CandidateId reads the new id from here on.
            Settings.applySettings("candidateId", candidateId.ToString());
            // A device id is created only when none is stored, so a second sign-in reuses the
            // UniqueId from the first.
            if (string.IsNullOrWhiteSpace(Settings.getSettings("UniqueId")))
            {
                Settings.applySettings("UniqueId", account.nextSessionId());
            }
            // The headers are set after the settings, so DeviceId carries the stored id or the one
            // just created.
            RestClientFactory.UpdateHeader("Bearer", token);
            RestClientFactory.UpdateHeader("ProfileId", candidateId.ToString());
            RestClientFactory.UpdateHeader("DeviceId", Settings.getSettings("UniqueId"));
        }

        #region Sign-in, registration and passwords
        public async Task CandidateLogin(string email, string password)
        {
            // A social sign-in has no password (ValidateSocialLogin passes an empty one).
            var login = new LoginDetails { Email = email, Password = password, isSocialAccount = string.IsNullOrEmpty(password) };
            // The answer's id and token become the session; nothing is returned to the caller.
            var response = await Post<LoginResponse>(Url(Profile.CandidateLogin), login);
            await SaveSession(response.Id, response.accessToken);
        }

        public async Task<RegistrationResponse> Register(CandidateProfileDetails details, string currencyCode)
        {
            // Copies the profile into the registration body field by field. The phone number and
            // its extension go in separate fields, and Sex goes out as gender. The OTP transaction
            // id from GenerateOTP is included.
            var request = new CandidateRegistration
            {
                FirstName = details.FirstName,
                LastName = details.LastName,
                EmailID = details.Email,
                Password = details.Password,
                PhoneNumber = details.phoneNumberWithoutExtension,
                phoneExtension = details.phoneCode,
                DateOfBirth = details.DateOfBirth,
                gender = details.Sex,
                City = details.City,
                UnFormattedAddress = details.UnFormattedAddress,
                FormattedAddress = details.FormattedAddress,
                Roles = details.Roles,
                Languages = details.Languages,
                CountryId = details.CountryId,
                IsSocialAccount = details.IsSocialAccount,
                TravelDistance = details.TravelDistance,
                OtpTransactionReferenceId = details.OtpTransactionReferenceId,
                isoCurrencyCode = currencyCode,
                ReferenceDetails = details.ReferenceDetails,
                UserConsents = details.UserConsents,
                leadSource = details.leadSource,
                referralCandidateId = details.referralCandidateId
            };
            // Registration signs the new candidate in at once, and the full answer is still
            // returned to the caller.
            var response = await Post<RegistrationResponse>(Url(Profile.CandidateSignUpData), request);
            await SaveSession(response.Id, response.AccessToken);
            return response;
        }

        public async Task RegisterMultiCountryUser(string email, string countryCode)
        {
            var request = new RegisterMultiCountryUserRequest { emailID = email, countryCode = countryCode };
            // Goes to the candidate-wide master client, not the profile client the Post helper is
            // bound to, so the answer is validated here.
            var response = await RestClientFactory.Client(AppService.DraveRelCandidate).PostAsync<RegisterMultiCountryUserRequest, RegisterMultiCountryUserResponse>(Url(Master.UserCountry), request);
            ValidateResponse(response.Responses);
        }

        public async Task<CheckEmailExistResponse> ValidateEmail(string mailId)
        {
            // The multi-country look-up: it also names the country whose back end holds the user.
            var response = await RestClientFactory.Client(AppService.DraveRelCandidate).GetAsync<CheckEmailExistResponse>(Url(Master.IsUserRegistered, Query("emailId", mailId)));
            ValidateResponse(response.Responses);
            return response;
        }

        public async Task<PreFlightResponse> AppleSignInPreFlightData(AppleAccount appleAccount)
        {
            // The caller reads the answer's own Status, so the envelope is not validated here.
            return await Client.PostAsync<AppleAccount, PreFlightResponse>(Url(Profile.CandidatePreflight), appleAccount);
        }

        public async Task LogOut()
        {
            // Posts with no body; this method itself changes no settings, stored token or headers.
            await Post<BaseResponse>(Url(Profile.LogOff), null);
        }

        public async Task RemoveCandidateAccount(string candidateId)
        {
            // Uses the id given by the caller, not the signed-in one from settings.
            await Post<BaseResponse>(Url(Profile.RemoveCandidate, candidateId), null);
        }

        public async Task<bool> ChangeForgotPassword(ForgetPasswordModel forgetpswdDetails)
        {
            await Post<BaseResponse>(Url(Profile.ForgotPassword), forgetpswdDetails);
            return true;
        }

        public async Task<bool> ChangeOldPassword(ChangePasswordModel pswdDetails)
        {
            // Calls the client directly so the answer is checked with
            // ValidateResponseChangePassword instead of the helpers' check.
            var response = await Client.PostAsync<ChangePasswordModel, ChangePasswordResponse>(Url(Profile.ChangePassword), pswdDetails);
            ValidateResponseChangePassword(response.Responses);
            return true;
        }

        public async Task ChangeOldPasswordWithLink(ValidateDeepLinkModel pswdDetails)
        {
            // Only these six fields are copied; the model's phone number and candidate id stay
            // behind.
            var request = new ChangePwdWithLinkRequest
            {
                EmailId = pswdDetails.EmailId,
                NewPassword = pswdDetails.NewPassword,
                OtpTransactionReferenceId = pswdDetails.OtpTransactionReferenceId,
                Channel = pswdDetails.Channel,
                EventType = pswdDetails.EventType,
                UserConsents = pswdDetails.UserConsents
            };
            // Setting the password from a link signs the candidate in.
            var response = await Post<ChangePwdWithLinkResponse>(Url(Profile.ChangePwdWithLink), request);
            await SaveSession(response.CandidateId, response.AccessToken);
        }

        public async Task<int> ChangePasswordFromLink(string email, string changedPassword, string oldPassword, DateTime dateOfBirth)
        {
            var request = new DeepLinkAuthenticationRequest { EmailId = email, ChangedPassword = changedPassword, OldPassword = oldPassword, DateOfBirth = dateOfBirth };
            // Same endpoint as ChangeOldPasswordWithLink, but the answer is not validated. The
            // first entry's StatusCode is parsed and returned. An empty Responses list throws
            // ArgumentOutOfRangeException, and a non-numeric code throws FormatException.
            var response = await Client.PostAsync<DeepLinkAuthenticationRequest, BaseResponse>(Url(Profile.ChangePwdWithLink), request);
            return int.Parse(response.Responses[0].StatusCode);
        }

        public async Task ResetPasswordWithLink(ResetPasswordWithDeepLink resetpswdDetails)
        {
            // Map copies only the properties whose names match the request type's, so a field
            // named differently in the two types is not sent.
            await Post<BaseResponse>(Url(Profile.ResetPasswordWithDL), Map<ResetPasswordWithDeepLinkRequest>(resetpswdDetails));
        }

        public async Task<bool> ForgetPasswordGoToDeepLink(string emailId, string pageId)
        {
            // The body is an anonymous object with emailId and pageId; the answer is only
            // validated.
            await Post<ForgetPasswordWithLinkResponse>(Url(Profile.ForgetPasswordWithDL), new { emailId, pageId });
            return true;
        }

        public async Task<BaseResponse> SendPasswordResetEmailAsync(string email)
        {
            // Unlike the values that go through Query, the email is not escaped in this class
            // before it goes into the path.
            return await Get<BaseResponse>(Url(Profile.SendDeepLinkEmail, email));
        }

        public async Task<string> ValidateForgotPasswordDetails(string email, string dob)
        {
            // The date of birth is sent as the caller's string; only the phone number from the
            // answer is kept.
            var response = await Post<ValidateForgotPasswordResponse>(Url(Profile.ValidCandidate), new ForgetPasswordModel { EmailId = email, DateOfBirth = dob });
            return response.phoneNumber;
        }

        public async Task<ValidateDeepLinkModel> ValidateDeepLink(string email, string token)
        {
            var response = await Post<ValidateDeepLinkResponse>(Url(Profile.VerifyDeepLinkUrl), new { emailId = email, token });
            // The model keeps the email passed in, not one from the answer, together with the
            // answer's phone number and candidate id.
            return new ValidateDeepLinkModel { EmailId = email, PhoneNumber = response.phoneNumber, CandidateId = response.candidateId };
        }

        public async Task<ValidateDeepLinkModel> ValidateDeepLinkForgetPassword(string emailId, string hashToken, string pageId)
        {
            // Differs from ValidateDeepLink only by also sending pageId.
            var response = await Post<ValidateDeepLinkResponse>(Url(Profile.VerifyDeepLinkUrl), new { emailId, token = hashToken, pageId });
            return new ValidateDeepLinkModel { EmailId = emailId, PhoneNumber = response.phoneNumber, CandidateId = response.candidateId };
        }

        public async Task<bool> ValidateReferralDeepLink(string emailId, string hashToken)
        {
            // Only the answer's validation matters here; the method returns true once the post has
            // completed.
            await Post<BaseResponse>(Url(Profile.VerifyReferralDeepLinkUrl), new { emailId, token = hashToken });
            return true;
        }

        public string TryGetToken()
        {
            // Reads the token back from the profile client's headers, where SaveSession put it.
            return Client.TryGetTokenFromHeader();
        }

        public void ClearAndSetRestClientHeaders()
        {
            // The order matters: clearing after setting would remove the constant headers as well.
            RestClientFactory.ClearHeaders();
            RestClientFactory.SetConstantHeaders();
        }

        /// <summary>
        /// Removes the signed-in user's cached files; a registration keeps the master data it has
        /// just loaded.
        /// </summary>
        public void ClearCachedFiles(bool isRegFlow = false)
        {
            // The offers file name uses the id in settings at this moment. Call this before a new
            // id is stored: after candidate 42 signs out, "42_joboffers.json" is removed only
            // while settings still hold 42.
            var files = new List<string> { "Profile.json", "AssignmentData.json", CandidateId + "_joboffers.json", "CandidateCompliance.json", "EmpPaperWorkDetails.json",
                "I9VerificationFormData.json", "LeavePlanData.json", "PaySlipData.json", "PaymentPreferenceData.json", "RewardsData.json" };
            if (!isRegFlow)
            {
                files.Add("MasterData.json");
            }
            foreach (var file in files)
            {
                // Only files that exist are cleared, so a missing one is skipped.
                if (cacheAgent.IfFileExists(file))
                {
                    cacheAgent.ClearCache(file);
                }
            }
        }
        #endregion

        #region OTP
        public async Task<string> GenerateOTP(NumberVerificationRequest otpgen, string referenceId)
        {
            // A resend names the transaction it replaces.
            var queries = string.IsNullOrEmpty(referenceId) ? null : Query("referenceId", referenceId);
            // With no reference id the query list is null and no query is added. The new
            // transaction id is returned for VerifyOTP and for later requests that carry
            // OtpTransactionReferenceId, such as Register and UpdateDirectDepositDetails.
            var response = await Post<NumberVerificationResponse>(Url(Profile.GenerateOTP, queries), otpgen);
            return response.OtpTransactionReferenceId;
        }

        public async Task<bool> VerifyOTP(VerifyOTPRequest otpRequest)
        {
            var response = await Post<VerifyOTPResponse>(Url(Profile.Authentication), otpRequest);
            // Only the match flag of the answer is returned.
            return response.isOtpMatching;
        }

        public async Task<string> ValidatePasswordAndGenerateOTP(ChangePasswordGenerateOTPModel pswrdModel)
        {
            // Checks the answer with ValidateResponseChangePassword, like ChangeOldPassword, and
            // returns the OTP transaction id, like GenerateOTP.
            var response = await Client.PostAsync<ChangePasswordGenerateOTPModel, NumberVerificationResponse>(Url(Profile.ValidatePasswordAndGenerateOTP), pswrdModel);
            ValidateResponseChangePassword(response.Responses);
            return response.OtpTransactionReferenceId;
        }
        #endregion

        #region Profile
        public async Task<CandidateProfileDetails> GetProfileDetails(string candidateId)
        {
            var profile = await Get<ProfileResponse>(Url(Profile.ProfileDetails, candidateId));
            // The gender is kept twice: as the enum member's name in gender and as its number in
            // Sex. phoneNumberWithExtension joins "+", the extension and the number with nothing
            // between, so extension "1" and number 234 give "+1234". The photo flag is true only
            // for a non-empty photo URL. Each resume URL is wrapped in profilCvUrls, where a
            // missing list becomes empty while Resumes itself can stay null. Languages and
            // roleCategory also fall back to empty lists.
            var details = new CandidateProfileDetails
            {
                FirstName = profile.FirstName,
                LastName = profile.LastName,
                MiddleName = profile.MiddleName,
                SSN = profile.maskedSSN,
                Email = profile.EmailId,
                DateOfBirth = profile.dateofBirth,
                gender = profile.gender.ToString(),
                Sex = (byte)profile.gender,
                phoneCode = profile.phoneExtension,
                phoneNumberWithoutExtension = profile.phoneNumber.ToString(),
                phoneNumberWithExtension = "+" + profile.phoneExtension + profile.phoneNumber,
                NotificationItemsCount = profile.NotificationItemsCount,
                ProfileCompletePercentage = profile.ProfileCompletePercentage,
                ProfilePhoto = profile.ProfilePhoto?.Url,
                ProfilePhotoThumbnail = profile.ProfilePhoto?.ProfilePhotoThumbnail,
                IsProfilePhotoPresent = !string.IsNullOrEmpty(profile.ProfilePhoto?.Url),
                Rating = profile.Rating,
                ReviewCount = profile.ReviewCount,
                IsWorkLocationPresent = profile.IsWorkLocationPresent,
                IsVideoPresent = profile.IsVideoPresent,
                IsIdCardPresent = profile.IsIdCardPresent,
                IsShiftEnabled = profile.IsShiftEnabled,
                IsDiplomaPresent = profile.IsDiplomaPresent,
                IsSocialAccount = profile.IsSocialAccount,
                IsCVPresent = profile.IsCVPresent,
                IsCandidateApplied = profile.IsCandidateApplied,
                IsCandidateOffline = profile.IsCandidateOffline,
                ISSSNAndDobApplicable = profile.isSSNAndDobApplicable,
                profileDocumentsUrlList = profile.profileDocuments,
                profileIDDocument = profile.documents,
                Resumes = profile.Resumes,
                profilCvUrls = profile.Resumes?.Select(url => new DocumentUrl { Url = url }).ToList() ?? new List<DocumentUrl>(),
                profileVideourl = profile.profileVideo?.Url,
                VerificationStatus = profile.verificationStatus,
                Languages = profile.languages ?? new List<LanguageProficiencyModel>(),
                FormattedAddress = profile.FormattedAddress,
                taxForms = Map<List<Models.TaxForm>>(profile.taxForms),
                CandidateUserType = profile.CandidateType,
                TravelDistance = profile.travelDistance,
                roleCategory = Map<List<Models.RoleCategory>>(profile.roleCategory) ?? new List<Models.RoleCategory>(),
                MasterContractUrl = profile.MasterContractUrl,
                IsAvailabilityPreferencePresent = profile.IsAvailabilityPreferencePresent,
                ClientName = profile.ClientName,
                ClientDescription = profile.ClientDescription,
                paymentPreference = profile.isPaymentPreference,
                IsOutsideRegion = profile.isOutsideRegion,
                AccountStatus = profile.accountStatus
            };
            // OfflineTill is set only when the calendar block is present; otherwise it keeps its
            // default.
            if (profile.candidateCalendar != null)
            {
                details.OfflineTill = profile.candidateCalendar.offlineTill;
            }
            // The profile service reads it back from here on the next start.
            await cacheAgent.SaveDataToCache("Profile.json", details, true);
            return details;
        }

        public async Task<bool> UpdatePersonalDetails(CandidatePersonalDetails personalDetails)
        {
            // Maps the fields whose names match, then sets the candidate id from settings,
            // replacing any id the mapping copied.
            var request = Map<UpdatePersonalDetailsRequest>(personalDetails);
            request.CandidateId = CandidateId;
            await Put<UpdatePersonalDetailsResponse>(Url(Profile.UpdatePersonalDetails, CandidateId), request);
            return true;
        }

        public async Task<bool> UpdateCandidateAddress(FormattedAddress editAddress, string distance)
        {
            // The app's PostCode goes out as PostalCode, and the travel distance comes in
            // separately as a string.
            var request = new UpdateHomeAddressRequest
            {
                Line1 = editAddress.Line1,
                Line2 = editAddress.Line2,
                City = editAddress.City,
                State = editAddress.State,
                StateCode = editAddress.StateCode,
                Country = editAddress.Country,
                County = editAddress.County,
                PostalCode = editAddress.PostCode,
                UnFormattedAddress = editAddress.UnFormattedAddress,
                Latitude = editAddress.Latitude,
                Longitude = editAddress.Longitude,
                TravelDistance = distance,
                CandidateId = CandidateId
            };
            await Put<BaseResponse>(Url(Profile.UpdateHomeAddress, CandidateId), request);
            return true;
        }

        public async Task<bool> IsOutofBoxAddress(string zipCode)
        {
            // The zip code is escaped into the query. An answer without a home address counts as
            // inside the region.
            var response = await Get<HomeAddressOutsideMarketRegionResponse>(Url(Profile.CheckHomeAddress, Query("zipCode", zipCode)));
            return response.HomeAddress != null && response.HomeAddress.isOutsideRegion;
        }

        public async Task GenerateMasterContract(string firstName, string lastName, string emailID, FormattedAddress address)
        {
            // The request body carries only the address.
            await Post<BaseResponse>(Url(Profile.GenerateMasterContract), new MasterContractGenerateRequest { FormattedAddress = address });
        }

        public async Task SendWelcomeMessage(WelcomeMessageModel welcomeMessageModel)
        {
            await Post<BaseResponse>(Url(Profile.WelcomeMessage), welcomeMessageModel);
        }

        public async Task TrackRegistration(RegistrationTrackRequest userRegistrationTrack)
        {
            await Post<BaseResponse>(Url(Profile.TrackRegistration), userRegistrationTrack);
        }

        public async Task UpdateNotificationStatus(string status)
        {
            // A put with the status as an escaped query value and no body.
            await Put<BaseResponse>(Url(Profile.UpdateNotificationStatus, Query("status", status), CandidateId), null);
        }

        public async Task<List<NotificationSettings>> GetSettingAlert()
        {
            var response = await Get<SettingAlertResponse>(Url(Profile.GetCandidateSettings, CandidateId));
            // Each setting's key and value are copied; a missing list gives an empty one.
            return (response.CandidateSettingDetails ?? new List<SettingAlertModel>())
                .Select(s => new NotificationSettings { SettingsType = s.preferenceKey, SettingsValue = s.preferenceValue }).ToList();
        }

        /// <summary>
        /// Both setters go through SaveSetting with a fixed key, "JobOffer" here and
        /// "GeoLocationAllowed" below.
        /// </summary>
        public Task SaveCandidateSettings(string settingValue) => SaveSetting("JobOffer", settingValue);

        public Task SaveCandidateGeoLocAllowedPreference(string settingValue) => SaveSetting("GeoLocationAllowed", settingValue);

        private async Task SaveSetting(string key, string value)
        {
            // One put per setting; the value is sent as given.
            await Put<SaveSettingsResponse>(Url(Profile.SaveCandidateSettings, CandidateId), new SaveSettingRequest { preferenceKey = key, preferenceValue = value });
        }

        public async Task<SettingsEmpPaperworkResponse> GetEmpPaperworkSettings()
        {
            return await Get<SettingsEmpPaperworkResponse>(Url(Profile.EmploymentPaperwork, CandidateId));
        }

        public async Task<bool> UpdateSupportPageStatus(SupportRequest supportRequest)
        {
            await Post<BaseResponse>(Url(Profile.SupportStatus, CandidateId), supportRequest);
            return true;
        }
        #endregion

        #region Roles, experience, languages, availability, leave
        public async Task<List<CandidateRoles>> GetRoles()
        {
            // The role catalogue is fetched without a candidate id.
            return (await Get<RoleResponse>(Url(Profile.Roles))).rolesList;
        }

        public async Task<RoleResponse> DeleteRole(string candidateId, string roleId)
        {
            // A delete is not among the validating helpers, so the answer is checked here and
            // returned whole.
            var response = await Client.DeleteAsync<RoleResponse>(Url(Profile.DeleteRoles, candidateId, roleId));
            ValidateResponse(response.Responses);
            return response;
        }

        public async Task<ExperienceResponse> GetExperienceDetails(string candidateId)
        {
            return await Get<ExperienceResponse>(Url(Profile.ExperienceDetails, candidateId));
        }

        public async Task<bool> UpdateExperienceDetails(CandidateRoleExperience experience, string currencyCode)
        {
            // The currency code goes in the query and the experience object is the body.
            await Put<UpdateExperienceResponse>(Url(Profile.UpdateExperienceDetails, Query("isoCurrencyCode", currencyCode), CandidateId), experience);
            return true;
        }

        public async Task<List<int>> UpdateRolesDetails(List<ExpRoles> expRoleDetails, string currencyCode)
        {
            // Map copies each role's matching fields, and every entry then gets the same currency
            // code. The list must not be null, because Map passes null through and the ForEach
            // below runs on its result.
            var request = new UpdateRoleRequest { roleIDList = Map<List<UpdateRoleDetails>>(expRoleDetails) };
            request.roleIDList.ForEach(r => r.isoCurrencyCode = currencyCode);
            // Returns the role ids the server sends back.
            return (await Put<UpdateRolesResponse>(Url(Profile.UpdateRolesDetails, CandidateId), request)).roleIds;
        }

        public async Task<bool> UpdateLanguageDetails(List<LanguageProficiencyModel> updatedLanguages)
        {
            await Put<UpdateLanguageResponse>(Url(Profile.UpdateLanguages, CandidateId), updatedLanguages);
            return true;
        }

        public async Task<AvailabilityResponse> GetCandidateAvailability(int candidateId)
        {
            return await Get<AvailabilityResponse>(Url(Profile.GetCandidateAvailability, candidateId.ToString()));
        }

        public async Task<int> SaveCandidateAvailability(AvailabilityRequest availability)
        {
            // The id goes in the path and is returned as it came; only the shift list is sent.
            await Post<BaseResponse>(Url(Profile.CandidateAvailability, availability.candidateID.ToString()), new SaveAvailabilityRequest { listOfShifts = availability.listOfShifts });
            return availability.candidateID;
        }

        public async Task<LeavePlanDetails> GetLeavePlan()
        {
            var response = await Get<LeavePlanResponse>(Url(Profile.GetLeavePlan, CandidateId));
            // Both lists are mapped by property name; a missing one stays null, since Map passes
            // null through.
            return new LeavePlanDetails
            {
                leavePlanDetails = Map<List<LeaveDateDetails>>(response.LeaveDates),
                clientHolidays = Map<List<ClientHolidayDetails>>(response.clientHolidays)
            };
        }

        public async Task<bool> UpdateLeavePlan(LeavePlanRequest dateTimes)
        {
            await Post<BaseResponse>(Url(Profile.UpdateLeavePlan), dateTimes);
            return true;
        }

        public async Task<HolidayModel> GetAllHolidays(DateTimeOffset startDate, DateTimeOffset endDate)
        {
            // Dates go out in the round-trip "o" format with their offset, escaped by Query; an
            // offset of +05:30 is sent as "%2B05%3A30".
            var response = await Get<HolidayResponse>(Url(Profile.GetAllHolidays, Query("fromDate", startDate.ToString("o"), "toDate", endDate.ToString("o"))));
            // The answer is copied by property names onto the holiday model.
            return Map<HolidayModel>(response);
        }

        public async Task<bool> ScheduleInterview(InterviewScheduleRequest interviewDate)
        {
            await Post<BaseResponse>(Url(Profile.ScheduleInterview, CandidateId), interviewDate);
            return true;
        }

        public async Task<InterviewQuestionsResponse> GetInterviewQuestionnaire()
        {
            // The questionnaire needs no candidate id in the path.
            return await Get<InterviewQuestionsResponse>(Url(Profile.Interviewquestionnaire));
        }

        public async Task<bool> SubmitInterview(SubmitInterviewModel submitInterview)
        {
            await Post<BaseResponse>(Url(Profile.SubmitInterview, CandidateId), submitInterview);
            return true;
        }
        #endregion

        #region Bank, payment, pay slips, rewards, tax forms
        public async Task<BankDetails> GetBankAccountDetails()
        {
            var response = await Get<CandidateBankResponse>(Url(Profile.BankDetatils, CandidateId));
            // Map copies the fields whose names match the answer's.
            var details = Map<BankDetails>(response);
            details.permit = response.permitType; // the permit is "permitType" on the wire
            return details;
        }

        public async Task<bool> UpdateBankAccountDetails(BankDetails obj)
        {
            var request = Map<UpdateBankDetailsRequest>(obj);
            // The reverse of GetBankAccountDetails: the app's permit goes back as permitType.
            request.permitType = obj.permit;
            await Put<UpdateBankDataResponse>(Url(Profile.ModifyBankDetatils, CandidateId), request);
            return true;
        }

        public async Task<PaymentPreferenceDetails> GetDirectDepositDetails()
        {
            var account = (await Get<CandidateDirectDepositDetailsResponse>(Url(Profile.DirectDepositDetatils, CandidateId))).bankAccount;
            // An answer without a bank account gives an empty details object rather than null; the
            // routing number is the answer's institutionId.
            return account == null ? new PaymentPreferenceDetails() : new PaymentPreferenceDetails
            {
                BankName = account.bankName,
                AccountType = account.accountType,
                RoutingNumber = account.institutionId,
                AccountNumber = account.accountNumber
            };
        }

        public async Task<bool> UpdateDirectDepositDetails(PaymentPreferenceDetails obj)
        {
            // AccountType goes out as its ToString text. The OTP transaction id, event type and
            // channel travel with the change.
            var request = new UpdateDirectDepositDetailsRequest
            {
                InstitutionId = obj.RoutingNumber,
                AccountNumber = obj.AccountNumber,
                AccountType = obj.AccountType.ToString(),
                BankName = obj.BankName,
                OtpTransactionReferenceId = obj.OtpTransactionReferenceId,
                EventType = obj.EventType,
                Channel = obj.Channel,
                paymentPreference = obj.paymentPreference
            };
            await Put<UpdateDirectDepositDataResponse>(Url(Profile.ModifyDirectDepositDetails, CandidateId), request);
            return true;
        }

        public async Task<bool> UpdatePaperCheck(PaperCheckDetails paperCheckDetails)
        {
            // Only the payment preference is sent.
            await Put<BaseResponse>(Url(Profile.PaperCheck, CandidateId), new PaperCheckRequest { paymentPreference = paperCheckDetails.paymentPreference });
            return true;
        }

        public async Task<PaySlipsResponse> GetPaySlipDetails(int pageNumber, int pageSize)
        {
            // Paging travels in the body of a post, not in a query.
            return await Post<PaySlipsResponse>(Url(Profile.PaySlips, CandidateId), new PaySlipRequest { pageNumber = pageNumber, pagesize = pageSize });
        }

        public async Task<RewardsResponse> GetRewardsDetails()
        {
            return await Get<RewardsResponse>(Url(Profile.Rewards, CandidateId));
        }

        public async Task<FederalFormData> GetFederalForm(string formName, string formCurrentYear)
        {
            // The form name and year go in the query and the candidate id in the path;
            // SubmitFederalForm posts to the same template without a query.
            return await Get<FederalFormData>(Url(Profile.TaxForms, Query("formName", formName, "year", formCurrentYear), CandidateId));
        }

        public async Task<BaseResponse> SubmitFederalForm(FederalFormRequest federalFormRequest)
        {
            return await Post<BaseResponse>(Url(Profile.TaxForms, CandidateId), federalFormRequest);
        }

        public async Task<List<CurrencyDetails>> GetCurrencyDetails()
        {
            // Only the currency list of the answer is returned.
            return (await Get<CurrencyResponse>(Url(Profile.CurrencyDetails))).currencyDetails;
        }
        #endregion

        #region Master data, welcome content, surveys, community map
        public async Task<MasterResponse> GetMasterData()
        {
            return await Get<MasterResponse>(Url(Profile.MastersDetails));
        }

        public async Task<List<WelcomeScreenData>> GetWelcomeContent(string langaugeId, string countryCode)
        {
            // Both values are escaped into the query, with the language sent as langId.
            var response = await Get<WelcomeTextResponse>(Url(Profile.CandidateWelcomeContentData, Query("countryCode", countryCode, "langId", langaugeId)));
            return response.Messages;
        }

        public async Task<SurveyQuestionsResponse> GetAppSurveyQuestions()
        {
            return await Get<SurveyQuestionsResponse>(Url(Profile.AppSurvey, CandidateId));
        }

        public async Task PostAppSurveyResponses(int selectedScale, int surveyType, string questionId)
        {
            // The anonymous body carries questionId, surveyType and selectedScale.
            await Post<BaseResponse>(Url(Profile.AppSurvey, CandidateId), new { questionId, surveyType, selectedScale });
        }

        public async Task<UserProfilesResponse> GetCommunityUsersofAllLocation(Location location)
        {
            // Sends the same request shape as GetCommunityUsersOfLocation to another endpoint and
            // returns the whole answer, where that method keeps only the profile list.
            return await Post<UserProfilesResponse>(Url(Profile.CandidateProfiles), ToRequest(location));
        }

        public async Task<List<UserProfile>> GetCommunityUsersOfLocation(Location location)
        {
            return (await Post<UserProfilesResponse>(Url(Profile.UserProfiles), ToRequest(location))).UserProfiles;
        }

        /// <summary>
        /// Coordinates are written in the invariant culture so the decimal mark is a dot ("48.85",
        /// never "48,85" under a French culture). A null location leaves both values null.
        /// </summary>
        private static UserProfilesRequest ToRequest(Location location) => new UserProfilesRequest
        {
            latitude = location?.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture),
            longitude = location?.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture)
        };

        public async Task<byte[]> LoadUserProfileImageData(string imageUrl)
        {
            // imageUrl must be absolute: new Uri throws UriFormatException for a relative or
            // malformed string.
            return await Client.GetStreamData(new Uri(imageUrl));
        }
        #endregion

        #region Documents and compliance
        public async Task<SASUrlModel> GetSASDocumentUrls(DocumentUrlList docList)
        {
            // The answer is copied by property names onto the app's model.
            return Map<SASUrlModel>(await Post<SASUrlModelResponse>(Url(Profile.SASUrlTempUrl), docList));
        }

        public async Task<List<CandidateTags>> GetCandidateCompliances(string candidateId)
        {
            var response = await Get<CandidateComplianceResponse>(Url(Profile.CandidateProfileCompliances, candidateId));
            // A tag's definitionId becomes TagId. Each step's id is renamed through StepsOf before
            // the map, so a step with id "7" becomes a ComplianceStep with StepId "7". A missing
            // tag list gives an empty result.
            return (response.tags ?? new List<ServiceModels.Tag>()).Select(t => new CandidateTags
            {
                TagId = t.definitionId,
                status = t.status,
                Steps = Map<List<ComplianceStep>>(StepsOf(t.steps)),
                Details = t.details
            }).ToList();
        }

        public async Task<List<CandidateTagsV2>> GetCandidateCompliancesV2(string candidateId)
        {
            var response = await Get<CandidateComplianceResponseV2>(Url(Profile.CandidateProfileCompliancesV2, candidateId));
            // Same as the first version, but each tag is built with the answer's stepId.
            return (response.tags ?? new List<TagV2>()).Select(t => new CandidateTagsV2(t.stepId)
            {
                TagId = t.definitionId,
                status = t.status,
                Steps = Map<List<ComplianceStepV2>>(StepsOf(t.steps)),
                Details = t.details
            }).ToList();
        }

        public async Task<ComplainceTagStatusResponse> UpdateComplianceTagStatus(ComplianceTagStatus tagStatus, string candidateId)
        {
            // Returns the whole answer after validation.
            return await Post<ComplainceTagStatusResponse>(Url(Profile.CandidateProfileTags, candidateId), tagStatus);
        }

        public async Task<bool> SendComplianceDetails(ComplianceProcessModel cProcessModel)
        {
            // Copies six fields; DateOfBirth goes out as DateofBirth.
            var request = new ComplianceProcessRequest
            {
                TagDefinitionId = cProcessModel.TagDefinitionId,
                MiddleName = cProcessModel.MiddleName,
                Ssn = cProcessModel.Ssn,
                Signature = cProcessModel.Signature,
                DateofBirth = cProcessModel.DateOfBirth,
                CopyRequested = cProcessModel.CopyRequested
            };
            await Post<BaseResponse>(Url(Profile.ComplianceFormData, CandidateId), request);
            return true;
        }

        public async Task<bool> SubmitMvrAsync(CandidateVerificationRequest requestInfo)
        {
            // This and the two driver's licence calls use the templates built at the top, with the
            // candidate id filled in.
            await Post<BaseResponse>(Url(MotorVehicleRecord, CandidateId), requestInfo);
            return true;
        }

        public async Task<DriverLicenseCriteriaResponse> GetCheckrDriversLicenseValidationCriteriaAsync()
        {
            return await Get<DriverLicenseCriteriaResponse>(Url(DriversLicenseCriteria, CandidateId));
        }

        public async Task<ValidateDriverLicenseResponse> ValidateDriversLicenseAsync(string driversLicenseNumber, string stateOfIssuance)
        {
            // The licence number and issuing state go in an anonymous body.
            return await Post<ValidateDriverLicenseResponse>(Url(ValidateDriversLicense, CandidateId), new { driversLicenseNumber, stateOfIssuance });
        }
        #endregion

        #region I9
        public async Task<I9MasterDetails> GetI9MasterDetails()
        {
            // Copies the three lists of the answer into the app model.
            var response = await Get<I9MasterDetailsResponse>(Url(Profile.I9CitizenshipDetails));
            return new I9MasterDetails
            {
                citizenshipDetails = response.citizenshipDetails,
                countryOfIssuanceDetails = response.countryOfIssuanceDetails,
                signatureInfo = response.signatureInfo
            };
        }

        public async Task<I9VerificationRequest> GetI9VerificationDetails(bool isDocumentRequired = false)
        {
            // The flag goes out as bool.ToString(), so "True" or "False" with a capital letter.
            var response = await Get<I9VerificationResponse>(Url(Profile.I9VerificationDetails, Query("isDocumentRequired", isDocumentRequired.ToString()), CandidateId));
            return Map<I9VerificationRequest>(response);
        }

        public async Task<FormVerifySectionOneResponseBusinessModel> SubmitI9VerificationForm(I9VerificationRequest i9VerificationRequest)
        {
            var response = await Client.PostAsync<I9VerificationRequest, FormVerifySectionOneResponse>(Url(Profile.I9VerificationForm), i9VerificationRequest);
            // Field errors come back in the answer instead of failing the call.
            var result = new FormVerifySectionOneResponseBusinessModel { IsSuccess = response.validationErrors == null || !response.validationErrors.Any() };
            // Only an answer without field errors has its Responses validated. An answer with
            // errors returns them and skips that check.
            if (result.IsSuccess)
            {
                ValidateResponse(response.Responses);
            }
            else
            {
                result.ValidationErrors = response.validationErrors;
            }
            return result;
        }

        public async Task SetSection2Initiated()
        {
            // Posts with no body.
            await Post<BaseResponse>(Url(Profile.InitiateSection2, CandidateId), null);
        }

        public async Task<GenericResponseBusinessModel> SubmitI9Section2Data(I9VerificationSection2RequestBusinessModel section2Details)
        {
            return await Post<GenericResponseBusinessModel>(Url(Profile.I9Section2Submission), section2Details);
        }

        public async Task<I9EFormResponse> GetI9SubmissionDetailsAsync()
        {
            // Unlike the other I9 reads, this answer is returned without a check.
            return await Client.GetAsync<I9EFormResponse>(Url(Profile.I9SubmissionDetails, CandidateId));
        }

        public async Task<I9CandidateMappedStatusBO> GetEvvatraI9StatusAsync()
        {
            var response = await Client.GetAsync<I9CandidateMappedStatusBO>(Url(Profile.I9AdiaStatus, CandidateId));
            ValidateResponse(response.Responses);
            return response;
        }

        /// <summary>
        /// Shared by the list and data look-ups below: it gets the answer, checks its Responses and
        /// returns it whole.
        /// </summary>
        private async Task<GenericI9Response<T>> GetI9<T>(Uri uri)
        {
            var response = await Client.GetAsync<GenericI9Response<T>>(uri);
            ValidateResponse(response.Responses);
            return response;
        }

        public Task<GenericI9Response<IList<I9DocumentTitleData>>> GetI9ListADocTitlesAsync(DraveRel.Enums.CitizenshipEnum citizenship, string workUntilDate)
        {
            // An empty work-until date picks the plain list-A template. Otherwise the alien
            // template gets the date as its second path parameter.
            return string.IsNullOrWhiteSpace(workUntilDate)
                ? GetI9<IList<I9DocumentTitleData>>(Url(Profile.I9ListADocTitles, citizenship.ToString()))
                : GetI9<IList<I9DocumentTitleData>>(Url(Profile.I9ListADocTitlesAlien, citizenship.ToString(), workUntilDate));
        }

        public Task<GenericI9Response<IList<I9DocumentTitleData>>> GetI9ListBDocTitlesAsync(bool showAllListB = true, bool isUnder18 = false)
        {
            // The path takes isUnder18 first and then showAllListB, the reverse of the parameter
            // order, each as "True" or "False".
            return GetI9<IList<I9DocumentTitleData>>(Url(Profile.I9ListBDocTitles, isUnder18.ToString(), showAllListB.ToString()));
        }

        public Task<GenericI9Response<IList<I9DocumentTitleData>>> GetI9ListCDocTitlesAsync(DraveRel.Enums.CitizenshipEnum citizenship, bool isUnder18 = false)
        {
            // isUnder18 comes before the citizenship in the path.
            return GetI9<IList<I9DocumentTitleData>>(Url(Profile.I9ListCDocTitles, isUnder18.ToString(), citizenship.ToString()));
        }

        public Task<GenericI9Response<I9ListADocDataModel>> GetI9ListADocDataAsync(string docCode, string workUntilDate)
        {
            // The work-until date is passed as a path parameter even when it is empty.
            return GetI9<I9ListADocDataModel>(Url(Profile.I9ListAData, docCode, workUntilDate));
        }

        public Task<GenericI9Response<I9ListBDocDataModel>> GetI9ListBDocDataAsync(string docCode)
        {
            return GetI9<I9ListBDocDataModel>(Url(Profile.I9ListBData, docCode));
        }

        public Task<GenericI9Response<I9ListCDocDataModel>> GetI9ListCDocDataAsync(string docCode)
        {
            return GetI9<I9ListCDocDataModel>(Url(Profile.I9ListCData, docCode));
        }
        #endregion

        #region Maps and address look-ups (outside services)
        /// <summary>
        /// Outside look-ups go through the external client, not the profile client.
        /// </summary>
        private static RestClient External => RestClientFactory.Client(AppService.External);

        /// <summary>
        /// Appends the map key as the last query pair, so the pairs must come as name and value in
        /// order. ("latlng", "1.5,2.5") gives latlng=1.5%2C2.5 followed by the key.
        /// </summary>
        private static Task<T> GetExternal<T>(string url, params string[] pairs)
        {
            return External.GetAsyncFromExternalAPI<T>(UriFactory.GetUriGoogle(url, Query(pairs.Concat(new[] { "key", Api.GooglemapsCandidateAndroidSDKKey }).ToArray())));
        }

        /// <summary>
        /// Turns the first geocoding result into an address: each part is read from the component
        /// of that type.
        /// </summary>
        private static FormattedAddress ToAddress(GoogleMapLocationResponse response)
        {
            // Only the first result is used. With none, the address carries just the answer's
            // status, which is null when the answer itself is null.
            var result = response?.results?.FirstOrDefault();
            if (result == null)
            {
                return new FormattedAddress { status = response?.status };
            }
            // Picks the first component whose types include the given type; it is null when none
            // does.
            AddressComponent Part(string type) => result.address_components?.FirstOrDefault(c => c.types != null && c.types.Contains(type));
            // Line1 joins the street number and route with a space and drops a missing part: "10"
            // and "Main St" give "10 Main St", and a route alone gives "Main St". City falls back
            // to postal_town when locality is missing.
            return new FormattedAddress
            {
                Line1 = string.Join(" ", new[] { Part("street_number")?.long_name, Part("route")?.long_name }.Where(s => !string.IsNullOrEmpty(s))),
                City = Part("locality")?.long_name ?? Part("postal_town")?.long_name,
                County = Part("administrative_area_level_2")?.long_name,
                State = Part("administrative_area_level_1")?.long_name,
                StateCode = Part("administrative_area_level_1")?.short_name,
                Country = Part("country")?.long_name,
                CountryCode = Part("country")?.short_name,
                PostCode = Part("postal_code")?.long_name,
                UnFormattedAddress = result.formatted_address,
                Latitude = result.geometry?.location?.lat.ToString(System.Globalization.CultureInfo.InvariantCulture),
                Longitude = result.geometry?.location?.lng.ToString(System.Globalization.CultureInfo.InvariantCulture),
                placeId = result.place_id,
                status = response.status
            };
        }

        public async Task<FormattedAddress> GetAddress(string latLong)
        {
            return ToAddress(await GetExternal<GoogleMapLocationResponse>(Profile.GetClientLocation, "latlng", latLong));
        }

        public async Task<FormattedAddress> GetLocation(string address)
        {
            return ToAddress(await GetExternal<GoogleMapLocationResponse>(Profile.placeSearchApi, "address", address));
        }

        public async Task<FormattedAddress> GetLocation(string address, string key)
        {
            // The key names the kind of look-up: "placeid" sends the value as a place id, else as an address.
            return ToAddress(await GetExternal<GoogleMapLocationResponse>(Profile.placeSearchApi, key == "placeid" ? "place_id" : "address", address));
        }

        public async Task<FormattedAddress> GetPlaceAndLocation(string address, string country)
        {
            // Restricts the search to one country through components; country "us" is sent as
            // "country%3Aus".
            return ToAddress(await GetExternal<GoogleMapLocationResponse>(Profile.placeSearchApi, "address", address, "components", "country:" + country));
        }

        public async Task<byte[]> GetLocationImage(string lat, string longitude)
        {
            // The static map is centred and marked at the same point, at zoom 15 and 600x300 in
            // size; the image bytes are returned.
            var uri = UriFactory.GetUriGoogle(Profile.StaticImageApi, Query("center", lat + "," + longitude, "zoom", "15", "size", "600x300",
                "markers", lat + "," + longitude, "key", Api.GooglemapsCandidateAndroidSDKKey));
            return await External.GetStreamData(uri);
        }

        public Task<SuggestionList> GetSuggestionList(string SearchString)
        {
            return GetExternal<SuggestionList>(Profile.GetGoogleSuggestonList, "input", SearchString);
        }

        public Task<SuggestionList> GetSuggestionListQuery(string SearchString)
        {
            return GetExternal<SuggestionList>(Profile.GetGoogleSuggestonQueryList, "input", SearchString);
        }

        public Task<SuggestionList> GetSuggestionListFromLatitudeLongitude(string latLong)
        {
            // The same lat/long string is sent both as input and as location.
            return GetExternal<SuggestionList>(Profile.GetGoogleSuggestonQueryList, "input", latLong, "location", latLong);
        }

        public async Task<UKAddressAPIAddressModel> GetSuggestionListForUK(string postCode)
        {
            // The postcode is a path parameter and the API key a query pair, both placed by the
            // URI builder for this address service.
            var uri = UriFactory.GetUriForGetAddressAPI(Profile.GetAddressAPI, Query("api-key", Api.GetAddressAPIKey), new List<string> { postCode });
            // Splitting "A, B, , , , C, D" gives seven trimmed parts: Line1 "A", Line2 "B",
            // TownCity "C", County "D", and Description "A, B, C, D" without the empty parts. A
            // line with fewer parts leaves the later fields null, and a missing address array
            // gives an empty list.
            var response = await External.GetAsyncFromExternalAPI<UKAddressAPIResponse>(uri);
            // Each address arrives as one comma-separated line: line 1-4, locality, town, county.
            return new UKAddressAPIAddressModel
            {
                latitude = response.latitude,
                longitude = response.longitude,
                addresses = (response.addresses ?? new string[0]).Select(a => a.Split(',').Select(p => p.Trim()).ToArray()).Select(p => new UKAddress
                {
                    Line1 = p.ElementAtOrDefault(0),
                    Line2 = p.ElementAtOrDefault(1),
                    Line3 = p.ElementAtOrDefault(2),
                    Line4 = p.ElementAtOrDefault(3),
                    Locality = p.ElementAtOrDefault(4),
                    TownCity = p.ElementAtOrDefault(5),
                    County = p.ElementAtOrDefault(6),
                    Description = string.Join(", ", p.Where(s => !string.IsNullOrEmpty(s)))
                }).ToList()
            };
        }
        #endregion
    }
}
