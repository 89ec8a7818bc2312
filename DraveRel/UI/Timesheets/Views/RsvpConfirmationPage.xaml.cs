/*
 * Shows a page for confirming an RSVP to a shift, with all behaviour delegated to its view model.
 * The constructor hands the view model the caller's navigation, tile and shift details, the shared
 * resource manager and services resolved through Xamarin.Forms DependencyService.
 */
using Core.Base;
using DraveRel.Controllers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.ViewModels;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RsvpConfirmationPage : BaseView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RsvpConfirmationPage"/> class with the supplied parameters.
        /// </summary>
        public RsvpConfirmationPage(
            INavigation navigation,
            ShiftOverviewTileDetailsModel tileDetails,
            MyShiftDetails shiftDetails)
        {
            // Builds the XAML-defined elements first, so the binding context assigned next flows
            // to them.
            InitializeComponent();
            // Resolves the services afresh on every construction; the page keeps no other state.
            BindingContext = new RsvpConfirmationPageViewModel(
                navigation,
                CustomResourceManager.Instance, 
                DependencyService.Resolve<ILoadingPageService>() ,
                DependencyService.Resolve<IDialogService>(),
                DependencyService.Resolve<ILoggingService>(),
                tileDetails,
                shiftDetails,
                DependencyService.Resolve<IShiftManagementController>(),
                DependencyService.Resolve<ISecureStorageController>());
        }
    }
}
