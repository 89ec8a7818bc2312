/*
 * Declares the contract for a candidate's I-9 workflow. It covers caching and submitting Section 1
 * details, submitting Section 2 and verification documents, and tracking the current step. It also
 * covers looking up List A, B and C document titles and their data, and reading cached or freshly
 * requested status values.
 */
using DraveRel.Candidate.Data;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveRel.Controller.Interfaces
{
    public interface II9Controller
    {
        Task SaveSection1DetailsToCacheAsync(DraveRel.Models.I9VerificationFormDetails section1Details);

        Task<DraveRel.Models.I9VerificationFormDetails> GetSection1DetailsFromCacheAsync();

        /// <summary>
        /// Returns a response model, while the Section 2 and verification document submissions
        /// return lists of strings.
        /// </summary>
        Task<DraveRel.Models.FormVerifySectionOneResponseBusinessModel> SubmitSection1DetailsAsync(DraveRel.Models.I9VerificationFormDetails section1Details, bool isEdit);

        Task<DraveRel.Models.Response.I9EFormResponse> GetI9SubmissionDetailsAsync();

        /// <summary>
        /// The I-9 form the server holds for the candidate; a non-blank Status means one was submitted.
        /// </summary>
        Task<DraveRel.Models.Response.I9EFormResponse> GetI9ApiHistoryAsync();

        Task SetSection2Initiated();

        Task<List<string>> SubmitI9Section2Async(DraveRel.Models.Request.I9VerificationSection2RequestBusinessModel section2Details);

        Task<List<string>> SubmitI9VerificationDocumentAsync(DraveRel.Candidate.Models.DocumentRequest documentRequest);

        /// <summary>
        /// The current step is written and read as an I9CurrentI9PageEnum through this pair.
        /// </summary>
        Task UpdateI9CurrentStepAsync(DraveRel.Enums.I9CurrentI9PageEnum currentI9Page);

        Task<DraveRel.Enums.I9CurrentI9PageEnum> GetI9CurrentStepAsync();

        /// <summary>
        /// List A titles depend on citizenship and on a work-until date passed as a string.
        /// </summary>
        Task<IList<DraveRel.Models.I9ListADocTitleDataModel>> GetI9ListADocTitlesAsync
        (
            DraveRel.Enums.CitizenshipEnum citizenship,
            string workUntilDate
        );

        Task<DraveRel.Models.I9ListADocDataModel> GetI9ListADocDataAsync(DraveRel.Enums.ListADocTypeEnum docType, string workUntilDate);

        /// <summary>
        /// With no arguments, showAllListB is true and isUnder18 is false.
        /// </summary>
        Task<IList<DraveRel.Models.I9ListBDocTitleDataModel>> GetI9ListBDocTitlesAsync(bool showAllListB = true,bool isUnder18 = false);

        Task<DraveRel.Models.I9ListBDocDataModel> GetI9ListBDocDataAsync(DraveRel.Enums.ListBDocTypeEnum docType);

        /// <summary>
        /// List C titles also depend on citizenship, with isUnder18 defaulting to false.
        /// </summary>
        Task<IList<DraveRel.Models.I9ListCDocTitleDataModel>> GetI9ListCDocTitlesAsync(DraveRel.Enums.CitizenshipEnum citizenship, bool isUnder18 = false);

        Task<DraveRel.Models.I9ListCDocDataModel> GetI9ListCDocDataAsync(DraveRel.Enums.ListCDocTypeEnum docType);

        /// <summary>
        /// Cached status, as opposed to GetEvvatraI9StatusAsync, which asks for the current one.
        /// </summary>
        Task UpdateCurrentCachedEvvatraI9Status(global::EvvatraI9Status i9Status);

        Task<global::EvvatraI9Status> GetCurrentCachedEvvatraI9StatusAsync();

        Task<global::EvvatraI9Status> GetEvvatraI9StatusAsync();
        Task<string> GetI9WorkflowStep(string tagId);
    }
}
