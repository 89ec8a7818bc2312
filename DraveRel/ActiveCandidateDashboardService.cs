/*
 * Keeps one shared dashboard state for the active candidate and feeds it from other services.
 * GetDataFromBusiness builds an ActiveDashboardModel from what the profile, job offer and
 * timesheet services hold in memory, and falls back to cached copies when a part is empty.
 * LoadDataFromService and LoadDataFromServiceAwaited refresh those services from the server, the
 * first as separate background tasks and the second one step after another. SetBadgeCount computes
 * the offer, shift and chat counters, and the other badge methods read them back or decrement
 * them. Campaign events are loaded, filtered against events registered in this session, and reset
 * together with the dashboard model.
 */
using System; 
using Xamarin.Forms; 
using System.Collections.Generic; 
using DraveRel.Models; 
using System.Threading.Tasks; 
using DraveRel.Candidate.Models; 
using System.Linq; 
using DraveRel.Candidate.ServiceModels; 
using DraveRel.Candidate.Data; 
using DraveRel.Helpers; 
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Utilities;
namespace DraveRel {
    /// <summary>
    /// Callers that go through Instance() share this object, so the model, badge counts and
    /// registered events persist between calls until ResetDashBoardModels replaces the model and
    /// campaign data.
    /// </summary>
    public class ActiveCandidateDashboardService : IActiveCandidateDashboardService {
        // SingleTon instance
        static IActiveCandidateDashboardService activeCandidateDashboardService; 
        // current Model Data
        ActiveDashboardModel activeDashboardModel; 
        /// <summary>
        /// Event ids recorded by RegisterForEvent. GetSavedCampaigndetails uses them to hide those
        /// events, and ResetDashBoardModels does not clear them.
        /// </summary>
        List<string> registeredEvents = new List<string>(); 
        /// <summary>
        /// These two flags are only stored and returned through SetThreadStatus and
        /// GetThreadStatus. Nothing in this class reads them to start or stop work.
        /// </summary>
        bool isUIThreadRunning; 
        bool isServerThreadRunning; 
        CacheServiceAgent cacheAgent; 
        /// <summary>
        /// Holds the last campaign response from LoadCampaignDetails. It starts as a new empty
        /// response object, so reads before the first load do not see a null holder.
        /// </summary>
        CampaignEventsResponses CampaignEventsDetails;
        IActiveCandidateDashboardServiceAgent dashBoardServiceAgent;

