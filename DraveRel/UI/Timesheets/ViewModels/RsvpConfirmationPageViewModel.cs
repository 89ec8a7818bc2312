/*
 * Handles the two RSVP answers of the shift overview flow. Yes sends the RSVP through the shift
 * management controller and then pushes the completion page. No only navigates to the decline
 * confirmation page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Controllers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.Views;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// RSVP step of the shift overview: yes confirms the shift and shows the completion page, no
    /// goes on to the decline confirmation.
    /// </summary>
    public class RsvpConfirmationPageViewModel : ShiftOverviewFlowBaseViewModel
    {
        private readonly ShiftOverviewTileDetailsModel _tileDetails;
        private readonly MyShiftDetails _shiftDetails;
        private readonly IShiftManagementController _shiftManagementController;

        /// <summary>
        /// Wrapped in the base class's SubmitOnceAsync; the command object is created anew on each
        /// read.
        /// </summary>
        public ICommand ConfirmYesCommand => new Command(async () => await SubmitOnceAsync(ConfirmYesAsync));

        public ICommand ConfirmNoCommand => new Command(async () => await ConfirmNoAsync());

        public RsvpConfirmationPageViewModel(
            INavigation navigation,
            ICustomResourceManager resourceManager,
            ILoadingPageService loadingPageService,
            IDialogService dialogService,
            ILoggingService loggingService,
            ShiftOverviewTileDetailsModel tileDetails,
            MyShiftDetails shiftDetails,
            IShiftManagementController shiftManagementController,
            ISecureStorageController secureStorageController)
            : base(navigation, resourceManager, loadingPageService, dialogService, loggingService, secureStorageController)
        {
            // All three are required; a null argument throws at construction rather than on the
            // first tap.
            _tileDetails = tileDetails ?? throw new ArgumentNullException(nameof(tileDetails));
            _shiftDetails = shiftDetails ?? throw new ArgumentNullException(nameof(shiftDetails));
            _shiftManagementController = shiftManagementController ?? throw new ArgumentNullException(nameof(shiftManagementController));
        }

        private async Task ConfirmYesAsync()
        {
            // The loading page is shown before the request. The completion page is pushed, with
            // true, only after RsvpYesAsync returns; if it throws, no page is pushed.
            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));
            await _shiftManagementController.RsvpYesAsync(_shiftDetails);
            await Navigation.PushAsync(new RsvpCompletionPage(true, _tileDetails));
        }

        private async Task ConfirmNoAsync()
        {
            // No answer is sent here; a failed push goes to the base class's
            // HandleFailedNavigationAsync.
            try
            {
                await Navigation.PushAsync(new RsvpNoConfirmationPage(Navigation, _tileDetails, _shiftDetails));
            }
            catch (Exception ex)
            {
                await HandleFailedNavigationAsync(ex);
            }
        }
    }
}
