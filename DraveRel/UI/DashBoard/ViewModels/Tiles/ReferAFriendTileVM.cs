/*
 * Backs the refer-a-friend dashboard tile: one command opens the rewards page and another shares a
 * referral message. Init fetches the rewards details from the profile service and builds that
 * message around the referral URL. Until Init succeeds, sharing does nothing because the URL is
 * empty.
 */
using System;
using System.Text;
using Xamarin.Forms;
using System.Windows.Input;
using Xamarin.Essentials;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.DependencyServiceInterfaces;
using Core.Base;
using DraveRel.UI.Profile.Views;

namespace DraveRel.UI.DashBoard.ViewModels.Tiles
{
    public class ReferAFriendTileVM : BaseViewModel
    {
        private readonly BaseView _currentPage;

        public ICommand NavigateToRewardsCommand { get; set; }
        public ICommand TextAFriendCommand { get; set; }

        /// <summary>
        /// The page is used only for navigation; with a null page the rewards command does nothing.
        /// </summary>
        public ReferAFriendTileVM(BaseView currentPage)
        {
            _currentPage = currentPage;

            SetCommands();
        }

        private void SetCommands()
        {
            NavigateToRewardsCommand = new Command(NavigateToRewards);
            TextAFriendCommand = new Command(TextAFriend);
        }

        public string ReferralUrl { get; set; }
        public string ShareReferralCodeText { get; set; }

        /// <summary>
        /// Async void, so callers cannot await it; a failed fetch is logged and leaves the URL and
        /// message unset.
        /// </summary>
        public async void Init()
        {
            try
            {
                var rewardsDetails = await ProfileService.Instance().GetRewardsDetails();

                ReferralUrl = rewardsDetails.ReferralUrl;
                // The localized body is a format string whose first placeholder receives the URL.
                ShareReferralCodeText = string.Format(Localize.GetString("res_cand_payslip_rewards_share_code_body"), ReferralUrl);
            }
            catch (Exception ex)
            {
                Logger.Log("ReferAFriend Tile - Init", ex);
            }
        }

        public void NavigateToRewards()
        {
            try
            {
                _currentPage?.NavigateToNextPage(new PaySlip(true));
            }
            catch (Exception ex)
            {
                Logger.Log("Copy Code to Clipboard", ex, Utilities.AppLogLevel.Error, Utilities.ErrorInducedIn.Profile);
            }
        }

        public async void TextAFriend()
        {
            if (!string.IsNullOrEmpty(ReferralUrl))
            {
                string title = Localize.GetString("res_cand_payslip_rewards_share_code_subject");

                // Android shares through Xamarin.Essentials with the message as both title and
                // text; other platforms go through the registered IShareService.
                if (DeviceInfo.Platform == DevicePlatform.Android)
                {
                    var request = new ShareTextRequest
                    {
                        Title = ShareReferralCodeText,
                        Subject = title,
                        Text = ShareReferralCodeText

                    };
                    await Share.RequestAsync(request);
                }
                else
                {
                    DependencyService.Get<IShareService>().ShareText(title,ShareReferralCodeText);
                }
            }
        }
    }
}