        /// <summary>
        /// SetBadgeCount writes these counts. The GetValueOf methods return them while they are
        /// positive and otherwise recompute from the services.
        /// </summary>
        public int OfferBadgeCount { get; set; } 
        public int ShiftBadgeCount { get; set; } 
        public int ChatBadgeCount { get; set; } 
        /// <summary>
        /// Each instance builds its own model, cache agent, server agent and empty campaign
        /// response.
        /// </summary>
        public ActiveCandidateDashboardService() {
            activeDashboardModel = new ActiveDashboardModel(); 
            cacheAgent = new CacheServiceAgent(); 
            dashBoardServiceAgent = new ActiveCandidateDashboardServiceAgent();
            CampaignEventsDetails = new CampaignEventsResponses();
        }
        /// <summary>
        /// Create an instance of ActiveCandidateDashboardService sngleTon instance and returns IActiveCandidateDashboardService.
        /// </summary>
        /// <returns>Returns an instance of IActiveCandidateDashboardService.</returns>
        public static IActiveCandidateDashboardService Instance() {
            // Created on the first call and reused after that. The constructor is public, so other
            // instances can still exist outside this field.
            if (activeCandidateDashboardService == null) {
                activeCandidateDashboardService = new ActiveCandidateDashboardService(); 
            }
            return activeCandidateDashboardService; 
        }
        /// <summary>
        /// Sets the status of thread.
        /// </summary>
        /// <param name="thread">Thread Type.</param>
        /// <param name="status">If set to <c>true</c> is set thread as running otherwise not.</param>
        public void SetThreadStatus(DashboardThreads thread, bool status) {
            // An unknown enum value is ignored and leaves both flags unchanged.
            switch (thread) {
                case DashboardThreads.UIThread:
                    isUIThreadRunning = status; 
                    break; 
                case DashboardThreads.ServerThread:
                    isServerThreadRunning = status; 
                    break; 
            }
        }
        /// <summary>
        /// Gets the status of thread.
        /// </summary>
        /// <returns>The thread status.</returns>
        /// <param name="thread">Threads.</param>
        public bool GetThreadStatus(DashboardThreads thread) {
            // Any value other than the two known threads reads as not running.
            switch (thread) {
                case DashboardThreads.UIThread:
                    return isUIThreadRunning; 
                case DashboardThreads.ServerThread:
                    return isServerThreadRunning; 
                default:
                    return false; 
            }
        }
        /// <summary>
        /// Gets the detail of the dahsboard from busiess layer.
        /// </summary>
        /// <returns>The data from business.</returns>
        public ActiveDashboardModel GetDataFromBusiness() {
            // All the steps sit in one try. An exception in any of them is logged, and the partly
            // filled model is still returned.
            try {
                // Takes what the services hold in memory first. Each block below refills a part
                // only when it came back null or empty.
                activeDashboardModel.candidateComplinaces = ProfileService.Instance().CandidateComplianceList; 
                activeDashboardModel.profileData = ProfileService.Instance().ProfileDetails;
                activeDashboardModel.matchedJobOffers = JobOfferService.Instance().GetMatchedjobOffers();
                activeDashboardModel.myShiftDetails = TimeSheetService.Instance().ReturnShiftDetails();
                activeDashboardModel.PreCheckinTimes = ProfileService.Instance().GetPreCheckinTimespan();
                activeDashboardModel.pendingJobCompliancesTags = JobOfferService.Instance().GetPendingJobCompliancesTagIdsFromBusiness();
                // A profile without a first name counts as not loaded, so the cached profile is
                // read. The cached value replaces it only when it is not null.
                if (activeDashboardModel.profileData == null || String.IsNullOrEmpty(activeDashboardModel.profileData.FirstName)) {
                    // Task.Run(...).Result makes this caller wait until the cache read finishes
                    // before the next check.
                    var result = Task.Run(async () => {
                        return await ProfileService.Instance().GetProfileDetailsCache(); 
                    }).Result; 
                    if (result != null) {
                        activeDashboardModel.profileData = result; 
                    }
                }
                if (activeDashboardModel.matchedJobOffers == null || activeDashboardModel.matchedJobOffers.Count <= 0) {
                    var result = Task.Run(async () => {
                        // The cache file name is per candidate; for example, candidate id 42 reads
                        // 42_joboffers.json. A null or empty cached list keeps the current value.
                        return await cacheAgent.ReadDataFromCache<List<CandidateJobOffer>>(Settings.getSettings("candidateId").ToString() + "_joboffers.json", true); 
                    }).Result; 
                    if (result != null && result.Count > 0) {
                        activeDashboardModel.matchedJobOffers = result; 
                    }
                }
                // Unlike offers, the cached shift list is assigned even when it is null, so
                // myShiftDetails can end up null.
                if (activeDashboardModel.myShiftDetails == null || activeDashboardModel.myShiftDetails.Count == 0) {
                    var result = Task.Run(async () => {
                        return await cacheAgent.ReadDataFromCache<List<MyShiftDetails>>("AssignmentData.json", true); 
                    }).Result; 
                    activeDashboardModel.myShiftDetails = result; 
                }
                // Compliances follow the same pattern as shifts: the cached result is assigned as
                // returned, null included.
                if (activeDashboardModel.candidateComplinaces == null || activeDashboardModel.candidateComplinaces.Count() == 0) {
                    var result = Task.Run(async () => {
                        return await ProfileService.Instance().GetCandidateCompliancesCache(); 
                    }).Result; 
                    activeDashboardModel.candidateComplinaces = result; 
                }
                // Number of days used for document-expiry markers. When the country config value
                // is null or empty, the string "7" is stored instead.
                var docExpiryDays = DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.DocumentNotifyDaysForDots); 
                activeDashboardModel.documentExpiryNotificationConfigValue = string.IsNullOrEmpty(docExpiryDays) ? 7.ToString() : docExpiryDays;

                // The payment preference cache load is started but not awaited, so this method
                // returns without waiting for it.
                Task.Run(async () => {
                    await ProfileService.Instance().GetPaymentPreferenceDataFromCache();
                });
            } catch (Exception exc) {
                Logger.Log("ActiveCandidateDashboardService", exc, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
            }
            return activeDashboardModel; 
        }
        /// <summary>
        /// Gets the total count for notification badge.
        /// </summary>
        /// <returns>The total count for notification badge.</returns>
        public int GetTotalCountForNotificationBadge() {
            // Stays 0 if SetBadgeCount throws, because the exception is logged and not rethrown.
            int totalBadgeCount = 0; 
            try {
                totalBadgeCount = SetBadgeCount(); 
            } catch (Exception exc) {
                Logger.Log("GetTotalCountForNotificationBadge ActiveCandidateDashboardService", exc, AppLogLevel.ERROR, ErrorInducedIn.ACTIVECANDIDATEDASHBOARDSERVICE);
            }
            return totalBadgeCount; 
        }
        /// <summary>
        /// Loads the data from service.
        /// </summary>
        public void LoadDataFromService() {
            // Each refresh runs as its own background task and the method returns at once. The
            // tasks can finish in any order, and a failure in one does not stop the others.
            Task.Run(async () => {
                try {
                    // Every task here checks that the stored login flag equals "1" before calling
                    // the server, except the onboarding-docs and profile-category tasks.
                    if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {
                        var response = await ProfileService.Instance().GetProfileDetails(); 
                        //get the payment prefernece data

                        await ProfileService.Instance().GetPaymentPreferenceDataFromCache();
                    }
                } catch (Exception profileExc) {
                    // Profile and compliance errors are logged only while the login flag is still
                    // "1", so failures after the flag changes are not logged.
                    if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {
                        Logger.Log("ActiveCandidateDashboardService", profileExc, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
                    }
                }
            }); 
            Task.Run(async () => {
                try {
                    if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {
                        //get the candidate compliances
                        var response = await ProfileService.Instance().GetCandidateCompliances(true, $"{this.GetType().Name} in 203");
                    }
                } catch (Exception complianceExc) {
                    if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {
                        Logger.Log("ActiveCandidateDashboardService:- Compliance", complianceExc, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
                    }
                }
            }); 
            Task.Run(async () => {
                try {
                    if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {
                        //Get Shift Details 
                        await TimeSheetService.Instance().ReloadShiftsData(DateTime.Now, true, false);
                        //clear saved card data 
                        TimeSheetService.Instance().SaveSelectdCardData(new Shifts());
                        TimeSheetService.Instance().ClearShiftIdForPastNoShows();
                    }
                } catch (Exception exc) {
                    Logger.Log("ActiveCandidateDashboardService", exc, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
                }
            }); 

            Task.Run(async () => {
                try {
                    if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {
                        await JobOfferService.Instance().GetCandidateJobOffersForDashboard(Settings.getSettings("candidateId"));
                    }
                } catch (Exception exc) {
                    Logger.Log("ActiveCandidateDashboardService", exc, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
                }
            });
            //Update PaySlipCache
            Task.Run(async () => {
                try {
                    if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {
                        // Uses the same arguments as LoadDataFromServiceAwaited, so both paths
                        // refresh the payslip cache the same way.
                        await ProfileService.Instance().GetPaySlipDetails(1, 20, true);
                    }
                } catch (Exception exc) {
                    Logger.Log("ActiveCandidateDashboardService", exc, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
                }
            });
            Task.Run(async () => {
                try {
                    if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {
                        await ChatService.Instance().GetAllDialogsMessagesAndSave(); 
                    }
                } catch (Exception exc) {
                    Logger.Log("Notification times : ChatService", exc, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
                }
            });
            Task.Run(async () => {
                try {
                    if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {
                        await ProfileService.Instance().GetNotificationTimes(); 
                    }
                } catch (Exception exc) {
                    Logger.Log("Notification times : ChatService", exc, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
                }
            });
            // Runs without a login check. A profile whose verification status is set and is not
            // Approved has its onboarding documents cached. Any other case, including a null
            // profile or null status, clears them.
            Task.Run(async () => {
                try {
                    if(ProfileService.Instance().ProfileDetails != null && ProfileService.Instance().ProfileDetails.VerificationStatus != null && !ProfileService.Instance().ProfileDetails.VerificationStatus.Equals(UserVerificationStatus.Approved.ToString())){
                        await DataService.Instance().SaveCandidateDocsToCache();
                    }
                    else
                    {
                        DataService.Instance().ClearAllCandidateOnboardingDocs();
                    }
                } catch (Exception exc) {
                    Logger.Log("ActiveDashboard service", exc, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
                }
            });
            // Empties the profile category list held by ProfileService. Like the task above, it
            // does not check the login flag.
            Task.Run(()=> {
                try {
                     if (ProfileService.Instance().ProfileCategory != null)
                    {
                        ProfileService.Instance().ProfileCategory.Clear();
                    }
                } catch (Exception exc) {
                    Logger.Log("ActiveDashboard service- Clearing ProfileCategory for Roles", exc, AppLogLevel.ERROR, ErrorInducedIn.USERNOTIFICATIONDIALOG);
                }
            });
            Task.Run(async () => {
                try
                {
                    if (Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
                    {
                        await JobOfferService.Instance().GetWageCompliances(); 
                    }
                }
                catch (Exception exc)
                {
                    Logger.Log("ActiveDashboard service- GetWageCompliances", exc, AppLogLevel.ERROR, ErrorInducedIn.WAGECOMPLIANCEPROVIDERTYPE);
                }
            });
        }
        /// <summary>
        /// Loads the data from service.
        /// </summary>
        public async Task<bool> LoadDataFromServiceAwaited() {
            try {
                if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {
                    var response = await ProfileService.Instance().GetProfileDetails();

                }
            } catch (Exception profileExc) {
                Logger.Log("ActiveCandidateDashboardService", profileExc, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
            }
            try {
                if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {
                    //get the candidate compliances
                    var response = await ProfileService.Instance().GetCandidateCompliances(true, $"{this.GetType().Name}");
                }
            } catch (Exception complianceExc) {
                Logger.Log("ActiveCandidateDashboardService Candidate compliance call", complianceExc, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
            }
            try {
                if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {

                    // Queued chat messages are dispatched before dialogs and messages are fetched
                    // and saved.
                    ChatService.Instance().DispatchChatMessageQueue();
                    await ChatService.Instance().GetAllDialogsMessagesAndSave();
                }
            } catch (Exception chatExc) {
                Logger.Log("ActiveCandidateDashboardService", chatExc, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
            }
            try {
                if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {
                    //Get Shift Details 
                    await TimeSheetService.Instance().ReloadShiftsData(DateTime.Now, true, false); 
                    //clear saved card data 
                    TimeSheetService.Instance().SaveSelectdCardData(new Shifts()); 
                    TimeSheetService.Instance().ClearShiftIdForPastNoShows();

                }
            } catch (Exception getShiftExc) {
                Logger.Log("ActiveCandidateDashboardService", getShiftExc, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
            }
            try {
                if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {

                    //Offer calls
                    await JobOfferService.Instance().GetCandidateJobOffersForDashboard(Settings.getSettings("candidateId"));
                }
            } catch (Exception exc) {
                Logger.Log("ActiveCandidateDashboardService", exc, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
            }
            try {
                if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {
                    await ProfileService.Instance().GetPaySlipDetails(1, 20, true);
                }
            } catch (Exception ExcP) {
                Logger.Log("ActiveCandidateDashboardService", ExcP, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
            }
            try {
                if (Settings.getSettings("isAlreadyLoggedIn").Equals("1")) {
                    // Pending job compliance tag ids are fetched here and not in
                    // LoadDataFromService. GetDataFromBusiness reads them back from
                    // JobOfferService.
                    await JobOfferService.Instance().GetPendingJobComplianceTagIds();
                }
            } catch (Exception Ex) {
                Logger.Log("ActiveCandidateDashboardService:- Pending Job Compliance", Ex, AppLogLevel.ERROR, ErrorInducedIn.BUSINESS);
            }
            return true;
        }

        /// <summary>
        /// Returns the stored list as held, with no server call and without the registered-event
        /// filtering that GetSavedCampaigndetails applies.
        /// </summary>
        public async Task<List<CampaignEventsResponse>> GetCampaignDetails()
        {
            return CampaignEventsDetails.CampaignEventsDetails;
        }

        /// <summary>
        /// Replaces the stored response with the agent's result. registeredEvents is kept, so
        /// events registered earlier stay hidden by GetSavedCampaigndetails.
        /// </summary>
        public async Task LoadCampaignDetails() {
            CampaignEventsDetails = await dashBoardServiceAgent.GetCampaignDetails(); 

        }
        public List<CampaignEventsResponse> GetSavedCampaigndetails() {
            // Filtering applies only when there are events and at least one registered id. For
            // example, events A, B and C with B registered returns A and C. Otherwise the stored
            // list is returned as is, or null when no response is held.
            if (CampaignEventsDetails != null && CampaignEventsDetails.CampaignEventsDetails != null && CampaignEventsDetails.CampaignEventsDetails.Count > 0 && registeredEvents.Count > 0) {
                return CampaignEventsDetails.CampaignEventsDetails.FindAll(x => !registeredEvents.Contains(x.EventId)); 
            }
            return CampaignEventsDetails?.CampaignEventsDetails; 
        }
        public async Task RegisterForEvent(string eventId) {
            // The event is removed locally and recorded only after the agent call completes. If
            // the call throws, the event stays listed and is not recorded.
            await dashBoardServiceAgent.RegisterForEvent(eventId); 
            CampaignEventsDetails.CampaignEventsDetails.RemoveAll(x => x.EventId == eventId); 
            registeredEvents.Add(eventId); 
        }
        public void UpdateShiftCheckin(int timesheetID) {
            // Marks every shift in the dashboard model with this timesheet id as checked in at the
            // current time. A null or empty list leaves everything unchanged.
            if (activeDashboardModel != null && activeDashboardModel.myShiftDetails!=null && activeDashboardModel.myShiftDetails.Count>0) {
                foreach(var shift in activeDashboardModel.myShiftDetails) {
                    if (shift.TimesheetId == timesheetID) {
                        shift.ActualCheckInTime = DateTime.Now; 
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same lookup as UpdateShiftCheckin over the dashboard model's shift list and
        /// sets IsConfirmed on every match.
        /// </summary>
        public void UpdateConfirm(int timesheetId) {
            if (activeDashboardModel != null && activeDashboardModel.myShiftDetails != null && activeDashboardModel.myShiftDetails.Count > 0) {
                foreach (var shift in activeDashboardModel.myShiftDetails) {
                    if (shift.TimesheetId == timesheetId) {
                        shift.IsConfirmed = true;
                    }
                }
            }
        }
        /// <summary>
        /// Creates a fresh model and campaign response. Badge counts and registeredEvents keep
        /// their values.
        /// </summary>
        public void ResetDashBoardModels() {
            CampaignEventsDetails = new CampaignEventsResponses(); 
            activeDashboardModel = new ActiveDashboardModel(); 
        }

        /// <summary>
        /// Both survey methods pass straight through to ProfileService and keep no state here.
        /// </summary>
        public async Task LoadAllSurveyQuestions() {
            await ProfileService.Instance().LoadAppSurveyQuestions(); 
        }
        public List<MutipleSurveyQuestions> GetAppSurveyQuestions() {
           return ProfileService.Instance().GetAppSurveyQuestions(); 
        }
        /// <summary>
        /// Setting offer,shift and chat badge counts 
        /// </summary>
        /// <returns>total badge count.</returns>
        public int SetBadgeCount() {
            // Reads live service data rather than the dashboard model, so cached fallbacks picked
            // up by GetDataFromBusiness are not counted.
            int unreadMesageCount = ChatService.Instance().GetTotalUnreadMessageCount();
            var matchedJobs = JobOfferService.Instance().GetMatchedjobOffers();
            var assignedShift = TimeSheetService.Instance().ReturnShiftDetails();
            //checking how many offers are unviewed 
            if (matchedJobs == null) {
                OfferBadgeCount = 0;
            } else {
                // An offer counts as new while its ViewedDate still equals
                // DateTimeOffset.MinValue.
                OfferBadgeCount = matchedJobs.FindAll(t => t.ViewedDate == DateTimeOffset.MinValue).Count;
            }
            //checking shifts starting within the next 24 hours whose confirmation is not done
            if (assignedShift == null) {
                ShiftBadgeCount = 0;
            } else {
                // A shift counts when its planned check-in is more than 0 and at most 24 hours
                // away and it is not confirmed. For example, a check-in 5 hours ahead counts, but
                // one 30 hours ahead or 1 hour past does not.
                ShiftBadgeCount = assignedShift.FindAll(t => ((t.PlannedCheckInTime - DateTime.Now).TotalHours <= 24) && ((t.PlannedCheckInTime - DateTime.Now).TotalHours > 0) && (t.IsConfirmed == false)).Count;
            }
            // Gives the same value either way: zero stays zero and any other count is copied
            // unchanged.
            ChatBadgeCount = unreadMesageCount == 0 ? 0 : unreadMesageCount;
            // For example, 2 unviewed offers, 1 due shift and 3 unread messages give 6.
            return OfferBadgeCount + ShiftBadgeCount + ChatBadgeCount;
        }
        /// <summary>
        /// Get the new offer count
        /// </summary>
        /// <returns>new offer count</returns>
        public int GetValueOfOfferBadgeCount() {
            int offerCount = 0;
            var profile = ProfileService.Instance().ProfileDetails;
            // Inactive accounts and candidates outside the region show 0 offers even when
            // OfferBadgeCount is positive. The null check on AccountStatus keeps Equals from being
            // called on null.
            if (profile != null && ((profile.AccountStatus != null && profile.AccountStatus.Equals(AccountStatus.InActive.ToString())) || profile.IsOutsideRegion)) {
                offerCount = 0;
            } else if (OfferBadgeCount > 0) {
                offerCount = OfferBadgeCount;
            } else if (JobOfferService.Instance().GetMatchedjobOffers() != null && JobOfferService.Instance().GetMatchedjobOffers().Any()) {
                offerCount = JobOfferService.Instance().GetMatchedjobOffers().FindAll(t => t.ViewedDate == DateTimeOffset.MinValue).Count;
            }
            return offerCount;
        }
        /// <summary>
        /// Get the new or unconfirmed shift count
        /// </summary>
        /// <returns>new or unconfirmed shift count</returns>
        public int GetValueOfShiftBadgeCount() {
            // Returns the stored count while it is positive. At 0 or below, it counts again with
            // the same 24-hour unconfirmed rule as SetBadgeCount.
            if (ShiftBadgeCount > 0) {
                return ShiftBadgeCount;
            } else if (TimeSheetService.Instance().ReturnShiftDetails() != null && TimeSheetService.Instance().ReturnShiftDetails().Any()) {
                return TimeSheetService.Instance().ReturnShiftDetails().FindAll(t=> ((t.PlannedCheckInTime - DateTime.Now).TotalHours <= 24) && ((t.PlannedCheckInTime - DateTime.Now).TotalHours > 0) && (t.IsConfirmed == false)).Count;
            }
            return 0;
        }
        /// <summary>
        /// Get the unread message count
        /// </summary>
        /// <returns>message count</returns>
        public int GetValueOfChatBadgeCount() {
            // Falls back to the chat service's live unread total when the stored count is 0 or
            // negative.
            if (ChatBadgeCount > 0) {
                return ChatBadgeCount;
            }
            return ChatService.Instance().GetTotalUnreadMessageCount();
        }
        /// <summary>
        /// decrement offer count
        /// </summary>
        public void SetValueOfOfferBadgeCount()
        {
            // Decrements with no lower bound and does not change JobOfferService data. When the
            // count reaches 0 or below, GetValueOfOfferBadgeCount counts again.
            OfferBadgeCount--;
        }
        /// <summary>
        /// decrement shift count
        /// </summary>
        public void SetValueOfShiftBadgeCount()
        {
            // Decrements the shift count in the same way. GetValueOfShiftBadgeCount counts again
            // once this reaches 0 or below.
            ShiftBadgeCount--;
        }
    }
}
