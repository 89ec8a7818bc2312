/*
 * Declares the active candidate dashboard service: per-thread status flags, loading dashboard data
 * in a fire-and-forget or an awaitable form, campaign events, surveys, shift check-in and
 * confirmation, and badge counts. Cached results such as GetDataFromBusiness and
 * GetSavedCampaigndetails are read synchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Models;

namespace DraveRel
{
    /// <summary>
    /// Keys the status flag used by SetThreadStatus and GetThreadStatus. By declaration order,
    /// UIThread is 0 and ServerThread is 1.
    /// </summary>
    public enum DashboardThreads
    {
        UIThread,
        ServerThread
    }

    public interface IActiveCandidateDashboardService
    {

        void SetThreadStatus(DashboardThreads thread, bool status);

        bool GetThreadStatus(DashboardThreads thread);

        ActiveDashboardModel GetDataFromBusiness();

        /// <summary>
        /// This variant returns void, so it cannot be awaited. The variant further down returns
        /// Task&lt;bool&gt; and can be.
        /// </summary>
        void LoadDataFromService();

        void UpdateShiftCheckin(int timesheetID);

        void ResetDashBoardModels();

        Task<bool> LoadDataFromServiceAwaited();

        Task<List<CampaignEventsResponse>> GetCampaignDetails();

        Task RegisterForEvent(string eventId);

        List<CampaignEventsResponse> GetSavedCampaigndetails();

        int GetTotalCountForNotificationBadge();

        void UpdateConfirm(int shiftID);

        Task LoadAllSurveyQuestions();

        List<MutipleSurveyQuestions> GetAppSurveyQuestions();

        /// <summary>
        /// Unlike the other Set members, this one returns an int.
        /// </summary>
        int SetBadgeCount();

        int GetValueOfOfferBadgeCount();

        int GetValueOfShiftBadgeCount();

        int GetValueOfChatBadgeCount();

        void SetValueOfShiftBadgeCount();

        void SetValueOfOfferBadgeCount();
    }
}
