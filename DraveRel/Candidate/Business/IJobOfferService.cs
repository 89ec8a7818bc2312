/*
 * Declares the job offer workflow for a candidate: fetching offers for the dashboard and by page,
 * booking, reserving, passing, applying, declining and withdrawing, signing and confirming
 * contracts, and tracking offer compliance documents and selected shifts. Some members return
 * cached lists or counts synchronously, while server-facing calls return Tasks, often with a bool
 * result. The selected offer card is set by group and job order id, or from a deep link, and read
 * back through a separate getter. Analytics events can be added directly or queued by page id and
 * action.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.SharedModel;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Models;
using DraveRel.ServiceModels;
using Xamarin.Essentials;
using JobOffer = DraveRel.Candidate.Models.JobOffer;
using Tag = DraveRel.Candidate.Models.Tag;

namespace DraveRel.Candidate.Business
{
    public interface IJobOfferService
    {
        Task GetCandidateJobOffersForDashboard(string CandidateId);
        /// <summary>
        /// By default a call does not force an update, covers all offer types and starts at page 1,
        /// so a bare call with only the candidate id asks for the first page of every type.
        /// </summary>
        Task GetCandidateJobOffers(string CandidateId, bool isForceupdate = false, OfferType offerType = OfferType.All, int pageNumber = 1);
        /// <summary>
        /// Unlike the method above, the offer type and page number must be supplied here.
        /// </summary>
        Task<List<CandidateJobOffer>> GetAllCandidateJobOffers(string CandidateId, OfferType offerType, int pageNumber);
        void UpdateCandidateJobOfferData(int jobOfferId, DateTimeOffset viewedDate);
        Task<bool> CandidateBookGigJobOffer(string OfferId, CandidateJobOfferBookRequest JobOfferBookRequest);
        Task<bool> CandidateReserveOrReleaseJobOffer(string OfferId);
        Task<bool> CandidatePassJobOffer(WithdrawReason passReason, string OfferId);
        Task<bool> CandidateViewedJobOffers();
        void UpdateViewedOffersList(int offerId, DateTimeOffset viewedDate);
        Task GetJobOffersCache(string candidateId);
        Task GetJobOffersNewCache(string candidateId);
        List<JobOffer> GetAllJobOffers();
        List<CandidateJobOffer> GetMatchedjobOffers();
        Task<List<JobOffer>> GetAvailabeJobOffersToApply(string CandidateId);
        List<JobOffer> GetHiredjobOffers();
        void SetJobOfferDetailsCard(int groupId, int joborderId);
        void SetJobOfferDetailsCardFromDeepLink(JobOffer selectedOffer);
        Task<AppliedOfferDetails> ApplyJobOffer();
        /// <summary>
        /// The reason code defaults to null, so declining without a reason passes null to the
        /// implementation.
        /// </summary>
        Task<bool> DeclineJobOffer(int groupid, int joborderid, string reasoncode = null);
        JobOffer GetCandidateJobOfferCardData();
        JobOffer GetOfferDetails(int jobOrderId, int groupId);
        /// <summary>
        /// The signature travels as a byte array alongside the ids and contract URL.
        /// </summary>
        Task SignHiredContract(int staffRequestId, int jobOrderId, string contractUrl, int groupId, byte[] sign);
        Task<bool> ConfirmHiredContract(int staffRequestId, int jobOrderId, int groupId);
        Task SignMasterContract(string contractUrl, byte[] signatureByte);
        Task<string> GetJobContract(int staffRequestId, int jobOrderId);
        void ClearJobOffers();
        bool RefreshJobOffersUI();
        List<JobOffer> GetSavedTopJobs();
        Task<List<ComplianceModel>> GetJobOfferCompliances(List<Tag> offerCompliances);
        List<ComplianceModel> GetJobOfferCompliance();
        void UpdateJobOfferCompliance(string TagId);
        ComplianceModel GetSelectedCompliance(string TagId);
        void SetRefreshRequired(bool status);
        int GetPendingOfferCount();
        Task WithdrawJobOffer(WithdrawJobOffer withdrawJob);
        /// <summary>
        /// Returns a plain string array of tag ids for the given tag, not ComplianceModel objects.
        /// </summary>
        string[] GetAllCompliancesWithSamePriority(string TagId);
        bool ShouldEnableDeclineWithReason();
        bool IsDocumentMandatoryForJobApply();
        void UpdateJobOfferTagsofDocuments(string TagId, CandidateComplianceStatus tagstatus);

        List<ApplicableTagModel> GetJobCompliances(List<ComplianceModel> complianceList);
        SaveTextType GetJobApplyText(List<ApplicableTagModel> _documentsRequiredToApplyJob, WorkFlowStepType tagtype);
        void SetSelectedShifts(JobOffer offer);
        /// <summary>
        /// Takes one bool per DateTime key, so each shift date carries its own flag and a date can
        /// appear only once.
        /// </summary>
        void UpdateSelectedShift(Dictionary<DateTime,bool> shiftDetails);
        List<ShiftDetail> GetSelectedShifts();
        bool AreAllJobOfferDocumentsSubmitted(List<Tag> JobofferCompliance);
        int GetMyJobsBadgeCount();

        Task<bool> SubmitIssueForHelp(HelpRequestModel helpRequestModel);
        int GetMatchedOfferCount();
        Task StoreWageCompliance();
        Task<List<ComplianceModel>> GetPendingJobComplianceTagIds();
        List<ComplianceModel> GetPendingJobCompliancesTagIdsFromBusiness();
        Task<List<WageComplianceModel>> GetWageCompliances();
        List<WageComplianceModel> GetWageComplianceRequestIds();
        void AddAnalyticsEvents(AnalyticsModel NewEvent);
        /// <summary>
        /// The attribute id defaults to 0 when a page event has no attribute to report.
        /// </summary>
        void QueueAnalyticsEvents(string pageId, string action, int attributeId = 0);
        void ClearCandidateJobOffer();
        Task ClearJobOffersinCache();

        (int, int) GetJobCounters();
    }
}
