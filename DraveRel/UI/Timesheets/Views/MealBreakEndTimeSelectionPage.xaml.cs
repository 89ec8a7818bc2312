/*
 * Builds the page's view model from the caller's navigation, tile details and shift details, plus
 * services looked up through Xamarin.Forms DependencyService.
 */
using Core.Base;
using DraveRel.Controllers;
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.ViewModels;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MealBreakEndTimeSelectionPage : BaseView
    {
        public MealBreakEndTimeSelectionPage(
            INavigation navigation, ShiftOverviewTileDetailsModel tileDetails, MyShiftDetails shiftDetails)
        {
            // Loads the XAML-defined controls first, so the bindings they declare attach to the
            // view model assigned next.
            InitializeComponent();

            // Services are resolved when the page is constructed, so each one must already be
            // registered with DependencyService before this page is created.
            BindingContext = new MealBreakEndTimeSelectionPageViewModel(navigation,
                CustomResourceManager.Instance,
                DependencyService.Resolve<ILoadingPageService>(),
                DependencyService.Resolve<IDialogService>(),
                DependencyService.Resolve<ILoggingService>(),
                DependencyService.Resolve<ISecureStorageController>(),
                DependencyService.Resolve<IShiftManagementController>(),
                DependencyService.Resolve<IDateTimeProvider>(),
                tileDetails,
                shiftDetails);
        }
    }
}
