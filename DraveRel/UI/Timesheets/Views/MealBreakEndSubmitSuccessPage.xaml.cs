/*
 * Confirmation page that binds its own new view model when built and ignores the hardware back
 * button.
 */
using Core.Base;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MealBreakEndSubmitSuccessPage : BaseView
    {
        public MealBreakEndSubmitSuccessPage()
        {
            InitializeComponent();
            BindingContext = new MealBreakEndSubmitSuccessPageViewModel();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the page stays on the navigation
            // stack.
            return true;
        }
    }
}
