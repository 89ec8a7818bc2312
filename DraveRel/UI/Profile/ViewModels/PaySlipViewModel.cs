/*
 * Holds the two tabs of the earnings page. Pay slips come either from ProfileService's cache or
 * from GetPaySlipDetails page by page, and pageNumber tracks the last page fetched so
 * LoadMoreItems can append the next one. Rewards combine the candidate's RewardsModel with
 * RewardsMasterDetails through SetRewards. SetRewards also keeps the referral URL that
 * InviteFriendsCommand shares.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// View model of the earnings page: pay slips page by page (20 a page, as the dashboard loads
    /// them) and the rewards tab (tier, points, rewards grid, how-to-earn points).
    /// </summary>
    public class PaySlipViewModel : BaseViewModel
    {
        /// <summary>
        /// Page size sent on every fetch; LoadMoreItems also uses it to tell whether the last page
        /// was full.
        /// </summary>
        const int PageSize = 20;
        /// <summary>
        /// Last page fetched, counted from 1; LoadPaySlipDetails resets it.
        /// </summary>
        int pageNumber = 1;
        bool showEarningsGrid, showRewardsGrid;
        ObservableCollection<PaySlipModel> paySlipModels;
        ObservableCollection<RewardDetails> rewardDetails;
        ObservableCollection<PointDetails> pointDetails;
        /// <summary>
        /// referralUrl has no property: SetRewards sets it and InviteFriends reads it.
        /// </summary>
        string currentTier, nextPointsText, referralUrl;
        int currentPoints;
        float pointsWithoutReward;

        public ICommand InviteFriendsCommand { get; set; }

        public PaySlipViewModel()
        {
            InviteFriendsCommand = new Command(async () => await InviteFriends());
        }

        public string AnimationJson { get; } = "gift-box.json";

        public bool ShowEarningsGrid { get { return showEarningsGrid; } set { showEarningsGrid = value; OnPropertyChanged(); } }
        public bool ShowRewardsGrid { get { return showRewardsGrid; } set { showRewardsGrid = value; OnPropertyChanged(); } }
        public ObservableCollection<PaySlipModel> PaySlipModels { get { return paySlipModels; } set { paySlipModels = value; OnPropertyChanged(); } }
        public ObservableCollection<RewardDetails> RewardDetails { get { return rewardDetails; } set { rewardDetails = value; OnPropertyChanged(); } }
        public ObservableCollection<PointDetails> PointDetails { get { return pointDetails; } set { pointDetails = value; OnPropertyChanged(); } }
        public string CurrentTier { get { return currentTier; } set { currentTier = value; OnPropertyChanged(); } }
        public string NextPointsText { get { return nextPointsText; } set { nextPointsText = value; OnPropertyChanged(); } }
        public int CurrentPoints { get { return currentPoints; } set { currentPoints = value; OnPropertyChanged(); } }
        public float PointsWithoutReward { get { return pointsWithoutReward; } set { pointsWithoutReward = value; OnPropertyChanged(); } }

        /// <summary>
        /// Points one referral earns (master data); the Booyah popup adds them to the progress bar.
        /// </summary>
        public double ReferralPoints { get; set; }

        public void LoadPaySlipDetailsFromBusiness()
        {
            // Uses the cached slips without a request; with no cache, the current list stays.
            var cached = ProfileService.Instance().PaySlipsDetails;
            if (cached != null)
                PaySlipModels = new ObservableCollection<PaySlipModel>(cached);
        }

        public async Task LoadPaySlipDetails(bool forceUpdate)
        {
            // Starting again from page 1 replaces the list, so paging after a refresh counts from
            // the start.
            pageNumber = 1;
            PaySlipModels = new ObservableCollection<PaySlipModel>(await ProfileService.Instance().GetPaySlipDetails(pageNumber, PageSize, forceUpdate));
        }

        /// <summary>
        /// Fetches the next page from the server and appends it; a full last page means there may be more.
        /// </summary>
        public async void LoadMoreItems()
        {
            try
            {
                // More is asked for only when every page so far was full. With pageNumber 1 and 20
                // slips it loads page 2; with 13 slips, or with 33 after page 2, it stops.
                if (PaySlipModels == null || PaySlipModels.Count < pageNumber * PageSize)
                    return;
                Loading = true;
                // The page number is advanced before the request, so the fetch asks for the next
                // page.
                pageNumber++;
                foreach (var paySlip in await ProfileService.Instance().GetPaySlipDetails(pageNumber, PageSize, true))
                    PaySlipModels.Add(paySlip);
            }
            catch (Exception ex)
            {
                // An async void method cannot pass the exception to a caller, so it is logged
                // here.
                Logger.Log("PaySlipViewModel - LoadMoreItems", ex);
            }
            finally
            {
                // Runs on every path, the early return included, so Loading always ends false.
                Loading = false;
            }
        }

        /// <summary>
        /// Expands or collapses a slip; the row is replaced so the list redraws it.
        /// </summary>
        public void ShowOrHidePaySlipItem(PaySlipModel paySlipModel)
        {
            if (paySlipModel == null)
                return;
            // The header net pay shows only while the slip is collapsed, and the arrow turns to 90
            // when open and -90 when closed.
            paySlipModel.IsShowChild = !paySlipModel.IsShowChild;
            paySlipModel.IsShowHeaderNetPay = !paySlipModel.IsShowChild;
            paySlipModel.ImageRotaeAngle = paySlipModel.IsShowChild ? 90 : -90;
            int index = PaySlipModels.IndexOf(paySlipModel);
            // Setting the same item at its index raises a replace on the ObservableCollection, so
            // the row is redrawn.
            if (index >= 0)
                PaySlipModels[index] = paySlipModel;
        }

        public void LoadRewardsDetailsFromBusiness()
        {
            // Uses the cached rewards and master data, with no request.
            SetRewards(ProfileService.Instance().RewardsDetails, ProfileService.Instance().RewardsMasterDetails);
        }

        public async Task LoadRewardsDetails()
        {
            var master = await ProfileService.Instance().GetRewardsMasterDetails();
            SetRewards(await ProfileService.Instance().GetRewardsDetails(), master);
        }

        void SetRewards(RewardsModel rewards, RewardsMasterDetails master)
        {
            if (master != null)
            {
                // A missing or unparsable referralPoints gives 0.
                double.TryParse(master.referralPoints, out double points);
                ReferralPoints = points;
                RewardDetails = new ObservableCollection<RewardDetails>(master.rewardDetails ?? new System.Collections.Generic.List<RewardDetails>());
                PointDetails = new ObservableCollection<PointDetails>(master.pointDetails ?? new System.Collections.Generic.List<PointDetails>());
            }
            // Master data is applied first, so PointsWithoutReward below uses the new
            // ReferralPoints. With master null, ReferralPoints keeps its earlier value, and
            // without rewards only the master lists change.
            if (rewards == null)
                return;
            referralUrl = rewards.ReferralUrl;
            CurrentPoints = rewards.CurrentPoints;
            // 150 points with 50 per referral give 100, and 30 points give 0 rather than -20.
            PointsWithoutReward = (float)Math.Max(0, rewards.CurrentPoints - ReferralPoints);
            // The tier name is looked up by id in the master tiers; it is null without master data
            // or without a matching id.
            CurrentTier = master?.tierDetails?.FirstOrDefault(t => t.id == rewards.CurrentTier)?.displayName;
            // For example, 150 current and 300 next points give "150 / 300".
            NextPointsText = rewards.CurrentPoints + " / " + rewards.NextPoints;
        }

        /// <summary>
        /// Shares the referral link, as the refer-a-friend tile does.
        /// </summary>
        async Task InviteFriends()
        {
            // Without a referral URL from SetRewards, nothing is shared.
            if (string.IsNullOrEmpty(referralUrl))
                return;
            // The body resource is a format string whose {0} takes the referral URL.
            await Share.RequestAsync(new ShareTextRequest
            {
                Subject = Localize.GetString("res_cand_payslip_rewards_share_code_subject"),
                Text = string.Format(Localize.GetString("res_cand_payslip_rewards_share_code_body"), referralUrl)
            });
        }
    }
}
