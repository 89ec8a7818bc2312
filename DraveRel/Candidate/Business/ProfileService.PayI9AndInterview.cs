/*
 * Implements the pay slip, payment, address formatting, I-9 form, interview, master data, rewards
 * and survey operations of the candidate profile service. Most methods either call
 * profileServiceAgent for server data or read and write JSON files through cacheAgent, and they
 * keep the results in fields shared with the rest of the partial class. Several getters only
 * return what an earlier call stored, so LoadHolidays must run before GetAllHolidays,
 * GetInterviewQuestionnaire before GetInterviewQuestionnaireList, and LoadAppSurveyQuestions
 * before GetAppSurveyQuestions. The I-9 draft lives in "I9VerificationFormData.json" and the
 * interview answers in "InterviewQuestionModelData.json"; each file is cleared once the server
 * accepts the matching submission.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Exceptions;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Models.Request;
using DraveRel.Models.Response;
using DraveRel.ServiceModels;
using DraveRel.Utilities;
using Xamarin.Forms;
using static DraveRel.ServiceModels.InterviewQuestionsResponse;
using UserConsent = DraveRel.ServiceModels.UserConsent;

namespace DraveRel.Candidate.Business
{
    public partial class ProfileService : IProfileService
    {
        /// <summary>
        /// Returns the shared userImageDatas list itself, not a copy, so callers that change it
        /// change the service's state.
        /// </summary>
        public List<UserImageData> GetProfileImageDatas()
        {
            return userImageDatas;
        }

        /// <summary>
        /// With forceupdate false and a non-empty cache, the cached slips are returned whatever
        /// pageNumber is. Only page 1 is ever written to "PaySlipData.json", so the cache holds
        /// first-page data. The server is asked for the requested page only when forced or when the
        /// cache is missing or empty.
        /// </summary>
        public async Task<List<PaySlipModel>> GetPaySlipDetails(int pageNumber, int pageSize, bool forceupdate = false)
        {
            List<PaySlipModel> paySlipModels = new List<PaySlipModel>();
            if (forceupdate)
            {
                paySlipModels = await GetPayslipsfromServerAndSavetoCache(pageNumber, pageSize);
            }
            else
            {
                // Reads the raw server response type, not PaySlipModel, because
                // GetPayslipsfromServerAndSavetoCache stores the response unchanged.
                PaySlipsResponse paySlipsDetails = await cacheAgent.ReadDataFromCache<PaySlipsResponse>("PaySlipData.json", true);
                if (paySlipsDetails != null && paySlipsDetails.payslips != null && paySlipsDetails.payslips.Count > 0)
                {
                    foreach (PaySlipsDetails details in paySlipsDetails.payslips)
                    {
                        paySlipModels.Add(new PaySlipModel(details));
                    }
                }
                else
                {
                    paySlipModels = await GetPayslipsfromServerAndSavetoCache(pageNumber, pageSize);
                }
            }
            return paySlipModels;
        }

        public Task<byte[]> GetLocationImage(string lat, string longitude)
        {
            return profileServiceAgent.GetLocationImage(lat, longitude);
        }

        /// <summary>
        /// Maps each server slip to a PaySlipModel and returns an empty list when the response is
        /// null or has no slips.
        /// </summary>
        private async Task<List<PaySlipModel>> GetPayslipsfromServerAndSavetoCache(int pageNumber, int pageSize)
        {
            List<PaySlipModel> paySlipModels = new List<PaySlipModel>();

            PaySlipsResponse paySlipsDetails = await profileServiceAgent.GetPaySlipDetails(pageNumber, pageSize);
            if (paySlipsDetails != null && paySlipsDetails.payslips != null && paySlipsDetails.payslips.Count > 0)
            {
                foreach (PaySlipsDetails details in paySlipsDetails.payslips)
                {
                    paySlipModels.Add(new PaySlipModel(details));
                }
            }
            // Only the first page is cached and published to PaySlipsDetails. This happens even
            // when the response is null or empty, so an empty first page replaces earlier cached
            // data. Later pages are returned to the caller without being stored.
            if (pageNumber == 1)
            {
                await cacheAgent.SaveDataToCache("PaySlipData.json", paySlipsDetails, true);
                PaySlipsDetails = paySlipModels;
            }
            return paySlipModels;
        }

        /// <summary>
        /// Resets the login-registration flag and empties both profile lists. The null-conditional
        /// calls make this safe to run before either list exists.
        /// </summary>
        public void ClearUserProfiles()
        {
            RegistrationFromLogin = false;
            UserProfiles?.Clear();
            UserProfilesMaster?.Clear();
        }

        /// <summary>
        /// Local state changes only after the server reports success. A failed update leaves
        /// profileDetails, paymentPreferenceDetails and "PaymentPreferenceData.json" as they were.
        /// </summary>
        public async Task<bool> UpdatePaperCheck(PaperCheckDetails paperCheckDetails)
        {
            bool status = await profileServiceAgent.UpdatePaperCheck(paperCheckDetails);
            if (status)
            {
                profileDetails.paymentPreference = paperCheckDetails.paymentPreference;
                // Creates paymentPreferenceDetails on first use so the preference can be cached
                // even if no preference data was loaded before.
                paymentPreferenceDetails = paymentPreferenceDetails == null ? new PaymentPreferenceDetails() : paymentPreferenceDetails;
                paymentPreferenceDetails.paymentPreference = paperCheckDetails.paymentPreference;
                await cacheAgent.SaveDataToCache("PaymentPreferenceData.json", paymentPreferenceDetails, true);
            }
            return status;
        }

        public string FormatDisplayAddress(FormattedAddress formattedAddress, string addressFormatString)
        {
            if (!string.IsNullOrEmpty(addressFormatString) &&
                formattedAddress != null)
            {
                // An empty part becomes the marker "@" so it can be removed afterwards together
                // with the space that follows it. State is filled from StateCode, not from the
                // state name.
                addressFormatString = addressFormatString.Replace("[Street Name]", !string.IsNullOrEmpty(formattedAddress.Line1) ? formattedAddress.Line1.Trim() : "@");
                addressFormatString = addressFormatString.Replace("[Line 2]", !string.IsNullOrEmpty(formattedAddress.Line2) ? formattedAddress.Line2.Trim() : "@");
                addressFormatString = addressFormatString.Replace("[City]", !string.IsNullOrEmpty(formattedAddress.City) ? formattedAddress.City.Trim() : "@");
                addressFormatString = addressFormatString.Replace("[State]", !string.IsNullOrEmpty(formattedAddress.StateCode) ? formattedAddress.StateCode.Trim() : "@");
                addressFormatString = addressFormatString.Replace("[Postal Code]", !string.IsNullOrEmpty(formattedAddress.PostCode) ? formattedAddress.PostCode.Trim() : "@");
                addressFormatString = addressFormatString.Replace("[Country]", !string.IsNullOrEmpty(formattedAddress.Country) ? formattedAddress.Country.Trim() : "@");

                addressFormatString = addressFormatString.Replace("@ ", string.Empty);
                addressFormatString = addressFormatString.Replace("@", string.Empty);
                // In multiline mode, ^\s*$\n removes each line left blank by missing parts, and \r
                // removes carriage returns. For example, "1 Main St\n@\nTown" becomes "1 Main
                // St\n\nTown" after the marker is removed, and then "1 Main St\nTown"; TrimEnd
                // then drops trailing whitespace.
                addressFormatString = System.Text.RegularExpressions.Regex.Replace(addressFormatString, @"^\s*$\n|\r", "", System.Text.RegularExpressions.RegexOptions.Multiline).TrimEnd();
            }
            else
            {
                addressFormatString = string.Empty;
            }
            return addressFormatString;
        }

        /// <summary>
        /// Wraps the chosen date in a request and returns the agent's success flag without changing
        /// any local state.
        /// </summary>
        public async Task<bool> SaveInterviewScheduledDate(DateTime dateTime)
        {
            InterviewScheduleRequest interviewScheduleRequest = new InterviewScheduleRequest()
            {
                scheduledDate = dateTime
            };
            return await profileServiceAgent.ScheduleInterview(interviewScheduleRequest);
        }

        /// <summary>
        /// Returns whatever the last LoadHolidays call stored, or null if it has not run yet.
        /// </summary>
        public HolidayModel GetAllHolidays()
        {
            return holidayDetails;
        }

        public async Task LoadHolidays(DateTimeOffset startDate, DateTimeOffset endDate)
        {
            holidayDetails = await profileServiceAgent.GetAllHolidays(startDate, endDate);
        }

        /// <summary>
        /// Builds the Section 1 request from the draft form and attaches signature consent data.
        /// The device IP and the stored "UniqueId" setting are read once and used for both the
        /// employee and the preparer consent lists.
        /// </summary>
        public async Task<FormVerifySectionOneResponseBusinessModel> SubmitI9VerificationForm(I9VerificationFormDetails i9VerificationFormDetails)
        {
            I9VerificationRequest request = new I9VerificationRequest();
            string ipAddress = DependencyService.Get<global::Core.DependencyServices.IDeviceModelInfo>().GetIPAddress();
            string deviceId = Settings.getSettings("UniqueId");
            request.candidateId = i9VerificationFormDetails.candidateId;
            request.isPreparerNeeded = i9VerificationFormDetails.isPreparerNeeded;
            request.candidateDetails = i9VerificationFormDetails.candidateDetails;
            request.citizenshipAttestationDetails = i9VerificationFormDetails.citizenshipAttestationDetails;
            // Replaces any consent attributes in the draft with a new list stamped with the
            // current time. This assumes citizenshipAttestationDetails is not null.
            request.citizenshipAttestationDetails.userConsentAttributes = SetI9VerificationUserConsent(i9VerificationFormDetails.EmployeeAttestationESign, deviceId, ipAddress);
            request.preparerDetails = i9VerificationFormDetails.preparerDetails;
            // The preparer consent list is set only when preparerDetails is present.
            if (request.preparerDetails != null)
            {
                request.preparerDetails.preparerConsentAttributes = SetI9VerificationUserConsent(i9VerificationFormDetails.PreparerESign, deviceId, ipAddress);
            }
            request.agentDetails = i9VerificationFormDetails.agentDetails;
            request.documentDetails = i9VerificationFormDetails.documentDetails;
            request.isEdit = i9VerificationFormDetails.IsEdit;

            FormVerifySectionOneResponseBusinessModel responseModel = new FormVerifySectionOneResponseBusinessModel();
            // Both catch blocks log and rethrow, so CandidateDisabledException and every other
            // failure reach the caller, and the cache is not cleared.
            try
            {
                responseModel = await profileServiceAgent.SubmitI9VerificationForm(request);
            }
            catch (CandidateDisabledException ex)
            {
                Logger.Log("Rethrown Exception", ex);
                throw ex;
            }
            catch (Exception ex)
            { 
                Logger.Log("Rethrown Exception", ex);
                throw ex;
            }
            // The draft cache is cleared only on a successful response. After that, the next
            // non-forced GetI9VerificationDetails rebuilds the form from the profile.
            if (responseModel.IsSuccess)
            {
                ClearI9CacheDetails();
            }
            return responseModel;
        }

        /// <summary>
        /// Passes the Section 2 data straight to the agent. Failures are logged, and the bare throw
        /// rethrows them with their original stack.
        /// </summary>
        public async Task<GenericResponseBusinessModel> SubmitI9Section2(I9VerificationSection2RequestBusinessModel section2Details)
        {
            try
            {
                return await profileServiceAgent.SubmitI9Section2Data(section2Details);
            }
            catch(Exception ex)
            {
                Logger.Log("Rethrown Exception", ex);
                throw;
            }
           
        }

        /// <summary>
        /// Deletes the cached Section 1 draft. The in-memory I9VerificationFormDetails is left
        /// untouched.
        /// </summary>
        public void ClearI9CacheDetails()
        {
            cacheAgent.ClearCache("I9VerificationFormData.json");
        }

        /// <summary>
        /// A forced call reloads from the server and overwrites the draft cache through
        /// GetFormatedI9VerificationFormDetails. Otherwise the cached draft is used, and if none
        /// exists a new one is built from profile details, which this method does not cache.
        /// </summary>
        public async Task<I9VerificationFormDetails> GetI9VerificationDetails(bool forceUpdate = false, bool isDocumentRequired = false)
        {
            if (forceUpdate)
            {
                I9VerificationRequest i9VerificationRequest = await profileServiceAgent.GetI9VerificationDetails(false);
                I9VerificationFormDetails = await GetFormatedI9VerificationFormDetails(i9VerificationRequest);
            }
            else
            {
                I9VerificationFormDetails = await cacheAgent.ReadDataFromCache<I9VerificationFormDetails>("I9VerificationFormData.json", true);
                if (I9VerificationFormDetails == null)
                {
                    I9VerificationFormDetails = new I9VerificationFormDetails();
                    I9VerificationFormDetails = await SetI9VerificationPersonalDetails();
                }
                // Only the non-forced path copies the candidate details into
                // i9FormCandidateDetails. This copy is separate from the form, so edits made
                // through SaveTempI9FormHomeAddress do not touch the form until the caller merges
                // them.
                i9FormCandidateDetails = global::Core.Common.CloneObjectSerializable(I9VerificationFormDetails.candidateDetails);
            }
            return I9VerificationFormDetails;
        }

        public async Task SetSection2Initiated()
        {
            await profileServiceAgent.SetSection2Initiated();
        }

        public async Task<I9EFormResponse> GetI9SubmissionDetailsAsync()
        {
            return await profileServiceAgent.GetI9SubmissionDetailsAsync();
        }

        /// <summary>
        /// Returns true only when a non-null form was written. A null form returns false without
        /// touching the cache, and a cache failure is logged and also returns false.
        /// </summary>
        public async Task<bool> UpdateI9VerificationInCache(I9VerificationFormDetails i9VerificationFormDetails)
        {
            bool result = false;
            try
            {
                if (i9VerificationFormDetails != null)
                {
                    await cacheAgent.SaveDataToCache("I9VerificationFormData.json", i9VerificationFormDetails, true);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("UpdateI9VerificationInCache", ex, AppLogLevel.Error, ErrorInducedIn.CacheUtils);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Goes to the server when forced or when nothing is held in memory, and caches the result.
        /// When a copy is already held, it is replaced by what "I9MasterData.json" contains.
        /// </summary>
        public async Task<I9MasterDetails> GetI9MasterDetails(bool forceUpdate = false)
        {
            if (forceUpdate || i9MasterDetails == null)
            {
                i9MasterDetails = await profileServiceAgent.GetI9MasterDetails();
                await cacheAgent.SaveDataToCache("I9MasterData.json", i9MasterDetails, true);
            }
            else
            {
                i9MasterDetails = await cacheAgent.ReadDataFromCache<I9MasterDetails>("I9MasterData.json", true);
            }
            return i9MasterDetails;
        }

        /// <summary>
        /// Converts a server I-9 record into the form model and always saves the result to the
        /// draft cache. A null record therefore caches an empty form.
        /// </summary>
        private async Task<I9VerificationFormDetails> GetFormatedI9VerificationFormDetails(I9VerificationRequest i9VerificationRequest)
        {
            I9VerificationFormDetails i9VerificationFormDetails = new I9VerificationFormDetails();
            if (i9VerificationRequest != null)
            {
                i9VerificationFormDetails.candidateId = i9VerificationRequest.candidateId;
                i9VerificationFormDetails.candidateDetails = i9VerificationRequest.candidateDetails;
                i9VerificationFormDetails.citizenshipAttestationDetails = i9VerificationRequest.citizenshipAttestationDetails;
                i9VerificationFormDetails.preparerDetails = i9VerificationRequest.preparerDetails;
                i9VerificationFormDetails.agentDetails = i9VerificationRequest.agentDetails;
                // The e-signature defaults to "firstName lastName" from the record; for example
                // "A" and "B" give "A B". It is empty when the related details are absent.
                i9VerificationFormDetails.EmployeeAttestationESign = i9VerificationRequest.candidateDetails != null ? i9VerificationRequest.candidateDetails.firstName + " " + i9VerificationRequest.candidateDetails.lastName : string.Empty;
                i9VerificationFormDetails.PreparerESign = i9VerificationRequest.preparerDetails != null ? i9VerificationRequest.preparerDetails.firstName + " " + i9VerificationRequest.preparerDetails.lastName : string.Empty;
                i9VerificationFormDetails.documentDetails = i9VerificationRequest.documentDetails;
            }
            await cacheAgent.SaveDataToCache("I9VerificationFormData.json", i9VerificationFormDetails, true);

            return i9VerificationFormDetails;
        }

        /// <summary>
        /// Returns four key/value consents in a fixed order: name, ipAddress, date and deviceId.
        /// The date is local time formatted as year-month-day, full weekday name and 24-hour time.
        /// </summary>
        private List<UserConsent> SetI9VerificationUserConsent(string eSign, string deviceId, string ipAddress)
        {
            UserConsent nameUserConsent = new UserConsent { key = "name", value = eSign };
            UserConsent ipAddressConsent = new UserConsent { key = "ipAddress", value = ipAddress };
            UserConsent signDateConsent = new UserConsent { key = "date", value = DateTime.Now.ToString("yyyy-MM-dd dddd HH:mm:ss") };
            UserConsent deviceIdConsent = new UserConsent { key = "deviceId", value = deviceId };

            List<UserConsent> userConsentAttributes = new List<UserConsent>() { nameUserConsent, ipAddressConsent, signDateConsent, deviceIdConsent };

            return userConsentAttributes;
        }

        /// <summary>
        /// Builds a new draft from the candidate profile, fetching the profile with the stored
        /// "candidateId" only when profileDetails has not been loaded. The fetched profile is kept
        /// in profileDetails for later calls.
        /// </summary>
        private async Task<I9VerificationFormDetails> SetI9VerificationPersonalDetails()
        {
            I9VerificationFormDetails i9VerificationFormDetails = new I9VerificationFormDetails();
            if (profileDetails == null)
            {
                string candidateId = Settings.getSettings("candidateId");
                profileDetails = await profileServiceAgent.GetProfileDetails(candidateId);

            }
            // Only the first letter of the middle name is kept, as an initial; an empty or null
            // middle name gives an empty string.
            i9VerificationFormDetails.candidateDetails = new I9FormCandidateDetails
            {
                firstName = profileDetails.FirstName,
                middleName = !string.IsNullOrEmpty(profileDetails.MiddleName) ? profileDetails.MiddleName.Substring(0, 1) : string.Empty,
                lastName = profileDetails.LastName,
                dateOfBirth = Convert.ToDateTime(profileDetails.DateOfBirth),
                email = profileDetails.Email,
                telephonenumber = profileDetails.phoneNumberWithoutExtension
            };


            if (profileDetails.FormattedAddress != null)
            {
                i9VerificationFormDetails.candidateDetails.apartment = profileDetails.FormattedAddress.Line2;
                i9VerificationFormDetails.candidateDetails.street = profileDetails.FormattedAddress.Line1;
                i9VerificationFormDetails.candidateDetails.city = profileDetails.FormattedAddress.City;
                var stateList = StateList.GetStateList().Values.ToArray();
                var stateListCount = StateList.GetStateList().Count;
                // Looks up the profile's state name among the values of the state list and uses
                // the key at the same position. For example, a match at index 4 yields the key of
                // the fifth entry. A name that is not found falls back to the last entry's key.
                int stateListIndex = stateList.Contains(profileDetails.FormattedAddress.State) ? Array.IndexOf(StateList.GetStateList().Values.ToArray(), profileDetails.FormattedAddress.State) : stateListCount - 1;
                i9VerificationFormDetails.candidateDetails.state = StateList.GetStateList().ElementAt(stateListIndex).Key;
                i9VerificationFormDetails.candidateDetails.zipCode = profileDetails.FormattedAddress.PostCode;
            }

            return i9VerificationFormDetails;
        }

        /// <summary>
        /// Updates the working copy created by GetI9VerificationDetails with a newly entered home
        /// address. The state field takes the address's StateCode.
        /// </summary>
        public void SaveTempI9FormHomeAddress(FormattedAddress address)
        {
            if (I9FormCandidateDetails == null) { I9FormCandidateDetails = new I9FormCandidateDetails(); }

            i9FormCandidateDetails.apartment = address.Line2;
            i9FormCandidateDetails.street = address.Line1;
            i9FormCandidateDetails.city = address.City;
            i9FormCandidateDetails.zipCode = address.PostCode;
            i9FormCandidateDetails.state = address.StateCode;
        }

        public string TryGetToken()
        {
            return profileServiceAgent.TryGetToken();
        }

        /// <summary>
        /// Always replaces InterviewQuestionnaireList. A null or empty response leaves an empty
        /// list, not the previous questions.
        /// </summary>
        public async Task GetInterviewQuestionnaire()
        {
            InterviewQuestionsResponse interviewQuestionsResponse = await profileServiceAgent.GetInterviewQuestionnaire();
            List<InterviewQuestionnaire> list = new List<InterviewQuestionnaire>();
            if (interviewQuestionsResponse != null && interviewQuestionsResponse.questionForms != null && interviewQuestionsResponse.questionForms.Count > 0)
            {
                foreach (QuestionForm questionForm in interviewQuestionsResponse.questionForms)
                {
                    InterviewQuestionnaire interviewQuestionnaire = new InterviewQuestionnaire();
                    interviewQuestionnaire.slNo = questionForm.serialNumber;
                    interviewQuestionnaire.questionId = questionForm.questionId;
                    interviewQuestionnaire.question = questionForm.question;
                    interviewQuestionnaire.questionType = questionForm.questionType;
                    interviewQuestionnaire.prefferedAnswers = questionForm.preferredAnswers;

                    list.Add(interviewQuestionnaire);
                }
            }
            InterviewQuestionnaireList = list;
        }

        /// <summary>
        /// Never returns null; when no questions are loaded, callers get a new empty list.
        /// </summary>
        public List<InterviewQuestionnaire> GetInterviewQuestionnaireList()
        {
            if (InterviewQuestionnaireList != null && InterviewQuestionnaireList.Count > 0)
            {
                return InterviewQuestionnaireList;
            }
            return new List<InterviewQuestionnaire>();
        }

        /// <summary>
        /// Upserts one answer, matched by questionId. It first makes sure the saved answers are
        /// loaded from the cache, so earlier answers are not lost, then writes all answers back to
        /// "InterviewQuestionModelData.json".
        /// </summary>
        public async Task UpdateInterViewDataInCache(string slNo, string questionId, string question, List<string> prefferedAnswers)
        {
            await GetAllSubmittedQuestionsFromCache();
            // If the questionId already exists, only its preferredAnswers are replaced, and its
            // serial number and question text stay as first saved.
            var question1 = SubmitInterviewData.questionForms.Where(q => q.questionId == questionId);
            if (question1 != null && question1.Any())
            {
                SubmitInterviewData.questionForms.FirstOrDefault(q => q.questionId == questionId).preferredAnswers = prefferedAnswers;
            }
            else
            {
                SubmitInterviewModel.QuestionForm questionForm = new SubmitInterviewModel.QuestionForm();
                questionForm.serialNumber = slNo;
                questionForm.questionId = questionId;
                questionForm.question = question;
                questionForm.preferredAnswers = prefferedAnswers;
                SubmitInterviewData.questionForms.Add(questionForm);
            }
            await cacheAgent.SaveDataToCache("InterviewQuestionModelData.json", SubmitInterviewData, false);
        }

        public SubmitInterviewModel GetAllSubmittedQuestions()
        {
            return SubmitInterviewData;
        }

        /// <summary>
        /// Loads from the cache only when no answers are held in memory, so answers in memory take
        /// priority over the file. The empty list is assigned first so that questionForms is
        /// non-null even when the cache is missing.
        /// </summary>
        public async Task GetAllSubmittedQuestionsFromCache()
        {
            if (SubmitInterviewData.questionForms == null || SubmitInterviewData.questionForms.Count == 0)
            {
                SubmitInterviewData.questionForms = new List<SubmitInterviewModel.QuestionForm>();
                var submitInterview = await cacheAgent.ReadDataFromCache<SubmitInterviewModel>("InterviewQuestionModelData.json", false);
                if (submitInterview != null)
                {
                    SubmitInterviewData = submitInterview;
                }
            }
        }

        /// <summary>
        /// Sends nothing when there are no answers. Otherwise it attaches one tag with one step
        /// carrying the given ids, the fixed status 14 and the current time.
        /// </summary>
        public async Task SubmitInterview(string tagId, string stepId)
        {
            if (SubmitInterviewData != null && SubmitInterviewData.questionForms != null && SubmitInterviewData.questionForms.Count > 0)
            {
                // The tags list is recreated on each call, so a retried submission carries a
                // single tag, not an extra one.
                SubmitInterviewData.tags = new List<SubmitInterviewModel.Tag>();
                SubmitInterviewModel.Tag tag = new SubmitInterviewModel.Tag();
                tag.definitionId = tagId;
                tag.steps = new List<SubmitInterviewModel.Step>();
                SubmitInterviewModel.Step step = new SubmitInterviewModel.Step();
                step.stepId = stepId;
                step.status = 14;
                step.date = DateTimeOffset.Now.ToString();
                tag.steps.Add(step);
                SubmitInterviewData.tags.Add(tag);

                // On success the answer cache is deleted and the in-memory model reset. On failure
                // both are kept so the answers can be submitted again.
                if (await profileServiceAgent.SubmitInterview(SubmitInterviewData))
                {
                    cacheAgent.ClearCache("InterviewQuestionModelData.json");
                    SubmitInterviewData = new SubmitInterviewModel();
                }
            }
        }

        /// <summary>
        /// Each shared list is replaced only when its section is present, and for most sections
        /// only when it is non-empty. Missing sections keep the values from earlier calls.
        /// </summary>
        public void SetMasterDataLists(MasterResponse masterData)
        {
            if (masterData != null)
            {
                #region ReasonCode
                if (masterData.reasonCodeDefinitions != null && masterData.reasonCodeDefinitions.reasonCodeList != null && masterData.reasonCodeDefinitions.reasonCodeList.Count() != 0)
                {
                    // Reason codes are picked by exact type name, and Find takes the first
                    // matching entry if a type occurs more than once.
                    ReasonCodeList lstWithDrawReason = masterData.reasonCodeDefinitions.reasonCodeList.Find(r => r.type == "Withdraw");
                    if (lstWithDrawReason != null)
                    {
                        WithdrawalReasonsList = lstWithDrawReason.codes;
                    }

                    ReasonCodeList lstDeclineReason = masterData.reasonCodeDefinitions.reasonCodeList.Find(r => r.type == "Decline");
                    if (lstDeclineReason != null)
                    {
                        DeclineReasonsList = lstDeclineReason.codes;
                    }
                    ReasonCodeList lstCandidateCancelReason = masterData.reasonCodeDefinitions.reasonCodeList.Find(r => r.type == "CandidateCancelReasonCodes");
                    if (lstCandidateCancelReason != null)
                    {
                        CandidateShiftCancelReasonList = lstCandidateCancelReason.codes;
                    }
                    ReasonCodeList lstCandidatePassReason = masterData.reasonCodeDefinitions.reasonCodeList.Find(r => r.type == "CandidatePassReasonCodes");
                    if (lstCandidatePassReason != null)
                    {
                        CandidatePassReasonList = lstCandidatePassReason.codes;
                    }
                }
                #endregion

                if (masterData.supportedIdCardDefinitions != null && masterData.supportedIdCardDefinitions.idProof != null && masterData.supportedIdCardDefinitions.idProof.Count() != 0)
                {
                    IDCardMasterdetails = masterData.supportedIdCardDefinitions.idProof;
                }
                if (masterData.stateLevelDocuments != null && masterData.stateLevelDocuments.Count() != 0)
                {
                    StateLevelDocumentsList = masterData.stateLevelDocuments;
                }
                if (masterData.feedbackCodeList != null)
                {
                    FeedbackCodeLists = masterData.feedbackCodeList;
                }

                if (masterData.notificationDurations != null && masterData.notificationDurations.Count() != 0)
                {
                    NotificationTimeList = masterData.notificationDurations;
                }

                if (masterData.rewards != null)
                {
                    RewardsMasterDetails = masterData.rewards;
                }
                if (masterData.supportFaq != null)
                {
                    SupportModel = masterData.supportFaq;
                }
            }
        }

        /// <summary>
        /// Tries the server first. Only NotConectedToAnyNetworkException falls back to the cached
        /// rewards, while any other server error goes to the caller. A failure while reading the
        /// cache is logged and rethrown.
        /// </summary>
        public async Task<RewardsModel> GetRewardsDetails()
        {
            try
            {
                return await GetRewardsfromServerAndSavetoCache();
            }
            catch (NotConectedToAnyNetworkException)
            {
                try
                {
                    return await GetRewardsDataFromCache();
                }
                catch (Exception ex1)
                {
                    Logger.Log("Ignored Exception", ex1);
                    throw;
                }
            }
        }

        /// <summary>
        /// Maps the cached rewards fields into a new model. When "RewardsData.json" cannot be read
        /// into a response, an empty model is returned.
        /// </summary>
        private async Task<RewardsModel> GetRewardsDataFromCache()
        {
            RewardsModel rewardsDetails = new RewardsModel();

            RewardsResponse rewardsResponse = await cacheAgent.ReadDataFromCache<RewardsResponse>("RewardsData.json", true);
            if (rewardsResponse != null)
            {
                rewardsDetails.CandidateId = rewardsResponse.candidateId;
                rewardsDetails.CurrentTier = rewardsResponse.currentTier;
                rewardsDetails.NextTier = rewardsResponse.nextTier;
                rewardsDetails.CurrentPoints = rewardsResponse.currentPoints;
                rewardsDetails.NextPoints = rewardsResponse.nextPoints;
                rewardsDetails.ReferralUrl = rewardsResponse.referralUrl;
            }
            return rewardsDetails;
        }

        /// <summary>
        /// The mapped model is cached and published to RewardsDetails only when the server returns
        /// data; otherwise an empty model is returned and nothing changes.
        /// </summary>
        private async Task<RewardsModel> GetRewardsfromServerAndSavetoCache()
        {
            RewardsModel rewardsDetails = new RewardsModel();

            RewardsResponse rewardsResponse = await profileServiceAgent.GetRewardsDetails();
            if (rewardsResponse != null)
            {
                rewardsDetails.CandidateId = rewardsResponse.candidateId;
                rewardsDetails.CurrentTier = rewardsResponse.currentTier;
                rewardsDetails.NextTier = rewardsResponse.nextTier;
                rewardsDetails.CurrentPoints = rewardsResponse.currentPoints;
                rewardsDetails.NextPoints = rewardsResponse.nextPoints;
                rewardsDetails.ReferralUrl = rewardsResponse.referralUrl;
                await cacheAgent.SaveDataToCache("RewardsData.json", rewardsDetails, true);
                RewardsDetails = rewardsDetails;
            }
            return rewardsDetails;
        }

        /// <summary>
        /// Joins phoneCode and the number without a separator; for example, code 1 and "5551234567"
        /// give "15551234567". Returns an empty string when there is no profile or number.
        /// </summary>
        public string GetPhoneNo()
        {
            return profileDetails == null || profileDetails.phoneNumberWithoutExtension == null ? string.Empty : (profileDetails.phoneCode.ToString() + profileDetails.phoneNumberWithoutExtension);
        }

        public string GetEmail()
        {
            return profileDetails == null || profileDetails.Email == null ? string.Empty : profileDetails.Email;
        }

        public void ClearCacheData(string fileName)
        {
            cacheAgent.ClearCache(fileName);
        }

        /// <summary>
        /// Returns 0 when the "candidateReferralId" setting is missing, empty or not an integer,
        /// because TryParse leaves 0 on failure.
        /// </summary>
        public int GetReferralIdFromCache()
        {
            int ReferralId = 0;
            string strReferralId = Settings.getSettings("candidateReferralId");
            if (!string.IsNullOrEmpty(strReferralId))
            {
                int.TryParse(strReferralId, out ReferralId);
            }
            return ReferralId;
        }

        /// <summary>
        /// The survey list is replaced only when the server returns at least one question; an empty
        /// response keeps the earlier list.
        /// </summary>
        public async Task LoadAppSurveyQuestions()
        {
            SurveyQuestionsResponse surveyQuestions = await profileServiceAgent.GetAppSurveyQuestions();

            if (surveyQuestions != null && surveyQuestions.surveyQuestions != null && surveyQuestions.surveyQuestions.Any())
            {
                surveyQuestionsList = new List<MutipleSurveyQuestions>();
                foreach (var item in surveyQuestions.surveyQuestions)
                {
                    surveyQuestionsList.Add(new MutipleSurveyQuestions()
                    {
                        Question = item.question,
                        QuestionId = item.questionId,
                        ScaleValues = item.scaleValues,
                        Type = item.type
                    });
                }
            }
        }

        /// <summary>
        /// Returns the shared list itself, which PostAppSurveyResponses shrinks as answers are
        /// posted.
        /// </summary>
        public List<MutipleSurveyQuestions> GetAppSurveyQuestions()
        {
            return surveyQuestionsList;
        }

        /// <summary>
        /// Removes the answered question from the local list only after the post completes. If the
        /// post throws, the question stays. If no question matches the type and id, Remove receives
        /// null and nothing is removed.
        /// </summary>
        public async Task PostAppSurveyResponses(int scale, int surveyType, string questionId)
        {
            await profileServiceAgent.PostAppSurveyResponses(scale, surveyType, questionId);
            surveyQuestionsList.Remove(surveyQuestionsList.FirstOrDefault(x => x.Type == surveyType && x.QuestionId == questionId));
        }

        /// <summary>
        /// Reports whether a support section was resolved and returns the agent's result without
        /// caching anything.
        /// </summary>
        public async Task<bool> UpdateSupportPageStatus(int sectionId, SupportStatus supportStatus)
        {
            var response = await profileServiceAgent.UpdateSupportPageStatus(new SupportRequest { faqSectionId = sectionId, isResolved = supportStatus });
            return response;
        }
    }
}
