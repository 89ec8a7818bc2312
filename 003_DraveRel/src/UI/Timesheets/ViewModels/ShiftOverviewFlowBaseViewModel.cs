using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Controllers;
using DraveRel.Core.Base;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// Shared base for the shift overview flow: checks dependencies at construction, handles
    /// failures with an alert, opens the help page and reports meal-break status.
    /// </summary>
    public class ShiftOverviewFlowBaseViewModel : BindableBase
    {
        protected enum CurrentCaliforniaMealBreakStatusEnum
        {
            DoesNotExist,
            NotTaken,
            Taken,
            Waived,
            Skipped
        }
        
        public ICommand NavigateToFaqPageCommand => new Command(async () => await NavigateToFaqPageAsync());
        
        protected ILoggingService Logger { get; }
        protected INavigation Navigation { get; }
        protected ICustomResourceManager ResourceManager { get; }
        protected ILoadingPageService LoadingPageService { get; }
        protected IDialogService DialogService { get; }
        protected ISecureStorageController SecureStorageController { get; }
        
        public ShiftOverviewFlowBaseViewModel(
            INavigation navigation,
            ICustomResourceManager resourceManager, 
            ILoadingPageService loadingPageService,
            IDialogService dialogService,
            ILoggingService loggingService,
            ISecureStorageController secureStorageController)
        {
            Navigation = navigation ?? throw new ArgumentNullException(nameof(navigation));
            ResourceManager = resourceManager ?? throw new ArgumentNullException(nameof(resourceManager));
            LoadingPageService = loadingPageService ?? throw new ArgumentNullException(nameof(loadingPageService));
            DialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
            Logger = loggingService ?? throw new ArgumentNullException(nameof(loggingService));
            SecureStorageController = secureStorageController ?? throw new ArgumentNullException(nameof(secureStorageController));
        }

        public async Task HandleFailedNavigationAsync(Exception exception)
        {
            await Logger.Log("Navigation error", exception, AppLogLevel.Error);
            
            // Only messages that contain this exact phrase reach the user unchanged; all others
            // get the generic resource text.
            var errorMessageText = exception.Message.Contains("The status of the shift has changed") ?
                exception.Message : ResourceManager.GetString("GenericSubmissionError");

            // Hidden before the alert so the dialog is not behind the loading page; this is also
            // the cleanup path for SubmitReasonAsync failures.
            await LoadingPageService.HideLoadingPageAsync(0);
            await DialogService.DisplayAlert(
                ResourceManager.GetString("GenericErrorTitle"), 
                errorMessageText, 
                ResourceManager.GetString("Ok"),
                exception);
        }
        
        /// <summary>
        /// Order matters: Waived and Skipped win over any recorded end time, and only then does an
        /// end time mean Taken.
        /// </summary>
        protected static CurrentCaliforniaMealBreakStatusEnum GetMealBreakCurrentStatus(ShiftBreakDetail mealBreak)
        {
            if (mealBreak == null)
                return CurrentCaliforniaMealBreakStatusEnum.DoesNotExist;
            
            if (mealBreak.BreakStatus == BreakStatus.Waived)
                return CurrentCaliforniaMealBreakStatusEnum.Waived;
	
            if (mealBreak.BreakStatus == BreakStatus.Skipped)
                return CurrentCaliforniaMealBreakStatusEnum.Skipped;
            
            // An end time still at default(DateTime) means no end was recorded, so the break
            // counts as not taken.
            return mealBreak.ActualBreakEndTime != default ? // If no timestamp is set, the time is already "defaulted" to the minimum date time value
                CurrentCaliforniaMealBreakStatusEnum.Taken :
                CurrentCaliforniaMealBreakStatusEnum.NotTaken;
        }

        private async Task NavigateToFaqPageAsync() => await Navigation.PushAsync(new SupportPage());
    }
}
