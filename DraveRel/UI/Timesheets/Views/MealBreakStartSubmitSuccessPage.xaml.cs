/*
 * Xamarin.Forms page that binds to its own new view model and ignores the hardware back button.
 */
using Core.Base;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MealBreakStartSubmitSuccessPage : BaseView
    {
        public MealBreakStartSubmitSuccessPage()
        {
            InitializeComponent();
            // Each page instance creates a separate view model.
            this.BindingContext = new MealBreakStartSubmitSuccessPageViewModel();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so Xamarin.Forms does not pop this
            // page.
            return true;
        }
    }
}
