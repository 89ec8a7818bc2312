using System;
using System.Windows.Input;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.Chat.Views;
using DraveRel.Core;
using DraveRel.Models;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.ViewModels.Tiles
{
    /// <summary>
    /// View model for the check-in tile: tells the candidate the shift is due, in green while on
    /// time and in rose once its planned start has passed, and opens the shift to check in.
    /// </summary>
    public class CheckInTileVM : BaseViewModel
    {
        private readonly MyShiftDetails _shift;
        private readonly BaseView _currentPage;
        private string _checkInMessageHeader;
        private string _checkInMessage;
        private string _chatMessageHeader;
        private string _chatMessage;
        private Color _checkInDarkColor = Colors.PrimaryGreen;
        private Color _checkInLightColor = Colors.ButtomGradientBottonGreen;
        private bool _isLoading;

        public event EventHandler OnDismissTile;

        public ICommand CheckInCommand { get; }
        public ICommand ChatCommand { get; }

        public CheckInTileVM(MyShiftDetails shift, BaseView currentPage)
        {
            _shift = shift;
            _currentPage = currentPage;
            CheckInCommand = new Command(async () => await OpenShift(_shift, _currentPage));
            ChatCommand = new Command(async () => await OpenChat(_currentPage));
        }

        /// <summary>
        /// "Late" once the planned check-in time has passed, else "OnTime"; empty before Init.
        /// </summary>
        public string TimeStatus { get; private set; }

        public string CheckInMessageHeader { get => _checkInMessageHeader; set => SetObservableProperty(ref _checkInMessageHeader, value); }
        public string CheckInMessage { get => _checkInMessage; set => SetObservableProperty(ref _checkInMessage, value); }
        public string ChatMessageHeader { get => _chatMessageHeader; set => SetObservableProperty(ref _chatMessageHeader, value); }
        public string ChatMessage { get => _chatMessage; set => SetObservableProperty(ref _chatMessage, value); }
        public Color CheckInDarkColor { get => _checkInDarkColor; set => SetObservableProperty(ref _checkInDarkColor, value); }
        public Color CheckInLightColor { get => _checkInLightColor; set => SetObservableProperty(ref _checkInLightColor, value); }
        public bool IsLoading { get => _isLoading; set => SetObservableProperty(ref _isLoading, value); }

        public void Init()
        {
            // Without a shift there is nothing to check in to, so the host drops the tile.
            if (_shift == null)
            {
                OnDismissTile?.Invoke(this, EventArgs.Empty);
                return;
            }

            bool isLate = DateTime.Now > _shift.PlannedCheckInTime;
            TimeStatus = isLate ? "Late" : "OnTime";
            CheckInMessageHeader = Localize.GetString("res_cand_activedashboard_checkin_main_header");
            CheckInMessage = string.Format(Localize.GetString("res_cand_activedashboard_checkin_sub_header"), _shift.Role, _shift.ClientName);
            ChatMessageHeader = Localize.GetString(isLate ? "res_cand_activedashboard_checkin_main_footer_late" : "res_cand_activedashboard_checkin_main_footer");
            ChatMessage = Localize.GetString(isLate ? "res_cand_activedashboard_checkin_sub_footer_late" : "res_cand_activedashboard_checkin_sub_footer");
            CheckInDarkColor = isLate ? Colors.TopGradientButtonRose : Colors.PrimaryGreen;
            CheckInLightColor = isLate ? Colors.BottomGradientButtonRose : Colors.ButtomGradientBottonGreen;
        }

        /// <summary>
        /// Opens the shift overview (where check-in and check-out happen) for the tile's shift,
        /// taking the timesheet service's copy of the shift when it has one.
        /// </summary>
        internal static async System.Threading.Tasks.Task OpenShift(MyShiftDetails shift, BaseView currentPage)
        {
            if (shift == null || currentPage == null)
            {
                return;
            }

            try
            {
                var myShift = TimeSheetService.Instance().GetYouJobTrackerItem(shift.TimesheetId) ?? shift;
                await currentPage.Navigation.PushAsync(new ShiftOverviewPage(currentPage.Navigation, myShift));
            }
            catch (Exception ex)
            {
                Logger.Log("Dashboard tile - OpenShift", ex);
            }
        }

        internal static async System.Threading.Tasks.Task OpenChat(BaseView currentPage)
        {
            try
            {
                if (currentPage != null)
                {
                    await currentPage.NavigateToNextPage(new ChatList());
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Dashboard tile - OpenChat", ex);
            }
        }
    }
}
