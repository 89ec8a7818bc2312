/*
 * Coordinates the candidate's I-9 work by pairing profile service calls with a local cache.
 * Section 1 form data is kept under its own cache key with the vault flag set, while the current
 * page and the workflow status use separate keys without it. Submissions return either the
 * service's response or a list of readable error strings, instead of throwing for validation or
 * upload failures. The List A, B and C loaders fetch raw titles or document data, drop placeholder
 * and receipt entries, and map each code to an enum through a converter; they report to Crashes
 * and throw when a code does not map or nothing is left. SetSection2Initiated chains a server call
 * with updates to both the cached step and the cached status.
 */
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Data;
using DraveRel.Controller.Interfaces;
using DraveRel.Converter.I9;
using DraveRel.Enums;
using DraveRel.Models;
using DraveRel.Models.Response;
using DraveRel.ServiceModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using DraveRel.Models.Request;
using Microsoft.AppCenter.Crashes;

namespace DraveRel.Controllers
{
    /// <summary>
    /// Drives the candidate through the I-9 flow: caches section 1 and the current step, submits
    /// sections and documents, loads the List A/B/C document choices and maps the server status to
    /// EvvatraI9Status.
    /// </summary>
    public class I9Controller : II9Controller
    {
        /// <summary>
        /// Shared by the section 1, current step and workflow status helpers; each save method and
        /// its read method must use the same key and vault flag to see each other's data.
        /// </summary>
        private readonly ICacheServiceAgent _cacheServiceAgent;
        /// <summary>
        /// Used for submissions and the section 2 start; GetI9WorkflowStep goes through
        /// ProfileService.Instance() instead of this field.
        /// </summary>
        private readonly IProfileService _profileService;
        /// <summary>
        /// Supplies the raw List A/B/C titles and document data and the server's mapped I-9 status.
        /// </summary>
        private readonly IProfileServiceAgent _profileServiceAgent;

        /// <summary>
        /// Marked obsolete with error set to true, so any compiled call to this constructor fails
        /// the build.
        /// </summary>
        [Obsolete("Please use the dependency injection constructor", true)]
        public I9Controller()
            : this(ProfileService.Instance(),
                   DependencyService.Resolve<ICacheServiceAgent>(),
                   DependencyService.Resolve<IProfileServiceAgent>())
        {
        }

        public I9Controller(IProfileService profileService,
                            ICacheServiceAgent cacheServiceAgent,
                            IProfileServiceAgent profileServiceAgent)
        {
            // Each dependency is checked here, so a missing registration fails at construction
            // instead of on the first I-9 call.
            _profileService = profileService ?? throw new ArgumentNullException(nameof(profileService));
            _cacheServiceAgent = cacheServiceAgent ?? throw new ArgumentNullException(nameof(cacheServiceAgent));
            _profileServiceAgent = profileServiceAgent ?? throw new ArgumentNullException(nameof(profileServiceAgent));
        }

        public async Task SaveSection1DetailsToCacheAsync(I9VerificationFormDetails section1Details)
        {
            // Saved with saveToVauld true; GetSection1DetailsFromCacheAsync reads with the same
            // key and true, and the two must stay in step.
            await _cacheServiceAgent.SaveDataToCache("I9Section1Data", section1Details, saveToVauld: true);
        }

        public async Task<I9VerificationFormDetails> GetSection1DetailsFromCacheAsync()
        {
            return await _cacheServiceAgent.ReadDataFromCache<I9VerificationFormDetails>("I9Section1Data", true);
        }

        /// <summary>
        /// Sets the edit flag, strips non-digits from the A-numbers, then submits; the object
        /// passed in is changed in place, so the caller sees the cleaned numbers afterwards.
        /// section1Details and its citizenshipAttestationDetails must be non-null, since
        /// correctANumbers reads them without checks.
        /// </summary>
        public async Task<FormVerifySectionOneResponseBusinessModel> SubmitSection1DetailsAsync(I9VerificationFormDetails section1Details, bool isEdit)
        {
            section1Details.IsEdit = isEdit;
            correctANumbers(section1Details);
            return await _profileService.SubmitI9VerificationForm(section1Details);
        }

        /// <summary>
        /// Keeps only digit characters in both A-number fields, e.g. "A-123 456 789" becomes
        /// "123456789"; blank or whitespace values are left as they are. char.IsDigit also accepts
        /// non-ASCII decimal digits.
        /// </summary>
        private void correctANumbers(I9VerificationFormDetails section1Details)
        {
            if (!string.IsNullOrWhiteSpace(section1Details.citizenshipAttestationDetails.alienNumber))
            {
                var aNumbers = new string(section1Details.citizenshipAttestationDetails.alienNumber.Where(char.IsDigit).ToArray());
                section1Details.citizenshipAttestationDetails.alienNumber = aNumbers;
            }

            if (!string.IsNullOrWhiteSpace(section1Details.citizenshipAttestationDetails.lprAlienNumber))
            {
                var aNumbers = new string(section1Details.citizenshipAttestationDetails.lprAlienNumber.Where(char.IsDigit).ToArray());
                section1Details.citizenshipAttestationDetails.lprAlienNumber = aNumbers;
            }
        }

