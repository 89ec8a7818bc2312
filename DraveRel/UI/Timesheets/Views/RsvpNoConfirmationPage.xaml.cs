/*
 * Builds the page from its compiled XAML and binds it to a view model that receives the caller's
 * navigation and shift data plus services looked up through Xamarin.Forms' DependencyService.
 */
using DraveRel.Controllers;
using DraveRel.Models;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RsvpNoConfirmationPage
    {
        public RsvpNoConfirmationPage(INavigation navigation, ShiftOverviewTileDetailsModel tileDetails, MyShiftDetails shiftDetails)
        {
            InitializeComponent();

            // The caller's navigation, tile and shift details go to the view model unchanged, the
            // resource manager is its shared Instance, and the four service interfaces are
            // resolved when the page is constructed.
            BindingContext = new RsvpNoConfirmationPageViewModel(
                navigation,
                DependencyService.Resolve<ILoadingPageService>(),
                tileDetails,
                shiftDetails,
                DraveRel.Resources.CustomResourceManager.Instance,
                DependencyService.Resolve<IDialogService>(),
                DependencyService.Resolve<ILoggingService>(),
                DependencyService.Resolve<ISecureStorageController>());
        }
    }
}
