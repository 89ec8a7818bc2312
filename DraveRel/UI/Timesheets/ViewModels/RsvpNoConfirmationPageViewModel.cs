/*
 * Backs the page that asks the worker to confirm declining shifts. At construction it counts the
 * shifts starting at or after the tile's planned action start and puts that count into the cancel
 * button text. Its commands either pop back or push the reason page with the same shift details. A
 * failed push goes to the base class handler, which logs it, hides the loading page and shows an
 * alert.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Controllers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using Xamarin.Forms;
using DraveRel.UI.Timesheets.Views;

namespace DraveRel.UI.Timesheets.ViewModels
{
    public class RsvpNoConfirmationPageViewModel : ShiftOverviewFlowBaseViewModel
    {
        private readonly MyShiftDetails _shiftDetails;
        private readonly ShiftOverviewTileDetailsModel _tileDetails;

        private string _cancelAllShiftsText = "Cancel all remaining shifts";
        public string CancelAllShiftsText
        {
            get => _cancelAllShiftsText;
            set => SetProperty(ref _cancelAllShiftsText, value);
        }

        public ICommand CancelJobsCommand =>
            new Command(async () => await NavigateToRsvpNoReasonPageAsync());
        
        public ICommand NavigateBackCommand =>
            new Command(async () => await NavigateBackAsync());
        
        public RsvpNoConfirmationPageViewModel(
            INavigation navigation, 
            ILoadingPageService loadingPageService,
            ShiftOverviewTileDetailsModel tileDetails,
            MyShiftDetails shiftDetails,
            ICustomResourceManager resourceManager, 
            IDialogService dialogService,
            ILoggingService loggingService,
            ISecureStorageController secureStorageController) :
            base(navigation, resourceManager, loadingPageService, dialogService, loggingService, secureStorageController)
        {
            _tileDetails = tileDetails ?? throw new ArgumentNullException(nameof(tileDetails));
            _shiftDetails = shiftDetails ?? throw new ArgumentNullException(nameof(shiftDetails));
                
            // Runs after both fields are set, because the filter reads
            // _tileDetails.PlannedActionStartTime. The text is computed once here and is not
            // refreshed afterwards.
            SetCancelAllShiftsText(_shiftDetails);
        }

        private async Task NavigateBackAsync() => await Navigation.PopAsync();

        private async Task NavigateToRsvpNoReasonPageAsync()
        {
            try
            {
                await Navigation.PushAsync(new RsvpNoReasonPage(Navigation, _shiftDetails));
            }
            catch (Exception ex)
            {
                await HandleFailedNavigationAsync(ex);
            }
        }
        
        private void SetCancelAllShiftsText(MyShiftDetails shiftDetails)
        {
            // The comparison is inclusive: with shifts starting at 08:00, 12:00 and 16:00 and a
            // planned start of 12:00, two are kept and the text reads "Cancel (2) shifts". A null
            // details object or null AllShifts falls back to an empty list, which gives the
            // generic text.
            var shiftsConsideredBooked = shiftDetails?.AllShifts
                ?.Where(x => x.fromTime >= _tileDetails.PlannedActionStartTime)
                .ToList() ?? new System.Collections.Generic.List<DraveRel.Candidate.ServiceModels.AllShift>();

            CancelAllShiftsText = shiftsConsideredBooked.Any() 
                ? $"Cancel ({shiftsConsideredBooked.Count}) shifts" 
                : "Cancel all remaining shifts";
        }
    }
}