        public async Task<I9EFormResponse> GetI9SubmissionDetailsAsync()
        {
            return await _profileService.GetI9SubmissionDetailsAsync();
        }

        /// <summary>
        /// Returns the same submission details call; no separate history request is made.
        /// </summary>
        public Task<I9EFormResponse> GetI9ApiHistoryAsync() => GetI9SubmissionDetailsAsync();

        /// <summary>
        /// Server call first, then the cached step, then the cached status; if the server call
        /// throws, neither cache entry changes.
        /// </summary>
        public async Task SetSection2Initiated()
        {
            await _profileService.SetSection2Initiated();
            await UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.Section2_TrustedFriendNeeded);
            await UpdateCurrentCachedEvvatraI9Status(EvvatraI9Status.Section2_Initiated);
        }

        public async Task<List<string>> SubmitI9Section2Async(I9VerificationSection2RequestBusinessModel section2Details)
        {
            var errors = new List<string>();

            // Success gives an empty list; otherwise each validation error becomes "field:
            // message", e.g. field lastName with message Required gives "lastName: Required". A
            // failed response with no validation errors also gives an empty list, and
            // ValidationErrors must be non-null when IsSuccess is false.
            GenericResponseBusinessModel section2Response = await _profileService.SubmitI9Section2(section2Details);
            if (section2Response.IsSuccess)
            {
                return new List<string>();
            }

            foreach (ValidationInput validationError in section2Response.ValidationErrors)
            {
                errors.Add($"{validationError.field}: {validationError.message}");
            }

            return errors;

        }

        /// <summary>
        /// Any exception from the upload is caught and turned into one prefixed message, so the
        /// list has no entries on success and exactly one on failure.
        /// </summary>
        public async Task<List<string>> SubmitI9VerificationDocumentAsync(Candidate.Models.DocumentRequest documentRequest)
        {
            var errors = new List<string>();

            try
            {
                await _profileService.UploadI9VerificationFormDocument(documentRequest);
            }
            catch (Exception ex)
            {
                var errorMessage = "Verification image upload error: " + ex.Message;
                errors.Add(errorMessage);
            }

            return errors;
        }

        public async Task UpdateI9CurrentStepAsync(I9CurrentI9PageEnum currentI9Page)
        {
            // Cached without the vault; GetI9CurrentStepAsync reads the same key with the same
            // flag.
            await _cacheServiceAgent.SaveDataToCache(
                "I9CurrentStep",
                currentI9Page,
                saveToVauld: false);
        }

        public async Task<I9CurrentI9PageEnum> GetI9CurrentStepAsync()
        {
            return await _cacheServiceAgent.ReadDataFromCache<I9CurrentI9PageEnum>("I9CurrentStep", false);
        }

