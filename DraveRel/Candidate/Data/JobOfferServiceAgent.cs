/*
 * Wraps each job back-end call. It builds the URL from a template with path ids or query pairs,
 * sends it through ServiceAgent's validating get or post on the job client, and reduces the answer
 * to the app model or a flag. The signed-in candidate id is read from settings at each use, so
 * calls made after a sign-in pick up the id that sign-in stored. Fetching offers also writes the
 * mapped list to a per-candidate cache file that other screens read back. Most write calls return
 * a fixed true once the awaited post has completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using Core.SharedModel;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.ServiceModels;
using DraveRel.Utilities;
using Newtonsoft.Json.Linq;
using JobOffer = DraveRel.Candidate.Models.JobOffer;

namespace DraveRel.Candidate.Data
{
    /// <summary>
    /// Job back-end calls: the candidate's offers, applying, declining, booking and passing,
    /// contracts, wage compliance and help requests. Every call goes through the shared job client.
    /// </summary>
    public class JobOfferServiceAgent : ServiceAgent, IJobOfferServiceAgent
    {
        /// <summary>
        /// One cache agent per instance; it writes both offers files below.
        /// </summary>
        private readonly CacheServiceAgent cacheAgent = new CacheServiceAgent();

        /// <summary>
        /// Asks the factory on each access rather than holding a client, so every call uses
        /// whatever job client the factory hands out at that moment.
        /// </summary>
        private static RestClient Client => RestClientFactory.Client(AppService.Job);
        /// <summary>
        /// Read from settings on each access, so it follows the id the last stored sign-in put
        /// there.
        /// </summary>
        private static string CandidateId => Settings.getSettings("candidateId");

        /// <summary>
        /// Passes the given ids as path parameters and no query list.
        /// </summary>
        private static Uri Url(string template, params string[] urlParams) => UriFactory.GetUri(template, null, urlParams.ToList());

        private Task<T> Get<T>(Uri uri) where T : BaseResponse => GetValidated<T>(Client, uri);

        private Task<T> Post<T>(Uri uri, object body) where T : BaseResponse => PostValidated<T>(Client, uri, body);

        /// <summary>
        /// The CandidateId parameter shadows the property of the same name. The query therefore
        /// uses the id passed in, while the cache file written below is named after the id in
        /// settings.
        /// </summary>
        public async Task<CandidateJobOfferModel> GetCandidateJobOffers(string CandidateId, OfferType offerType, int pageNumber = 1, int pageSize = 20)
        {
            // The offer type goes out as its numeric enum value; a member whose value is 2 is sent
            // as "2".
            var queries = new List<Tuple<string, string>>
            {
                new Tuple<string, string>("candidateId", CandidateId),
                new Tuple<string, string>("offerType", ((int)offerType).ToString()),
                new Tuple<string, string>("pageNumber", pageNumber.ToString()),
                new Tuple<string, string>("pageSize", pageSize.ToString())
            };
            var response = await Get<CandidateJobOffersResponse>(UriFactory.GetUri(Job.CandidateJobOffersV2, queries, null));
            // A missing offer list becomes an empty one, so the model and the cache file hold an
            // empty list rather than null.
            var model = new CandidateJobOfferModel
            {
                JobOffers = (response.JobOffers ?? new List<CandidateJobOffersResponse.JobOffer>()).Select(ToCandidateJobOffer).ToList(),
                GuaranteedCount = response.guaranteedOfferCount,
                WaitlistedCount = response.waitListedOfferCount
            };
            // The splash screen's start load, the dashboard and its tile matchers read the offers
            // back from this cache; without it they replace the fetched offers with none.
            await SaveToDiskJobOffersNew(model.JobOffers);
            return model;
        }

        /// <summary>
        /// Copies the offer field by field and expands its grouped shifts into single shifts.
        /// </summary>
        private static CandidateJobOffer ToCandidateJobOffer(CandidateJobOffersResponse.JobOffer offer)
        {
            // The grouped shifts are detached before the JSON copy, because
            // CandidateJobOffer.Shifts holds single Shift items, not grouped ones. The answer's
            // offer object keeps Shifts null afterwards.
            var shifts = offer.Shifts;
            offer.Shifts = null;
            var jobOffer = JToken.FromObject(offer).ToObject<CandidateJobOffer>();
            // ExpandShifts is called with true as its second argument, and a null result becomes
            // an empty list. Each expanded shift keeps its id, times and break length, and
            // IsBreakPaid becomes BreakPaid.
            jobOffer.Shifts = (global::Core.Common.ExpandShifts(shifts ?? new List<GroupedShiftModel>(), true) ?? new List<ExpandedShiftModel>())
                .Select(s => new Shift { ShiftId = s.ShiftId, FromTime = s.FromTime, ToTime = s.ToTime, BreakDuration = s.BreakDuration, BreakPaid = s.IsBreakPaid }).ToList();
            return jobOffer;
        }

        public async Task<bool> CandidateBookGigJobOffer(string OfferId, CandidateJobOfferBookRequest JobOfferBookRequest)
        {
            // The offer id fills the path; the booking request is sent unchanged as the body.
            await Post<BaseResponse>(Url(Job.CandidateBookGigJobOffer, OfferId), JobOfferBookRequest);
            return true;
        }

        public async Task<bool> CandidateReserveOrReleaseJobOffer(string OfferId)
        {
            // Posts no body; only the offer id in the path names the target.
            await Post<BaseResponse>(Url(Job.CandidateReserveOrReleaseJobOffer, OfferId), null);
            return true;
        }

        public async Task<bool> CandidatePassJobOffer(WithdrawReason passReason, string OfferId)
        {
            // The withdraw reason is the whole body, and the offer id goes in the path.
            await Post<BaseResponse>(Url(Job.CandidatePassJobOffer, OfferId), passReason);
            return true;
        }

        public async Task<bool> CandidateViewedJobOffers(CandidateViewedOffersRequest viewedOffers)
        {
            // The path takes the signed-in id from settings, not an id from the request.
            await Post<BaseResponse>(Url(Job.CandidateViewedJobOffers, CandidateId), viewedOffers);
            return true;
        }

        public async Task<AppliedOfferDetails> ApplyJobOffers(JobOfferApplyandRefuseDetails jobOffer)
        {
            // The order id fills the path and the whole details object is the body. Only the two
            // flags of the answer are kept.
            var response = await Post<ApplyJobResponse>(Url(Job.ApplyJobOffer, jobOffer.jobOrderId.ToString()), jobOffer);
            return new AppliedOfferDetails { verificationRequired = response.VerificationRequired, IsFirstJobApplicable = response.IsFirstJobApplicable };
        }

        public async Task<bool> JobOfferRefuse(JobOfferApplyandRefuseDetails jobOffer, string reasoncode = null)
        {
            // Only these five fields are sent, with the order id in the path instead of the body.
            // A reason code left out stays null in the request.
            var request = new JobOfferRefuseDetailRequest
            {
                candidateId = jobOffer.candidateId,
                groupId = jobOffer.groupId,
                staffRequestId = jobOffer.staffRequestId,
                appliedDate = jobOffer.appliedDate,
                reasonCode = reasoncode
            };
            await Post<BaseResponse>(Url(Job.DeclineJob, jobOffer.jobOrderId.ToString()), request);
            return true;
        }

        public async Task SaveToDiskJobOffers(List<JobOffer> offers)
        {
            // Uses one fixed file name for all candidates, unlike SaveToDiskJobOffersNew.
            await cacheAgent.SaveDataToCache("_joboffers.json", offers, true);
        }

        /// <summary>
        /// Candidate 42, for example, writes "42_joboffers.json".
        /// ProfileServiceAgent.ClearCachedFiles deletes the same name.
        /// </summary>
        public async Task SaveToDiskJobOffersNew(List<CandidateJobOffer> offers)
        {
            // Read back per candidate by JobOfferService and the dashboard.
            await cacheAgent.SaveDataToCache(CandidateId + "_joboffers.json", offers, true);
        }

        public async Task<string> GetJobContract(int staffRequestId, int jobOrderId)
        {
            var queries = new List<Tuple<string, string>> { new Tuple<string, string>("staffRequestId", staffRequestId.ToString()) };
            // The staff request id goes in the query and the order id in the path; only the
            // contract URL is returned.
            var response = await Get<JobContractResponse>(UriFactory.GetUri(Job.CandidateContract, queries, new List<string> { jobOrderId.ToString() }));
            return response.contractUrl;
        }

        public async Task SignJobContract(int orderid, int staffRequest, string contractUrl, byte[] sign)
        {
            // The signature image bytes go as content with a fixed ".png" extension; the order id
            // is both in the path and in the body.
            var request = new JobOfferContractRequest { jobOrderId = orderid, requestId = staffRequest, contractUrl = contractUrl, content = sign, extension = ".png" };
            await Post<BaseResponse>(Url(Job.SignJobOffer, orderid.ToString()), request);
        }

        public async Task SignMasterContract(string contractUrl, byte[] signature)
        {
            // Convert.ToInt32 gives 0 for a null id in settings and throws FormatException for a
            // non-numeric one.
            var request = new SignJobContractRequest { candidateId = Convert.ToInt32(CandidateId), contractUrl = contractUrl, Content = signature, Extension = ".png" };
            await Post<BaseResponse>(Url(Job.SignMasterContract, CandidateId), request);
        }

        public async Task<bool> ConfirmJobContract(int joborderId, int staffRequest)
        {
            // Posts under the signed-in id and returns only the answer's wage-compliance flag.
            var response = await Post<ConfirmJobContractResponse>(Url(Job.ConfirmJobOffer, CandidateId), new ConfirmJobContractRequest { jobOrderId = joborderId, requestId = staffRequest });
            return response.hasWageCompliance;
        }

        public async Task WithdrawAppliedJobOffer(WithdrawJobOffer withdrawOffer)
        {
            // The path carries no ids, so the body holds the order, candidate, group and reason
            // code.
            var request = new WithdrawJobOfferRequest { jobOrderId = withdrawOffer.jobOrderId, candidateId = withdrawOffer.candidateId, groupId = withdrawOffer.groupId, ReasonCode = withdrawOffer.ReasonCode };
            await Post<BaseResponse>(Url(Job.WithdrawjobOffer), request);
        }

        public async Task<bool> SubmitIssueForHelp(HelpRequestModel helpRequestModel)
        {
            // A request without detail keeps requestDetails null instead of sending an empty
            // block.
            var request = new HelpRequest
            {
                screenName = helpRequestModel.HelpScreenName,
                faqSection = helpRequestModel.FaqSection,
                requestType = helpRequestModel.HelpRequestType,
                requestDetails = helpRequestModel.RequestDetail == null ? null : new HelpRequestDetails
                {
                    issueTextMessage = helpRequestModel.RequestDetail.HelpIssueTextMessage,
                    issueVoiceMessage = helpRequestModel.RequestDetail.HelpIssueVoiceMessage,
                    extension = helpRequestModel.RequestDetail.Extension
                }
            };
            await Post<BaseResponse>(Url(Job.HelpIssue, CandidateId), request);
            return true;
        }

        public async Task StoreWageCompliance(List<int> staffRequestIds, UserAttributes userConsentAttribute)
        {
            // The candidate id is parsed from settings as in SignMasterContract, and the staff
            // request ids are sent in the order given.
            var request = new StoreWageComplianceRequest { candidateId = Convert.ToInt32(CandidateId), staffRequestIds = staffRequestIds, userConsentAttributes = userConsentAttribute };
            await Post<BaseResponse>(Url(Job.StoreWageCompliance), request);
        }

        public async Task<List<WageComplianceModel>> GetWageCompliances()
        {
            // A missing list in the answer becomes an empty one.
            return (await Get<CAWageComplianceResponse>(Url(Job.CAWageCompliance, CandidateId))).requestDetails ?? new List<WageComplianceModel>();
        }

        /// <summary>
        /// The server names only the pending tags' ids.
        /// </summary>
        public async Task<List<ComplianceModel>> GetPendingJobCompliances(string CandidateId)
        {
            var response = await Get<PendingJobComplianceResponse>(Url(Job.CandidatePendingJobCompliances, CandidateId));
            // Each id becomes a model with only TagId set; a missing id list gives an empty
            // result.
            return (response.tagDefinitionIds ?? new List<string>()).Select(id => new ComplianceModel { TagId = id }).ToList();
        }

        public async Task SendAnalytics(AnalyticsModel analytics)
        {
            // Posts the analytics model as is, to a path without ids.
            await Post<BaseResponse>(Url(Job.Analytics), analytics);
        }
    }
}
