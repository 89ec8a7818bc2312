using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Core;
using DraveRel.Controllers;
using DraveRel.Core.Base;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.Utilities;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using DraveRel.Validation.ValidationRules.I9;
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

        private bool _isSubmitting;

        /// <summary>
        /// Runs a page's submission one at a time: a shift that overlaps another is told with its
        /// own alert, any other failure by HandleFailedNavigationAsync; the loading page is hidden
        /// at the end.
        /// </summary>
        protected async Task SubmitOnceAsync(Func<Task> submit)
        {
            if (_isSubmitting)
            {
                return;
            }

            _isSubmitting = true;
            try
            {
                await submit();
            }
            catch (OverlappingShiftConflictException)
            {
                await LoadingPageService.HideLoadingPageAsync();
                await DialogService.DisplayAlert("Oops!", "Looks like you are attempting to submit hours during a time that you already told us you worked on a different shift. Please select a time that does not overlap with previously reported times", "Ok");
            }
            catch (Exception e)
            {
                await HandleFailedNavigationAsync(e);
            }
            finally
            {
                await LoadingPageService.HideLoadingPageAsync();
                _isSubmitting = false;
            }
        }

        /// <summary>
        /// The date and time pickers of a later step (clock out, meal break end): the date is the
        /// planned day or the next, the time is required. The next day is picked when now is on it
        /// and the shift may run into it, else the planned day; the time of now is filled in when
        /// now is on the day picked, and the result says so.
        /// </summary>
        protected static bool InitializeShiftDateTime(IValidatableObject<DateTime?> date, IValidatableObject<TimeSpan?> time,
            Action<DateTime?> selectDate, DateTime plannedDate, DateTime now, bool mayRunIntoNextDay)
        {
            var nextDay = plannedDate.AddDays(1);
            date.IsRequired = true;
            date.Validations = new ValidationRulesCollection<DateTime?>(
                new NotNullValidationRule("Please select a value"),
                new MatchesAcceptedValuesValidationRule<DateTime?>(
                    $"Valid dates are only {plannedDate:dddd, MMMM d} and {nextDay:dddd, MMMM d}", new List<DateTime?> { plannedDate, nextDay }));
            time.IsRequired = true;
            time.Validations = new ValidationRulesCollection<TimeSpan?>(new NotNullValidationRule("Please select a value"));

            var onNextDay = mayRunIntoNextDay && now.Date == nextDay;
            selectDate(onNextDay ? nextDay : plannedDate);
            date.Validate();
            if (!onNextDay && now.Date != plannedDate)
            {
                return false;
            }

            time.Value = now.TimeOfDay;
            return true;
        }

        /// <summary>
        /// Sets another picked date (once the page is set up, it clears the time picked for the day
        /// before) and tells whether it is the day after the planned one.
        /// </summary>
        protected static void SelectShiftDate(IValidatableObject<DateTime?> date, IValidatableObject<TimeSpan?> time, DateTime? value,
            DateTime plannedDate, bool isInitialized, Action<bool> selected)
        {
            if (date.Value == value)
            {
                return;
            }

            date.Value = value;
            if (isInitialized)
            {
                time.Value = null;
            }

            selected(value?.Date == plannedDate.AddDays(1));
        }

        /// <summary>Validates both pickers, or reads what they last gave (an untouched time counts as invalid).</summary>
        protected static bool AreShiftDateTimeFieldsValid(IValidatableObject<DateTime?> date, IValidatableObject<TimeSpan?> time, bool runValidation) =>
            runValidation ? date.Validate() & time.Validate() : date.IsValid && !time.NeedsValidation;

        /// <summary>
        /// A picked moment may not be in the future nor at or before the step's start; the failing
        /// rule's message goes on the time picker.
        /// </summary>
        protected static bool IsPickedTimeValid(IValidatableObject<TimeSpan?> time, DateTime picked, DateTime now, DateTime? start,
            string futureMessage, string notAfterStartMessage)
        {
            var message = picked > now ? futureMessage : start.HasValue && picked <= start.Value ? notAfterStartMessage : null;
            if (message == null)
            {
                return true;
            }

            time.IsValid = false;
            time.ErrorMessage = message;
            return false;
        }
    }
}
