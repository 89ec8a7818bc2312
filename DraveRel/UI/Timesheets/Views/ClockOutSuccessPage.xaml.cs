using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Core.Base;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.UI.Timesheets.ViewModels;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClockOutSuccessPage : BaseView
    {
        public ClockOutSuccessPage(INavigation navigation, MyShiftDetails shiftDetails)
        {
            InitializeComponent();
            BindingContext = new ClockOutSuccessPageViewModel(navigation, CustomResourceManager.Instance, shiftDetails);
        }

        /// <summary>
        /// Method called when the back button is pressed.
        /// </summary>
        /// <returns>A value indicating whether the back button press was handled.</returns>
        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the press, so the hardware back button does nothing; the
            // user leaves through the summary button or the dashboard link instead.
            return true;
        }
    }
}