        /// <summary>
        /// Skips blank codes, the two combined List B/C entries and any code starting with
        /// "Receipt" in any case, then converts each remaining code to ListADocTypeEnum and copies
        /// the title fields into the returned model.
        /// </summary>
        public async Task<IList<I9ListADocTitleDataModel>> GetI9ListADocTitlesAsync(CitizenshipEnum citizenship, string workUntilDate)
        {
            var listADocumentTitles = await _profileServiceAgent.GetI9ListADocTitlesAsync(citizenship, workUntilDate);

            var response = new List<I9ListADocTitleDataModel>();
            var docTitleConverter = new I9ListADocTypeToDocPkConverter();
            foreach (var docTitle in listADocumentTitles.Data)
            {
                if (string.IsNullOrWhiteSpace(docTitle.Code) || docTitle.Code == "List B, C Documents" || docTitle.Code == "Refugee/Asylee w/List B and C Documents" || docTitle.Code.StartsWith("Receipt", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                var docType = docTitleConverter.ConvertBack(docTitle.Code);

                // NoDocSelected from the converter marks an unknown code; it is reported to
                // Crashes and thrown, so one unknown code fails the whole list.
                if (docType == ListADocTypeEnum.NoDocSelected)
                {
                    var ex = new InvalidOperationException("An error occurred while setting/converting the List A document enum value: " + docTitle.Code);
                    Crashes.TrackError(ex);
                    throw ex;
                }

                response.Add(new I9ListADocTitleDataModel()
                {
                    Code = docTitle.Code,
                    Text = docTitle.Text,
                    RegexFormat = docTitle.RegexFormat,
                    ErrorMessage = docTitle.ErrorMessage,
                    EnumValue = docType,
                });
            }

            // A server list that is empty, or whose every entry was skipped, is also reported and
            // thrown.
            if (response.Any())
            {
                return response;
            }

            var noResponseError = new InvalidOperationException("Expected List A documents but received none");
            Crashes.TrackError(noResponseError);
            throw noResponseError;
        }

        public async Task<I9ListADocDataModel> GetI9ListADocDataAsync(ListADocTypeEnum docType, string workUntilDate)
        {
            // A blank work-until date is sent as "N/A".
            var getListADocDataResponse = await _profileServiceAgent.GetI9ListADocDataAsync(new I9ListADocTypeToDocPkConverter().Convert(docType), string.IsNullOrWhiteSpace(workUntilDate) ? "N/A" : workUntilDate);
            if (getListADocDataResponse == null || getListADocDataResponse.Data == null)
            {
                throw new InvalidOperationException($"{docType}: Expected List A document data but received null value");
            }
            var docTitleConverter = new I9ListADocTitleToDocPkConverter();
            // A missing second or third title list is treated as empty; each entry gets its enum
            // value set on the returned data itself.
            foreach (var doc2 in getListADocDataResponse.Data?.ListADocumentTitles2 ?? new List<I9ListADoc2Or3TitleModel>())
            {
                doc2.EnumValue = docTitleConverter.ConvertBack(doc2.Code);
            }

            foreach (var doc3 in getListADocDataResponse.Data?.ListADocumentTitles3 ?? new List<I9ListADoc2Or3TitleModel>())
            {
                doc3.EnumValue = docTitleConverter.ConvertBack(doc3.Code);
            }

            // Removes the select placeholder from each of the three issuing authority lists; these
            // lists must be non-null, or Where throws.
            getListADocDataResponse.Data.ListAIssuingAuthorities = getListADocDataResponse.Data.ListAIssuingAuthorities.Where(x => x.Code != "-- Select Issuing Authority --").ToList();
            getListADocDataResponse.Data.ListAIssuingAuthorities2 = getListADocDataResponse.Data.ListAIssuingAuthorities2.Where(x => x.Code != "-- Select Issuing Authority --").ToList();
            getListADocDataResponse.Data.ListAIssuingAuthorities3 = getListADocDataResponse.Data.ListAIssuingAuthorities3.Where(x => x.Code != "-- Select Issuing Authority --").ToList();
            return getListADocDataResponse.Data;
        }

        public async Task<IList<I9ListBDocTitleDataModel>> GetI9ListBDocTitlesAsync(bool showAllListB = true, bool isUnder18 = false)
        {
            // Both flags go straight to the agent; only blank codes and codes starting with
            // "Receipt" are skipped here.
            var listBDocumentTitles = await _profileServiceAgent.GetI9ListBDocTitlesAsync(showAllListB, isUnder18);

            var response = new List<I9ListBDocTitleDataModel>();
            var docTitleConverter = new I9ListBDocTypeToDocPkConverter();
            foreach (var docTitle in listBDocumentTitles.Data)
            {
                if (string.IsNullOrWhiteSpace(docTitle.Code) || docTitle.Code.StartsWith("Receipt", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                var docType = docTitleConverter.ConvertBack(docTitle.Code);
                // Same unknown-code handling as List A: report to Crashes, then throw.
                if (docType == ListBDocTypeEnum.NoDocSelected)
                {
                    var ex = new InvalidOperationException("An error occurred while setting/converting the List B document enum value: " + docTitle.Code);
                    Crashes.TrackError(ex);
                    throw ex;
                }

                response.Add(new I9ListBDocTitleDataModel()
                {
                    Code = docTitle.Code,
                    Text = docTitle.Text,
                    RegexFormat = docTitle.RegexFormat,
                    ErrorMessage = docTitle.ErrorMessage,
                    EnumValue = docType,
                });
            }

            // An empty result is reported and thrown rather than returned.
            if (response.Any())
            {
                return response;
            }
            var noResponseError = new InvalidOperationException("Expected List B documents but received none");
            Crashes.TrackError(noResponseError);
            throw noResponseError;
        }

        public async Task<I9ListBDocDataModel> GetI9ListBDocDataAsync(ListBDocTypeEnum docType)
        {
            var getListBDocDataResponse = await _profileServiceAgent.GetI9ListBDocDataAsync(new I9ListBDocTypeToDocPkConverter().Convert(docType));
            // A null Data throws with the document type in the message; the authority list must
            // then be non-null for the placeholder filter.
            var listBDocData = getListBDocDataResponse.Data ?? throw new InvalidOperationException($"{docType}: Expected List B document data but received null value");
            listBDocData.ListBIssuingAuthorities = listBDocData.ListBIssuingAuthorities.Where(x => x.Code != "-- Select Issuing Authority --").ToList();

            return listBDocData;
        }

        /// <summary>
        /// Same shape as the List B title loader, keyed by citizenship and the under-18 flag.
        /// </summary>
        public async Task<IList<I9ListCDocTitleDataModel>> GetI9ListCDocTitlesAsync(CitizenshipEnum citizenship, bool isUnder18 = false)
        {
            var listBDocumentTitles = await _profileServiceAgent.GetI9ListCDocTitlesAsync(citizenship, isUnder18);

            var response = new List<I9ListCDocTitleDataModel>();
            var docTitleConverter = new I9ListCDocTypeToDocPkConverter();
            foreach (var docTitle in listBDocumentTitles.Data)
            {
                if (string.IsNullOrWhiteSpace(docTitle.Code) || docTitle.Code.StartsWith("Receipt", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                var docType = docTitleConverter.ConvertBack(docTitle.Code);
                // Unknown List C codes are reported and thrown, failing the whole list.
                if (docType == ListCDocTypeEnum.NoDocSelected)
                {
                    var ex = new InvalidOperationException("An error occurred while setting/converting the List C document enum value: " + docTitle.Code);
                    Crashes.TrackError(ex);
                    throw ex;
                }

                response.Add(new I9ListCDocTitleDataModel()
                {
                    Code = docTitle.Code,
                    Text = docTitle.Text,
                    RegexFormat = docTitle.RegexFormat,
                    ErrorMessage = docTitle.ErrorMessage,
                    EnumValue = docType,
                });
            }

            if (response.Any())
            {
                return response;
            }
            var noResponseError = new InvalidOperationException("Expected List C documents but received none");
            Crashes.TrackError(noResponseError);
            throw noResponseError;
        }

        public async Task<I9ListCDocDataModel> GetI9ListCDocDataAsync(ListCDocTypeEnum docType)
        {
            var getListCDocDataResponse = await _profileServiceAgent.GetI9ListCDocDataAsync(new I9ListCDocTypeToDocPkConverter().Convert(docType));
            // A null Data throws; otherwise the select placeholder is removed from the issuing
            // authorities.
            var listCDocData = getListCDocDataResponse.Data ?? throw new InvalidOperationException($"{docType}: Expected List C document data but received null value");
            listCDocData.ListCIssuingAuthorities = listCDocData.ListCIssuingAuthorities.Where(x => x.Code != "-- Select Issuing Authority --").ToList();

            return listCDocData;
        }

        public async Task UpdateCurrentCachedEvvatraI9Status(EvvatraI9Status i9Status)
        {
            // Stored under "CurrentWorkflowStep" without the vault;
            // GetCurrentCachedEvvatraI9StatusAsync reads the same key.
            await _cacheServiceAgent.SaveDataToCache(
                key: "CurrentWorkflowStep",
                i9Status,
                saveToVauld: false);
        }

        public async Task<EvvatraI9Status> GetCurrentCachedEvvatraI9StatusAsync()
        {
            return await _cacheServiceAgent.ReadDataFromCache<EvvatraI9Status>("CurrentWorkflowStep", false);
        }

        public async Task<EvvatraI9Status> GetEvvatraI9StatusAsync()
        {
            I9CandidateMappedStatusBO i9Status = await _profileServiceAgent.GetEvvatraI9StatusAsync();

            // Exact, case-sensitive match on the server text, e.g. "Section2 Done" gives
            // Section2_Done; any other text, including different casing or spacing, throws
            // InvalidCastException. The returned status object must be non-null.
            switch (i9Status.Status)
            {
                case "Not Started":
                    return EvvatraI9Status.Blank;
                case "Section1 Initialized":
                    return EvvatraI9Status.Section1_Initiated;
                case "Section1 Done":
                    return EvvatraI9Status.Section1_Done;
                case "Section2 Initialized":
                    return EvvatraI9Status.Section2_Initiated;
                case "Section2 Done":
                    return EvvatraI9Status.Section2_Done;
                case "Clear":
                    return EvvatraI9Status.Review_All_Clear;
                case "Failed":
                    return EvvatraI9Status.Review_Not_Met;
                default:
                    throw new InvalidCastException($"Attempting to map I9 status \"{i9Status.Status}\" but unable to map.");
            }
        }

        public async Task<string> GetI9WorkflowStep(string tagId)
        {
            // Takes the first compliance entry whose TagId matches and returns the Id of its first
            // workflow step. A null or empty result gives an empty string, while no matching entry
            // or no steps gives null.
            var result = await ProfileService.Instance().LoadOnBoardingComplianceFromServer();

            string existingStepId = "";
            if (result != null && result.Any())
            {
                var wStepList = result.Where(s => s.TagId == tagId).Select(s => s.WorkFlowSteps).FirstOrDefault();
                existingStepId = wStepList?.Select(s => s.Id).FirstOrDefault();
            }
            return existingStepId;
        }
    }
}
