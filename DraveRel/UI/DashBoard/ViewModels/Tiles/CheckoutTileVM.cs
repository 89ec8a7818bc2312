using System.Windows.Input;
using Core.Base;
using DraveRel.Core;
using DraveRel.Models;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.ViewModels.Tiles
{
    /// <summary>
    /// View model for the check-out tile: names the shift that is due to be checked out and opens
    /// it, or the chat list.
    /// </summary>
    public class CheckoutTileVM : BaseViewModel
    {
        private readonly MyShiftDetails _shift;
        private string _subtitleText;

        public ICommand CheckoutCommand { get; }
        public ICommand ChatCommand { get; }

        public CheckoutTileVM(MyShiftDetails shift, BaseView currentPage)
        {
            _shift = shift;
            CheckoutCommand = new Command(async () => await CheckInTileVM.OpenShift(_shift, currentPage));
            ChatCommand = new Command(async () => await CheckInTileVM.OpenChat(currentPage));
        }

        public string SubtitleText { get => _subtitleText; set => SetObservableProperty(ref _subtitleText, value); }

        public void Init()
        {
            SubtitleText = string.Format(Localize.GetString("res_cand_checkout_shift_subtitle"), _shift?.Role, _shift?.ClientName);
        }
    }
}
