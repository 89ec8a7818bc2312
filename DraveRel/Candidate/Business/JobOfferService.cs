using Core;
using Core.DependencyServices;
using Core.SharedModel;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Data;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.ServiceModels;
using DraveRel.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// A singleton class, for providing the all methods apply on JobOffer. 
    /// </summary>
    public class JobOfferService:IJobOfferService
    {
        #region Private Fields
        private static IJobOfferService jobOfferService;
        private JobOfferServiceAgent jobofferserviceAgent;
        private CacheServiceAgent cacheAgent;
        public List<CandidateJobOffer> CandidateJobOffer { get; set; }
        public int GuaranteedJobOffersCount{ get;set; }
        public int WaitlistedJobOffersCount { get; set; }
        private List<JobOffer> jobOffers;
        public JobOffer SelectedJobOfferForDetails;
        public List<JobOffer> hiredJobOffer;
        public List<JobOffer> signedJobOffer;
        public List<JobOffer> matchedJobOffer;
        public List<ShiftDetail> SelectedShifts { get;set; }
        private List<JobOffer> savedJobs;
        private bool isFromLoginorSignup = false;
        private bool RefreshRequired = false;
        private bool countryChanged = false;
        public List<ComplianceModel> SelectedJobOfferTags;
        public List<ComplianceModel> PendingJobCompliancesTags { get; set; }
        public List<WageComplianceModel> WageComplianceRequestDetails;
        private AnalyticsModel Events;
        public CandidateViewedOffersRequest viewedOffersRequest;
        #endregion
        #region ctor,singleton
        /// <summary>
        /// Returns the one shared instance, creating it on the first call. All callers share its
        /// cached lists and selection.
        /// </summary>
        public static IJobOfferService Instance()
        {
            if (jobOfferService == null)
            {
                jobOfferService = new JobOfferService();
            }
            return jobOfferService;
        }
        /// <summary>
        /// The private constructor forces use of Instance. The lists start empty so getters do not
        /// return null before the first load. CandidateJobOffer stays null, which marks "not loaded
        /// yet" for GetCandidateJobOffers.
        /// </summary>
        private JobOfferService()
        {
            jobofferserviceAgent = new JobOfferServiceAgent();
            cacheAgent = new CacheServiceAgent();
            jobOffers = new List<JobOffer>();
            SelectedJobOfferForDetails = new JobOffer();
            matchedJobOffer = new List<JobOffer>();
            signedJobOffer = new List<JobOffer>();
            hiredJobOffer = new List<JobOffer>();
            SelectedJobOfferTags = new List<ComplianceModel>();
            SelectedShifts = new List<ShiftDetail>();
            PendingJobCompliancesTags = new List<ComplianceModel>();
            viewedOffersRequest = new CandidateViewedOffersRequest();
        }
        #endregion
        #region INTERFACE METHODS

        public async Task<bool> CandidateBookGigJobOffer(string OfferId, CandidateJobOfferBookRequest JobOfferBookRequest)
        {
            return await jobofferserviceAgent.CandidateBookGigJobOffer(OfferId, JobOfferBookRequest);
        }

        public async Task<bool> CandidateReserveOrReleaseJobOffer(string OfferId)
        {
            return await jobofferserviceAgent.CandidateReserveOrReleaseJobOffer(OfferId);
        }

        public async Task<bool> CandidatePassJobOffer(WithdrawReason passReason, string OfferId)
        {
            return await jobofferserviceAgent.CandidatePassJobOffer(passReason, OfferId);
        }
        /// <summary>
        /// The queue is cleared only after the server accepts it, so a failed send keeps the views
        /// for the next attempt. An empty or null queue returns false without a request.
        /// </summary>
        public async Task<bool> CandidateViewedJobOffers()
        {
            bool result = false;
            if (viewedOffersRequest.viewedOffers != null && viewedOffersRequest.viewedOffers.Count > 0)
                result = await jobofferserviceAgent.CandidateViewedJobOffers(viewedOffersRequest);
            if (result)
                viewedOffersRequest.viewedOffers = new List<CandidateViewedOffersRequest.ViewedOffers>();
            return result;
        }
        /// <summary>
        /// Every call appends an entry. Repeated views of the same offer are each queued.
        /// </summary>
        public void UpdateViewedOffersList(int offerId, DateTimeOffset viewedDate)
        {
            if (viewedOffersRequest.viewedOffers == null)
                viewedOffersRequest.viewedOffers = new List<CandidateViewedOffersRequest.ViewedOffers>();
            CandidateViewedOffersRequest.ViewedOffers offer = new CandidateViewedOffersRequest.ViewedOffers();
            offer.offerId = offerId;
            offer.viewedDate = viewedDate;
            viewedOffersRequest.viewedOffers.Add(offer);
        }

        public async Task GetCandidateJobOffersForDashboard(string CandidateId)
        {
            try
            {
                CandidateJobOfferModel candidateJobOffers = await jobofferserviceAgent.GetCandidateJobOffers(CandidateId, OfferType.All, 1, 20);
                // The reorder works on a copy while the loop walks the server list, so the list
                // being enumerated is never modified.
                List<CandidateJobOffer> jobOffers = new List<CandidateJobOffer>(candidateJobOffers.JobOffers);
                if (candidateJobOffers != null && candidateJobOffers.JobOffers.Count > 0)
                {
                    foreach (CandidateJobOffer item in candidateJobOffers.JobOffers)
                    {
                        if (item.OrderId == ProfileService.Instance().AppliedJobOrderId && item.GroupId == ProfileService.Instance().AppliedGroupId)
                        {
                            if (jobOffers != null && jobOffers.Count > 0)
                            {
                                // Remove then Insert(0) moves the applied offer to the front and
                                // keeps the others in order. For example, [A, B, C] with C applied
                                // becomes [C, A, B]. The break limits this to the first match.
                                jobOffers.Remove(item);
                                jobOffers.Insert(0, item);
                                break;
                            }
                        }
                    }
                }
                CandidateJobOffer = jobOffers;
                // Unlike GetCandidateJobOffers, the dashboard load overwrites both counters even
                // when the server returns zero.
                GuaranteedJobOffersCount = candidateJobOffers.GuaranteedCount;
                WaitlistedJobOffersCount = candidateJobOffers.WaitlistedCount;
                // Auto-opening happens once. Clearing the flag stops later dashboard loads from
                // sending the message again.
                if (candidateJobOffers != null && isFromLoginorSignup)
                {
                    //auto open card
                    if (ProfileService.Instance().AppliedJobOrderId != 0)
                    {
                        isFromLoginorSignup = false;
                        RefreshRequired = true;
                        MessagingCenter.Send<string>(string.Empty, "UpdateJobOfferUIOnNotification");
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Log("Rethrown Exception", ex, AppLogLevel.EXCEPTION);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }
        public (int,int) GetJobCounters()
        {
            return (GuaranteedJobOffersCount, WaitlistedJobOffersCount);
        }
        /// <summary>
        /// When offers are already loaded and no refresh is forced, the list is reloaded from the
        /// disk cache instead of the network.
        /// </summary>
        public async Task GetCandidateJobOffers(string CandidateId, bool isForceupdate = false, OfferType offerType = OfferType.All, int pageNumber = 1)
        {
            if (CandidateJobOffer!=null && !isForceupdate)
            {
                await GetJobOffersCache(CandidateId);
            }
            // Reached on first load, on a forced refresh, or when the cache read above returned
            // null. That is why the null test is repeated after the cache read.
            if (CandidateJobOffer == null || isForceupdate)
            {
                try
                {
                    CandidateJobOfferModel candidateJobOffers = await jobofferserviceAgent.GetCandidateJobOffers(CandidateId, offerType, pageNumber);
                        CandidateJobOffer = candidateJobOffers.JobOffers;
                        List<CandidateJobOffer> jobOffers = new List<CandidateJobOffer>(CandidateJobOffer);
                        if (CandidateJobOffer != null && CandidateJobOffer.Count > 0)
                        {
                            foreach (CandidateJobOffer item in CandidateJobOffer)
                            {
                                if (item.OrderId == ProfileService.Instance().AppliedJobOrderId && item.GroupId == ProfileService.Instance().AppliedGroupId)
                                {
                                    if (jobOffers != null && jobOffers.Count > 0)
                                    {
                                        jobOffers.Remove(item);
                                        jobOffers.Insert(0, item);
                                        break;
                                    }
                                }
                            }
                        }
                        CandidateJobOffer = jobOffers;

                        // A zero count from the server keeps the previous counter, so a page
                        // without guaranteed or waitlisted offers does not reset it.
                        if (candidateJobOffers.GuaranteedCount != 0)
                        {
                            GuaranteedJobOffersCount = candidateJobOffers.GuaranteedCount;
                        }
                        if (candidateJobOffers.WaitlistedCount != 0)
                        {
                            WaitlistedJobOffersCount = candidateJobOffers.WaitlistedCount;
                        }
                }
                catch (CandidateDisabledException ex)
                {
                    // The list is set to empty rather than null, so readers see no offers for a
                    // disabled candidate. A later non-forced call then takes the cache path.
                    CandidateJobOffer = new List<CandidateJobOffer>();
                    Logger.Log("Rethrown Exception", ex, AppLogLevel.EXCEPTION);
                    throw ex;
                }
            }
        }
        public async Task<List<CandidateJobOffer>> GetAllCandidateJobOffers(string CandidateId, OfferType offerType, int pageNumber)
        {
            await GetCandidateJobOffers(CandidateId, true, offerType, pageNumber);
            return CandidateJobOffer;
        }

        /// <summary>
        /// The view is queued whenever offers are loaded, even if this id is not in the list.
        /// </summary>
        public void UpdateCandidateJobOfferData(int jobOfferId, DateTimeOffset viewedDate)
        {
            if (CandidateJobOffer != null)
            {
                CandidateJobOffer candidateJobOffer = CandidateJobOffer.Where(j => j.OfferId == jobOfferId).FirstOrDefault();
                if (candidateJobOffer != null)
                {
                    candidateJobOffer.ViewedDate = viewedDate;
                }
                UpdateViewedOffersList(jobOfferId, viewedDate);
            }
        }

        public async Task GetJobOffersCache(string candidateId)
        {
            // The cache key is built from the stored candidateId setting, giving
            // "<id>_joboffers.json".
            CandidateJobOffer = await cacheAgent.ReadDataFromCache<List<CandidateJobOffer>>(Settings.getSettings("candidateId") + "_joboffers.json", true);
        }

        public async Task GetJobOffersNewCache(string candidateId)
        {
            CandidateJobOffer = await cacheAgent.ReadDataFromCache<List<CandidateJobOffer>>(Settings.getSettings("candidateId") + "_joboffers.json", true);
        }


        /// <summary>
        /// A null list makes the next GetCandidateJobOffers call fetch from the network.
        /// </summary>
        public void ClearCandidateJobOffer()
        {
            CandidateJobOffer = null;
        }




        /// <summary>
        /// Counts hired or waitlisted offers that have no contract URL, have compliance tags, are
        /// not complete, and still have a document to submit. Errors are logged and give 0.
        /// </summary>
        public int GetPendingOfferCount()
        {
            try
            {
                if (jobOffers != null)
                {
                    int PendingOfferCount = 0;
                    foreach (JobOffer job in jobOffers)
                    {
                        if (job.Candidate != null)
                        {
                            if (job.Candidate.Status == CandidateOfferLevel.Hired || job.Candidate.Status == CandidateOfferLevel.Waitlisted)
                            {
                                if (string.IsNullOrWhiteSpace(job.Candidate.ContractUrl) && job.tags != null && job.tags.Count > 0 && !job.HasCompletedCompliance && !AreAllJobOfferDocumentsSubmitted(job.tags))
                                {
                                    PendingOfferCount++;
                                }
                            }
                        }
                    }
                    return PendingOfferCount;
                }
            }catch(Exception ex)
            {
                Logger.Log("GetPendingOfferCount", ex, AppLogLevel.EXCEPTION);
            }
           
            return 0;
        }
        /// <summary>
        /// Returns the live list, so changes by callers affect the service state.
        /// </summary>
        public List<JobOffer> GetAllJobOffers()
        {
            if (jobOffers == null)
            {
                jobOffers = new List<JobOffer>();
            }
            return jobOffers;
        }
        /// <summary>
        /// Never returns null.
        /// </summary>
        public List<CandidateJobOffer> GetMatchedjobOffers()
        {
            if (CandidateJobOffer != null)
            {
                return CandidateJobOffer;
            }
            else
            {
                return new List<CandidateJobOffer>();
            }
        }
        /// <summary>
        /// Cloned requests stay valid until RequestClosureDate, and others until StartDate. Both
        /// also need Available status and fulfilment status "1".
        /// </summary>
        private bool CheckValidJobOffers(JobOffer item)
        {
            if (item.IsClonedRequest && item.Candidate != null && item.Candidate.Status == CandidateOfferLevel.Available && item.FulfillmentStatus.Equals("1") && (DateTime.Now < item.RequestClosureDate))
            {
                return true;
            }
            if (!item.IsClonedRequest && item.Candidate != null && item.Candidate.Status == CandidateOfferLevel.Available && item.FulfillmentStatus.Equals("1") && (DateTime.Now < item.StartDate))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the CandidateJobOffer count, but only while the JobOffer list has entries.
        /// Otherwise it returns 0.
        /// </summary>
        public int GetMatchedOfferCount()
        {
            int matchedOfferCount = 0;
            if (jobOffers != null && jobOffers.Count > 0)
            {
                List<CandidateJobOffer> candidateJobOffers = GetMatchedjobOffers();
                if (candidateJobOffers != null && candidateJobOffers.Count > 0)
                {
                    matchedOfferCount = candidateJobOffers.Count;
                }
            } 
            return matchedOfferCount;
        }
        public async Task<List<JobOffer>> GetAvailabeJobOffersToApply(string CandidateId)
        {
            // A single offer without candidate data is returned as is, because the filter at the
            // end would drop it.
            if (jobOffers != null && jobOffers.Count == 1 && jobOffers[0].Candidate == null)
            {
                return jobOffers;
            }
            //refresh if there are no job offers
            if (jobOffers == null || jobOffers.Where(t => t.Candidate != null && t.Candidate.Status == CandidateOfferLevel.Available && t.FulfillmentStatus.Equals("1")).ToList().Count < 1)
            {
                await GetCandidateJobOffers(CandidateId);
            }
            if (jobOffers != null)
            {
                try
                {
                    // Offers without candidate data are excluded from the result. Only the first
                    // is logged.
                    List<JobOffer> invalidoffers = jobOffers.Where(t => t.Candidate == null).ToList();
                    if (invalidoffers != null && invalidoffers.Count > 0)
                    {
                        Logger.Log("OfferIsuue", string.Format("Order id: {0}, StaffRequest Id {1}", invalidoffers.FirstOrDefault().JobOrderId.ToString(), invalidoffers.FirstOrDefault().requestId.ToString()), AppLogLevel.EXCEPTION);
                    }
                }catch(Exception ex)
                {
                    Logger.Log("JobOfferService", ex, AppLogLevel.EXCEPTION);
                }
                return jobOffers.Where(t => t.Candidate != null && t.Candidate.Status.Equals(CandidateOfferLevel.Available) && t.FulfillmentStatus.Equals("1")).ToList();
            }
            // Null is returned only when the JobOffer list is null.
            return null;

        }
        /// <summary>
        /// Never returns null.
        /// </summary>
        public List<JobOffer> GetHiredjobOffers()
        {
            if (jobOffers == null)
            {
                return new List<JobOffer>();
            }
            return jobOffers.Where(t => t.Candidate != null && t.Candidate.Status.Equals(CandidateOfferLevel.Hired)).ToList();

        }
        public void SetJobOfferDetailsCard(int groupId, int joborderId)
        {
            SelectedJobOfferForDetails = jobOffers.Where(t => t.GroupId == groupId && t.JobOrderId == joborderId).FirstOrDefault();
        }
        /// <summary>
        /// The offer is also added to the list so later lookups by group and order find it.
        /// </summary>
        public void SetJobOfferDetailsCardFromDeepLink(JobOffer selectedOffer)
        {
            SelectedJobOfferForDetails = selectedOffer;
            AddJobOrderFromDeepLink(selectedOffer);
        }
        public async Task SetHiredJobOfferCard(int groupId, int joborderId)
        {
            if(hiredJobOffer.Count == 0)
            {
                await GetCandidateJobOffers(Settings.getSettings("candidateId"));

            }
            SelectedJobOfferForDetails = hiredJobOffer.Where(t => t.GroupId == groupId && t.JobOrderId == joborderId).FirstOrDefault();
        }

        /// <summary>
        /// Builds the apply request from the selected offer. With no offer selected, an empty
        /// AppliedOfferDetails is returned and nothing is sent.
        /// </summary>
        public async Task<AppliedOfferDetails> ApplyJobOffer()
        {
            AppliedOfferDetails resp = new AppliedOfferDetails();
            JobOffer offer = SelectedJobOfferForDetails;
            if (offer != null)
            {
                JobOfferApplyandRefuseDetails applyJob = new JobOfferApplyandRefuseDetails();
                // The candidate id is stored as a string setting. A null setting converts to 0,
                // and a non-numeric one throws.
                applyJob.candidateId = Convert.ToInt32(Settings.getSettings("candidateId"));
                applyJob.jobOrderId = offer.JobOrderId;
                applyJob.staffRequestId = offer.requestId;
                applyJob.groupId = offer.GroupId;
                applyJob.appliedDate = DateTime.Now;
                applyJob.offerConstentAction = offer.OfferConstentAction;
                // Shift preferences are sent only for offers with partial shifts enabled and a
                // selection made.
                if (SelectedShifts != null && SelectedShifts.Count > 0 && offer.PartialShiftEnabled)
                {
                    applyJob.shiftPreference = new List<ShiftModelForBO>();
                    List<ShiftDetail> selectedShiftDetails = SelectedShifts.FindAll(t => t.ShiftDateSelected);
                    // The application counts as partial when fewer shifts are selected than the
                    // offer has. For example, 3 of 5 shifts selected gives IsPartiallyApplied true
                    // with 3 shift entries.
                    if (offer.Shifts != null && selectedShiftDetails != null && offer.Shifts.Count != selectedShiftDetails.Count)
                        applyJob.IsPartiallyApplied = offer.PartialShiftEnabled;
                    else
                        applyJob.IsPartiallyApplied = false;
                    if (selectedShiftDetails != null && selectedShiftDetails.Count > 0)
                    {
                        foreach (ShiftDetail shiftdetail in selectedShiftDetails)
                        {
                            ShiftModelForBO shiftModelForBO = new ShiftModelForBO()
                            {
                                Date = shiftdetail.ShiftDate,
                                FromTime = shiftdetail.StartTime.TimeOfDay,
                                ToTime = shiftdetail.EndTime.TimeOfDay
                            };
                            applyJob.shiftPreference.Add(shiftModelForBO);
                        }
                    }
                }
                resp = await jobofferserviceAgent.ApplyJobOffers(applyJob);
                // After the request, the matching local offer is set to Waitlisted so the UI
                // reflects the application without a reload.
                JobOffer JobOfferToUpdateStatus= jobOffers.Where(t => t.GroupId == offer.GroupId && t.JobOrderId == offer.JobOrderId).FirstOrDefault();
                if (JobOfferToUpdateStatus != null)
                {
                    if (JobOfferToUpdateStatus.Candidate != null)
                    {
                        JobOfferToUpdateStatus.Candidate.Status = CandidateOfferLevel.Waitlisted;
                    }
                    // The analytics event is logged only when the offer is also found in the local
                    // list.
                    DependencyService.Get<DraveRel.Core.DependencyServices.IFirebaseAnalyticsLog>().LogAnalyticsEvent("apply_to_job",new Dictionary<string, string>() { {"item_id", applyJob.jobOrderId.ToString() }, {"item_category", offer.RoleName },{"item_name", offer.ClientName } });
                }
                ProfileService.Instance().UpdateCandidateUpdateStatus(true);
                await UpdateCache();
                // The badge update touches the UI, so it is marshalled to the main thread.
                Device.BeginInvokeOnMainThread(() => {
                    DependencyService.Get<DraveRel.Core.DependencyServices.INotificationDependancy>().UpdateNotificationBadgeCount();
                });

            }
            return resp;
        }
        /// <summary>
        /// The local status becomes Declined and the cache is saved before the refuse request is
        /// sent. The method returns true whatever the request yields, including when no matching
        /// offer is found.
        /// </summary>
        public async Task<bool> DeclineJobOffer(int groupid, int joborderid,string reasoncode = null)
        {
            if (jobOffers != null && jobOffers.Count > 0)
            {
                JobOffer offer = jobOffers.Where(t => t.GroupId == groupid && t.JobOrderId == joborderid).FirstOrDefault();
                if (offer != null)
                {
                    JobOfferApplyandRefuseDetails jobOfferRefuse = new JobOfferApplyandRefuseDetails();
                    jobOfferRefuse.candidateId = Convert.ToInt32(Settings.getSettings("candidateId"));
                    jobOfferRefuse.jobOrderId = offer.JobOrderId;
                    jobOfferRefuse.staffRequestId = offer.requestId;
                    jobOfferRefuse.groupId = offer.GroupId;
                    jobOfferRefuse.appliedDate = DateTime.Now;
                    JobOffer job = jobOffers.Find(t => t.GroupId == offer.GroupId && t.Candidate != null && t.JobOrderId == offer.JobOrderId);
                    if (job != null && job.Candidate != null)
                    {
                        job.Candidate.Status = CandidateOfferLevel.Declined;
                    }
                    await UpdateCache();
                    Device.BeginInvokeOnMainThread(() => {
                        DependencyService.Get<DraveRel.Core.DependencyServices.INotificationDependancy>().UpdateNotificationBadgeCount();
                    });
                    jobofferserviceAgent.JobOfferRefuse(jobOfferRefuse, reasoncode);
                    // Recording today's date turns off decline-with-reason for the rest of the
                    // day.
                    UpdateDeclinedWithReasonDate();
                }
            }
            return true;
        }

        /// <summary>
        /// Stores today's date in the country date format with invariant culture. It writes only
        /// when the stored value is missing or from another day.
        /// </summary>
        private void UpdateDeclinedWithReasonDate()
        {
            if (string.IsNullOrWhiteSpace(Settings.getSettings("LastJobOfferDeclinedDate")))
            {
                Settings.applySettings("LastJobOfferDeclinedDate", DateTime.Today.ToString(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.DateFormat).ConvertDateToFormat_DateFormat_dd_MM_yyyy(), CultureInfo.InvariantCulture));
            }
            else if (Settings.getSettings("LastJobOfferDeclinedDate") != DateTime.Today.Date.ToString(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.DateFormat).ConvertDateToFormat_DateFormat_dd_MM_yyyy(), CultureInfo.InvariantCulture))
            {
                Settings.applySettings("LastJobOfferDeclinedDate", DateTime.Today.ToString(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.DateFormat).ConvertDateToFormat_DateFormat_dd_MM_yyyy(), CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Decline-with-reason is allowed once per day. It is disabled only when the stored date
        /// string equals today's date in the country format. The comparison is a plain string
        /// match, so the format must be the same one written by UpdateDeclinedWithReasonDate.
        /// </summary>
        public bool ShouldEnableDeclineWithReason()
        {
            if (string.IsNullOrWhiteSpace(Settings.getSettings("LastJobOfferDeclinedDate")))
            {
                return true;
            }
            else if (Settings.getSettings("LastJobOfferDeclinedDate") == DateTime.Today.Date.ToString(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.DateFormat).ConvertDateToFormat_DateFormat_dd_MM_yyyy(), CultureInfo.InvariantCulture))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// A new offer goes to the front, and one already in the list is not added twice. A null
        /// list is created first.
        /// </summary>
        public void AddJobOrderFromDeepLink(JobOffer offer)
        {
            if (offer != null)
            {
                if (jobOffers != null && !jobOffers.Contains(offer))
                {
                    jobOffers.Insert(0, offer);
                }
                else if(jobOffers == null)
                {
                    jobOffers = new List<JobOffer>();
                    jobOffers.Add(offer);
                }
            }

        }
        public JobOffer GetCandidateJobOfferCardData()
        {
            return SelectedJobOfferForDetails;
        }
        public List<ComplianceModel> GetJobOfferCompliance()
        {
            return SelectedJobOfferTags;
        }
        public JobOffer GetOfferDetails(int jobOrderId, int groupId)
        {
            return jobOffers.Find((JobOffer obj) =>
            {
                return obj.JobOrderId.Equals(jobOrderId) && obj.GroupId.Equals(groupId);
            });

        }
        /// <summary>
        /// The contract is signed on the server first, then chat is synced, then the local status
        /// becomes Signed. After ConfigureAwait(false) the rest may run off the UI thread.
        /// </summary>
        public async Task SignHiredContract(int staffRequestId, int jobOrderId, string contractUrl, int groupId, byte[] sign)
        {
            await jobofferserviceAgent.SignJobContract(jobOrderId, staffRequestId, contractUrl, sign);
            await ChatService.Instance().GetAllDialogsMessagesAndSave().ConfigureAwait(false);
            JobOffer job = jobOffers.Where(t => t.GroupId == groupId && t.JobOrderId == jobOrderId).FirstOrDefault();
            if (job != null)
            {
                job.Candidate.Status = CandidateOfferLevel.Signed;
                await UpdateCache();
            }
        }

        /// <summary>
        /// Returns the server's answer on whether wage compliance applies. The local status becomes
        /// Signed the same way as for a signed contract.
        /// </summary>
        public async Task<bool> ConfirmHiredContract(int staffRequestId, int jobOrderId, int groupId)
        {
            bool hasWageCompliance = await jobofferserviceAgent.ConfirmJobContract(jobOrderId, staffRequestId);
            JobOffer job = jobOffers.Where(t => t.GroupId == groupId && t.JobOrderId == jobOrderId).FirstOrDefault();
            await ChatService.Instance().GetAllDialogsMessagesAndSave().ConfigureAwait(false);
            if (job != null)
            {
                job.Candidate.Status = CandidateOfferLevel.Signed;
                await UpdateCache();
            }
            return hasWageCompliance;
        }

        public async Task SignMasterContract(string contractUrl, byte[] signature)
        {
            await jobofferserviceAgent.SignMasterContract(contractUrl, signature);
        }

        public async Task<string> GetJobContract(int staffRequestId, int jobOrderId)
        {
            return await jobofferserviceAgent.GetJobContract(staffRequestId, jobOrderId);
        }
        /// <summary>
        /// The lists are cleared in place, so references held elsewhere also see them empty.
        /// CandidateJobOffer is left as it is.
        /// </summary>
        public void ClearJobOffers()
        {
            if (jobOffers != null)
            {
                jobOffers.Clear();

            }
            if (hiredJobOffer != null)
            {
                hiredJobOffer.Clear();

            }
            if (signedJobOffer != null)
            {
                signedJobOffer.Clear();

            }
            if (matchedJobOffer != null)
            {
                matchedJobOffer.Clear();

            }

            SelectedJobOfferForDetails = new JobOffer();
            SelectedJobOfferTags = new List<ComplianceModel>();
            PendingJobCompliancesTags = new List<ComplianceModel>();
        }

        /// <summary>
        /// Server-side pending compliances are combined with onboarding compliances that are
        /// mandatory, expired or approved. Nothing is deduplicated.
        /// </summary>
        public async Task<List<ComplianceModel>> GetPendingJobComplianceTagIds()
        {
            PendingJobCompliancesTags =  await jobofferserviceAgent.GetPendingJobCompliances(Settings.getSettings("candidateId"));
            List<ComplianceModel> list = ProfileService.Instance().LoadOnBoardingComplianceFromBusiness()?.FindAll(x => x.status == CandidateComplianceStatus.mandatory || x.status == CandidateComplianceStatus.expired || x.status == CandidateComplianceStatus.approved);
            if (list != null && list.Count > 0)
            {
                foreach (ComplianceModel item in list)
                {
                    PendingJobCompliancesTags.Add(item);
                }
            }
            return PendingJobCompliancesTags;
        }
        public List<ComplianceModel> GetPendingJobCompliancesTagIdsFromBusiness()
        {
            return PendingJobCompliancesTags;
        }

        /// <summary>
        /// Fills signedJobOffer with offers in Hired status. A null JobOffer list returns the
        /// previous content.
        /// </summary>
        public List<JobOffer> GetSignedjobOffers()
        {
            if(jobOffers != null)
            {
                signedJobOffer = jobOffers.Where(t => t.Candidate != null && t.Candidate.Status.Equals(CandidateOfferLevel.Hired)).ToList();

            }
            return signedJobOffer;
        }

        /// <summary>
        /// Stamps the update time with invariant culture so it parses the same on every device. The
        /// disk write runs on the thread pool, and the caller resumes before it finishes.
        /// </summary>
        private async Task UpdateCache()
        {
            Settings.applySettings("LastOfferUpdateTime", DateTime.Now.ToString(CultureInfo.InvariantCulture));
            _ = Task.Run(async () =>
            {
                await jobofferserviceAgent.SaveToDiskJobOffersNew(CandidateJobOffer);
            });
        }

        public async Task WithdrawJobOffer(WithdrawJobOffer withdrawJob)
        {
            await jobofferserviceAgent.WithdrawAppliedJobOffer(withdrawJob);            
        }

        public List<JobOffer> GetSavedTopJobs()
        {
            return savedJobs;
        }

        #endregion

        public bool RefreshJobOffersUI()
        {
            return RefreshRequired;
        }
        public void SetRefreshRequired(bool status)
        {
            RefreshRequired = status;
        }

        /// <summary>
        /// Maps the offer's tags onto the full compliance list, copying status and steps. Tags
        /// missing from that list are dropped, and the result is ordered by SequenceNumber.
        /// </summary>
        public async Task<List<ComplianceModel>> GetJobOfferCompliances(List<Tag> offerCompliances)
        {
            if (offerCompliances != null && offerCompliances.Count > 0)
            {
                List<ComplianceModel> resultantCompliance = new List<ComplianceModel>();
                List<ComplianceModel> tags = await DataService.Instance().GetAllCompliances();
                if (tags != null)
                {
                    foreach (var item in offerCompliances)
                    {
                        ComplianceModel selectedItem = tags.Find(compliance => compliance.TagId.Equals(item.TagId));
                        if (selectedItem != null)
                        {
                            selectedItem.status = item.status;
                            if (item.steps != null && item.steps.Count > 0)
                            {
                                selectedItem.Steps = new List<ComplianceStep>();
                                foreach (var step in item.steps)
                                {
                                    {
                                        // An unset planned date stays DateTime.MinValue instead of
                                        // being converted to local time, so checks against
                                        // MinValue still hold.
                                        selectedItem.Steps.Add(new ComplianceStep { Status = step.status, StepId = step.StepId, expiryDate = step.expiryDate, isExpired = step.isExpired, PlannedDate = step.plannedDate.DateTime == DateTime.MinValue ? DateTime.MinValue : step.plannedDate.LocalDateTime });
                                    }
                                }
                            }
                            resultantCompliance.Add(selectedItem);
                        }
                    }
                }
                // When no tag matched, SelectedJobOfferTags keeps its previous content.
                if (resultantCompliance != null && resultantCompliance.Count() > 0)
                {
                    SelectedJobOfferTags = resultantCompliance.OrderBy(order => order.SequenceNumber).ToList();
                }
            }
            else
            {
                // A null or empty tag list clears the selection in place.
                SelectedJobOfferTags.Clear();
            }
            return SelectedJobOfferTags;
        }
        public void UpdateJobOfferCompliance(string TagId)
        {
            if (SelectedJobOfferTags != null && SelectedJobOfferTags.Count > 0)
            {
                List<ComplianceModel> TagsToBeUpdated = SelectedJobOfferTags.FindAll(t => t.TagId == TagId);
                if (TagsToBeUpdated != null && TagsToBeUpdated.Count > 0)
                {
                    TagsToBeUpdated.ForEach(x => x.status = CandidateComplianceStatus.approved);
                    UpdateJobOfferComplianceWithId(TagsToBeUpdated);
                }
            }
        }

        /// <summary>
        /// The new status is applied to the selected tags, to matching tags on every JobOffer, and
        /// to CandidateJobOffer tags matched by DefinitionId and stored as an int.
        /// </summary>
        public void UpdateJobOfferTagsofDocuments(string TagId, CandidateComplianceStatus tagstatus)
        {
            if (SelectedJobOfferTags != null && SelectedJobOfferTags.Count > 0)
            {
                List<ComplianceModel> TagsToBeUpdated = SelectedJobOfferTags.FindAll(t => t.TagId.Equals(TagId));
                if (TagsToBeUpdated != null && TagsToBeUpdated.Count > 0)
                {
                    TagsToBeUpdated.ForEach(x => x.status = tagstatus);
                        UpdateJobOffertagIdForDocument(TagsToBeUpdated,tagstatus);            
                }
            }
            if (CandidateJobOffer != null && CandidateJobOffer.Count > 0)
            {
                // This query is lazy, so Any, ForEach and the helper below each run it again
                // against the current tags.
                var tagtoBeUpdated = CandidateJobOffer.SelectMany(x => x.Tags).Where(t => t.DefinitionId.Equals(TagId));
                if (tagtoBeUpdated != null && tagtoBeUpdated.Any())
                {
                    tagtoBeUpdated.ForEach(x => x.Status = (int)tagstatus);
                    UpdateJobOffertagIdForDocument(tagtoBeUpdated, tagstatus);
                }
            }

        }
        /// <summary>
        /// Tags are matched by DefinitionId rather than TagId.
        /// </summary>
        private void UpdateJobOffertagIdForDocument(IEnumerable<CandidateJobOffersResponse.Tags> compliance, CandidateComplianceStatus tagstatus)
        {
            foreach (var job in CandidateJobOffer)
            {
                if (job.Tags != null && job.Tags.Count > 0)
                {
                    IEnumerable<CandidateJobOffersResponse.Tags> tagToBeUpdated = job.Tags.Where(t => compliance.Any(x => x.DefinitionId == t.DefinitionId));
                    if (tagToBeUpdated != null && tagToBeUpdated.Count() > 0)
                    {
                        foreach(var tag in tagToBeUpdated)
						{
                            tag.Status = (int)tagstatus;
						}
                        
                    }
                }
            }
        }

        /// <summary>
        /// Sets the status on every matching tag, whatever its current value.
        /// </summary>
        private void UpdateJobOffertagIdForDocument(List<ComplianceModel> compliance, CandidateComplianceStatus tagstatus)
        {
            foreach (var job in jobOffers)
            {
                if (job.tags != null && job.tags.Count > 0)
                {
                    IEnumerable<Tag> tagToBeUpdated = job.tags.Where(t => compliance.Any(x => x.TagId == t.TagId));
                    if (tagToBeUpdated != null && tagToBeUpdated.Count() > 0)
                    {
                        foreach(var tag in tagToBeUpdated)
						{
                            tag.status = tagstatus;
						}
                        
                    }
                }
            }
        }

        /// <summary>
        /// Only tags still mandatory become approved. Rejected, expired or other statuses are kept.
        /// </summary>
        private void UpdateJobOfferComplianceWithId(List<ComplianceModel> compliance)
        {
            foreach (var job in jobOffers)
            {
                if (job.tags != null && job.tags.Count > 0)
                {
                    IEnumerable<Tag> tagToBeUpdated = job.tags.Where(t => compliance.Any(x => x.TagId == t.TagId));
                    if (tagToBeUpdated != null && tagToBeUpdated.Count() > 0)
                    {
                        foreach (Tag tag in tagToBeUpdated)
                        {
                            if (tag.status == CandidateComplianceStatus.mandatory)
                            {
                                tag.status = CandidateComplianceStatus.approved;
                            }
                        }
                    }
                }
            }
        }

        public ComplianceModel GetSelectedCompliance(string TagId)
        {
            if (SelectedJobOfferTags != null && SelectedJobOfferTags.Count>0)
            {
                ComplianceModel complaince = SelectedJobOfferTags.FirstOrDefault(item => item.TagId.Equals(TagId));
                return complaince;
            }
            return null;
        }

        /// <summary>
        /// Returns the ids of tags with the same priority as the given one that are still mandatory
        /// or rejected. This can include the given tag itself.
        /// </summary>
        public string[] GetAllCompliancesWithSamePriority(string TagId)
        {
            if (SelectedJobOfferTags != null && SelectedJobOfferTags.Count() > 0)
            {
                int SelectedCompliancepriority = SelectedJobOfferTags.Find(t => t.TagId.Equals(TagId)).Priority;
                return SelectedJobOfferTags.FindAll(t => t.Priority == SelectedCompliancepriority && (t.status == CandidateComplianceStatus.mandatory || t.status == CandidateComplianceStatus.rejected)).Select(x => x.TagId).ToArray();
            }
            return null;
        }

        public bool IsDocumentMandatoryForJobApply()
        {
            bool isMandatory = false;
            JobOffer job = GetCandidateJobOfferCardData();
            if (job != null)
            {
                isMandatory = job.IsDocumentMandatoryForJobApply;
            }
            return isMandatory;
        }

        /// <summary>
        /// ToList copies the list but not the ShiftDetail items, so marking them selected also
        /// marks the offer's own shifts. A null offer clears the selection. An offer without shifts
        /// leaves the previous selection in place.
        /// </summary>
        public void SetSelectedShifts(JobOffer offer)
        {
            if (offer != null)
            {
                if (offer.Shifts!= null && offer.Shifts.Count > 0)
                {
                    SelectedShifts = offer.Shifts.ToList();
                    SelectedShifts.ForEach(t => { t.ShiftDateSelected = true; });
                }

            }
            else
            {
                SelectedShifts = null;
            }
        }
        public void UpdateSelectedShift(Dictionary<DateTime, bool> shiftDetails)
        {
            if (SelectedShifts != null && shiftDetails != null && shiftDetails.Count > 0)
            {
                foreach (KeyValuePair<DateTime, bool> kvp in shiftDetails)
                {
                    foreach (ShiftDetail shift in SelectedShifts)
                    {
                        // Dates match only when the full DateTime is equal, including the time
                        // part.
                        if(shift.ShiftDate == kvp.Key)
                        {
                            shift.ShiftDateSelected = kvp.Value;
                        }
                    }
                }
            }
            
        }
        public List<ShiftDetail> GetSelectedShifts()
        {
            return SelectedShifts;
        }

        /// <summary>
        /// Builds the list of compliances the candidate still has to act on, tagging each with the
        /// workflow step type to show. Only the questionnaire branch copies Code, and only the
        /// document branch logs.
        /// </summary>
        public List<ApplicableTagModel> GetJobCompliances(List<ComplianceModel> complianceList)
        {
            List<ApplicableTagModel> getJobCompliances = new List<ApplicableTagModel>();
            int documentExpiryDays;
            string configDocumentExpiryDays = DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.DocumentExpiryReminderDays);
            // An empty or missing country setting falls back to 7 days. A value of "14" gives 14.
            // A non-numeric value makes Convert.ToInt32 throw.
            documentExpiryDays = String.IsNullOrEmpty(configDocumentExpiryDays) ? 7 : Convert.ToInt32(configDocumentExpiryDays);

            if (complianceList != null && complianceList.Count > 0)
            {
                foreach (var item in complianceList)
                {
                    //when document step expired based on system date
                    if (item.WorkFlowSteps != null && item.WorkFlowSteps.Any(Y => (Y.Type == WorkFlowStepType.Document && (item.status == CandidateComplianceStatus.rejected || item.status == CandidateComplianceStatus.expired)) || item.Steps.Any(X => X.isExpired || Common.CheckIfExpiredBasedOnSystemDate(X.expiryDate) || Common.CheckIfAboutToExpire(X.expiryDate, documentExpiryDays))))
                    {
                        getJobCompliances.Add(new ApplicableTagModel
                        {
                            TagID = item.TagId,
                            TagType = item.WorkFlowSteps.Find(Y => (Y.Type == WorkFlowStepType.Document && (item.status == CandidateComplianceStatus.rejected || item.status == CandidateComplianceStatus.expired)) || item.Steps.Any(X => X.isExpired || Common.CheckIfExpiredBasedOnSystemDate(X.expiryDate) || Common.CheckIfAboutToExpire(X.expiryDate, documentExpiryDays))).Type,
                            Tapped = false
                        });
                        Logger.Log("Job Offer Service- Document expiry  based on system date or backend expired bool", string.Empty, Utilities.AppLogLevel.INFO);
                    }
                    else if (item.WorkFlowSteps != null && item.WorkFlowSteps.Any(Y => (Y.Type == WorkFlowStepType.Questionnaire && (item.status == CandidateComplianceStatus.rejected || item.status == CandidateComplianceStatus.expired)) || item.Steps.Any(X => X.isExpired || Common.CheckIfExpiredBasedOnSystemDate(X.expiryDate) || Common.CheckIfAboutToExpire(X.expiryDate, documentExpiryDays))))
                    {
                        getJobCompliances.Add(new ApplicableTagModel
                        {
                            TagID = item.TagId,
                            TagType = item.WorkFlowSteps.Find(Y => (Y.Type == WorkFlowStepType.Questionnaire && (item.status == CandidateComplianceStatus.rejected || item.status == CandidateComplianceStatus.expired)) || item.Steps.Any(X => X.isExpired || Common.CheckIfExpiredBasedOnSystemDate(X.expiryDate) || Common.CheckIfAboutToExpire(X.expiryDate, documentExpiryDays))).Type,
                            Code=item.Code,
                            Tapped = false
                        });
                    }

                    else if (item.WorkFlowSteps != null && item.WorkFlowSteps.Any(Y => (Y.Type == WorkFlowStepType.WithHolding && (item.status == CandidateComplianceStatus.rejected || item.status == CandidateComplianceStatus.expired)) || item.Steps.Any(X => X.isExpired || Common.CheckIfExpiredBasedOnSystemDate(X.expiryDate) || Common.CheckIfAboutToExpire(X.expiryDate, documentExpiryDays)))) 
                    {
                        getJobCompliances.Add(new ApplicableTagModel
                        {
                            TagID = item.TagId,
                            TagType = item.WorkFlowSteps.Find(Y => (Y.Type == WorkFlowStepType.WithHolding && (item.status == CandidateComplianceStatus.rejected || item.status == CandidateComplianceStatus.expired)) || item.Steps.Any(X => X.isExpired || Common.CheckIfExpiredBasedOnSystemDate(X.expiryDate) || Common.CheckIfAboutToExpire(X.expiryDate, documentExpiryDays))).Type,
                            Tapped = false
                        });
                    }
                    else if (item.WorkFlowSteps != null && item.WorkFlowSteps.Any(Y => (Y.Type == WorkFlowStepType.AddressWitness && (item.status == CandidateComplianceStatus.rejected || item.status == CandidateComplianceStatus.expired)) || item.Steps.Any(X => X.isExpired || Common.CheckIfExpiredBasedOnSystemDate(X.expiryDate) || Common.CheckIfAboutToExpire(X.expiryDate, documentExpiryDays))))
                    {
                        getJobCompliances.Add(new ApplicableTagModel
                        {
                            TagID = item.TagId,
                            TagType = item.WorkFlowSteps.Find(Y => (Y.Type == WorkFlowStepType.AddressWitness && (item.status == CandidateComplianceStatus.rejected || item.status == CandidateComplianceStatus.expired)) || item.Steps.Any(X => X.isExpired || Common.CheckIfExpiredBasedOnSystemDate(X.expiryDate) || Common.CheckIfAboutToExpire(X.expiryDate, documentExpiryDays))).Type,
                            Tapped = false
                        });
                    }
                }
            }
            return getJobCompliances;
        }

        //method to check if all document steps are submitted
        public bool AreAllJobOfferDocumentsSubmitted(List<Tag> JobofferCompliance)
        {
            bool AreAllDocumentsSubmitted = false;
            if(JobofferCompliance != null && JobofferCompliance.Count>0)
            {
                if (JobofferCompliance.All(y=>y.status == CandidateComplianceStatus.unapproved || y.status==CandidateComplianceStatus.underReview))
                {
                    AreAllDocumentsSubmitted = true;
                }
            }
            return AreAllDocumentsSubmitted;

        }

        /// <summary>
        /// Any untapped required document gives UploadText. With all tapped, JobApply is used when
        /// documents are mandatory, and SaveText otherwise. A null list gives SaveText.
        /// </summary>
        public SaveTextType GetJobApplyText(List<ApplicableTagModel> _documentsRequiredToApplyJob,WorkFlowStepType tagtype)
        {
            SaveTextType SaveButtonText;
                if (_documentsRequiredToApplyJob != null)
                {
                    if (_documentsRequiredToApplyJob.Any(X => (X.Tapped == false)))
                    {
                        SaveButtonText = SaveTextType.UploadText;
                    }
                    else if (IsDocumentMandatoryForJobApply())
                    {
                        SaveButtonText = SaveTextType.JobApply;
                    }
                    else
                    {
                        SaveButtonText = SaveTextType.SaveText;
                    }
                }
                else
                {
                    SaveButtonText = SaveTextType.SaveText;
                }
            return SaveButtonText;
        }
        public async Task<bool> SubmitIssueForHelp(HelpRequestModel helpRequestModel)
        {
            bool isIssueSubmitted = false;
            if (helpRequestModel != null)
            {
                isIssueSubmitted = await jobofferserviceAgent.SubmitIssueForHelp(helpRequestModel);
                return isIssueSubmitted;
            }
            return isIssueSubmitted;
        }

        //method to get my jobs badge count
        public int GetMyJobsBadgeCount()
        {
            int HiredOfferCount =  GetHiredjobOffers()!=null ? GetHiredjobOffers().Count :0;
            int PendingOfferCount = GetPendingOfferCount();
            return HiredOfferCount + PendingOfferCount;
        }

        /// <summary>
        /// Sends the ids of wage compliances fetched earlier, or an empty list if none were
        /// fetched. The details are cleared only after the call. Errors are logged and swallowed.
        /// </summary>
        public async Task StoreWageCompliance()
        {
            try
            {
                CandidateProfileDetails details = ProfileService.Instance().ProfileDetails;
                List<int> requestIds = new List<int>();
                if (details != null)
                {
                    string ipAddress = DependencyService.Get<IDeviceModelInfo>().GetIPAddress();
                    string deviceId = Settings.getSettings("UniqueId");
                    UserAttributes userAttributes = new UserAttributes
                    {
                        firstName = details.FirstName,
                        lastName = details.LastName,
                        confirmedDate = DateTime.Now.ToString(),
                        deviceId = deviceId,
                        ipAddress = ipAddress
                    };
                    List<WageComplianceModel> wageComplianceRequestIds = GetWageComplianceRequestIds();
                    if (wageComplianceRequestIds != null && wageComplianceRequestIds.Count>0)
                    {
                        requestIds = wageComplianceRequestIds.Select(x => x.requestId).ToList();
                    }
                    await jobofferserviceAgent.StoreWageCompliance(requestIds, userAttributes);
                    WageComplianceRequestDetails.Clear();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("StoreWageCompliance", ex, AppLogLevel.EXCEPTION);
            }
        }
        public async Task<List<WageComplianceModel>> GetWageCompliances()
        {
            WageComplianceRequestDetails = await jobofferserviceAgent.GetWageCompliances();
            return WageComplianceRequestDetails;
        }

        public List<WageComplianceModel> GetWageComplianceRequestIds()
        {
            return WageComplianceRequestDetails;
        }

        public void QueueAnalyticsEvents(string pageId, string action, int attributeId)
        {
            try
            {
                AnalyticsModel analyticsModel = new AnalyticsModel();
                analyticsModel.pageId = pageId;
                analyticsModel.actionId = action;
                analyticsModel.eventStartTime = DateTimeOffset.Now;
                // A zero attribute id means none, and it still gets an empty list rather than
                // null.
                if (attributeId != 0)
                {
                    analyticsModel.attributeId = new List<int>();
                    analyticsModel.attributeId.Add(attributeId);
                }
                else
                {
                    analyticsModel.attributeId = new List<int>();
                }
                AddAnalyticsEvents(analyticsModel);
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex, AppLogLevel.EXCEPTION);
            }

        }

        /// <summary>
        /// Only one event is held back at a time, and it is sent once the next event arrives. The
        /// first event is only stored. The last event stays pending until another one follows.
        /// </summary>
        public void AddAnalyticsEvents(AnalyticsModel NewEvent)
        {
            if (Events == null)
            {
                Events = NewEvent;
                return;
            }
            // The swap of the pending event runs on the thread pool, so the pending event may
            // still be the previous one when this method returns.
            _ = Task.Run(async () =>
              {
                  try
                  {
                      // Duration is in minutes, rounded to two decimals, from the pending event's
                      // start to the new event's start. For example, 10:00:00 to 10:01:30 gives
                      // 1.5. The pending event is sent with the new event's action as its next
                      // action, and the new event becomes the pending one.
                      double duration = Math.Round((NewEvent.eventStartTime - Events.eventStartTime).TotalMinutes, 2);
                      Events.duration = duration;
                      Events.nextActionId = NewEvent.actionId;
                      AnalyticsModel toBeSent = Events;
                      Events = NewEvent;
                      await jobofferserviceAgent.SendAnalytics(toBeSent);
                  }
                  catch (Exception ex)
                  {
                      Logger.Log("Ignored Exception", ex, AppLogLevel.EXCEPTION);
                  }
              });
        }

        /// <summary>
        /// Only the disk cache is emptied. The in-memory lists are unchanged.
        /// </summary>
        public async Task ClearJobOffersinCache()
        {
            List<CandidateJobOffer> matchedJobOfferList = new List<CandidateJobOffer>();
            await jobofferserviceAgent.SaveToDiskJobOffersNew(matchedJobOfferList);
        }
    }
}
