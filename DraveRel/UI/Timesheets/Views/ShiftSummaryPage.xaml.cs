using Core.Base;
using DraveRel.Models;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    /// <summary>
    /// The summary of a clocked-out shift: hours, pay rate and pay date. Opened from My Shifts
    /// (notMyShiftDetailsPage) it can be left with back; after a clock-out only by its buttons.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShiftSummaryPage : BaseView
    {
        private readonly bool _notMyShiftDetailsPage;

        public ShiftSummaryPage(INavigation navigation, MyShiftDetails shiftDetails, bool notMyShiftDetailsPage = false)
        {
            InitializeComponent();
            _notMyShiftDetailsPage = notMyShiftDetailsPage;
            BindingContext = new ShiftSummaryPageViewModel(navigation, shiftDetails);
        }

        protected override bool OnBackButtonPressed()
        {
            return _notMyShiftDetailsPage ? base.OnBackButtonPressed() : true;
        }
    }
}
