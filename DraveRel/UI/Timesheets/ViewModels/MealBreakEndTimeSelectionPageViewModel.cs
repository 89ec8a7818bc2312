/*
 * Lets a worker pick when their meal break ended and routes the submission. The constructor seeds
 * the pickers from the planned check-in date, the current time and whether the shift is overnight.
 * Each field change goes through ValidateField, which recomputes HasUnusualSelection and the
 * button state. On submit, the end is checked against now and against the break's actual start. A
 * break shorter than PlannedBreakDuration goes to MealBreakMismatchPage with the end time.
 * Otherwise SubmitCaliforniaUnpaidMealBreakEndInfoAsync records the start and end, and the success
 * page follows.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Controllers;
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// Meal break end page of the shift overview: the end date and time are checked against the
    /// break's start and now; a break shorter than planned goes to the meal break survey, otherwise
    /// the end is submitted and the success page shown.
    /// </summary>
    public class MealBreakEndTimeSelectionPageViewModel : ShiftOverviewFlowBaseViewModel
    {
        /// <summary>
        /// Stays false while the constructor runs; SelectedDate hands it to SelectShiftDate.
        /// </summary>
        private readonly bool _isInitialized;
        private bool _isMealBreakEndButtonEnabled;
        private bool _isOvernightSelection;
        private bool _isDatePickerEnabled = true;
        /// <summary>
        /// Set by ValidateField from IsUnusualSelection; the constructor leaves it false.
        /// </summary>
        private bool _hasUnusualSelection;
        private bool _isUnusualSelectionConfirmed;
        /// <summary>
        /// Confirmation prompt text, written by IsUnusualSelection only when a full selection and a
        /// planned end both exist.
        /// </summary>
        private string _selectedTimeText;
        private DateTime _plannedClockInDate;
        private IValidatableObject<DateTime?> _mealBreakEndDate = new ValidatableObject<DateTime?>();
        private IValidatableObject<TimeSpan?> _mealBreakEndTime = new ValidatableObject<TimeSpan?>();

        private readonly IShiftManagementController _shiftManagementController;
        private readonly IDateTimeProvider _dateTimeProvider;
        /// <summary>
        /// The break tile, which supplies the actual start, the planned times, the planned duration
        /// and the OriginalDetails that are submitted.
        /// </summary>
        private readonly ShiftOverviewTileDetailsModel _mealBreakDetails;
        private readonly MyShiftDetails _shiftDetails;

        public MealBreakEndTimeSelectionPageViewModel(
            INavigation navigation,
            ICustomResourceManager resourceManager,
            ILoadingPageService loadingPageService,
            IDialogService dialogService,
            ILoggingService loggingService,
            ISecureStorageController secureStorageController,
            IShiftManagementController shiftManagementController,
            IDateTimeProvider dateTimeProvider,
            ShiftOverviewTileDetailsModel tileDetails,
            MyShiftDetails shiftDetails)
            : base(navigation, resourceManager, loadingPageService, dialogService, loggingService, secureStorageController)
        {
            _shiftManagementController = shiftManagementController ?? throw new ArgumentNullException(nameof(shiftManagementController));
            _dateTimeProvider = dateTimeProvider ?? throw new ArgumentNullException(nameof(dateTimeProvider));
            _mealBreakDetails = tileDetails ?? throw new ArgumentNullException(nameof(tileDetails));
            _shiftDetails = shiftDetails ?? throw new ArgumentNullException(nameof(shiftDetails));

            PlannedClockInDate = _shiftDetails.PlannedCheckInTime.Date;
            // Here the overnight argument follows the shift's OvernightShift flag, where the
            // clock-out page passes true.
            var hasTime = InitializeShiftDateTime(MealBreakEndDate, MealBreakEndTime, date => SelectedDate = date, PlannedClockInDate, _dateTimeProvider.GetNow(), _shiftDetails.OvernightShift);
            IsMealBreakEndButtonEnabled = hasTime && AreAllFieldsValid(true);
            _isInitialized = true;
        }

        public bool IsDatePickerEnabled { get => _isDatePickerEnabled; set => SetProperty(ref _isDatePickerEnabled, value); }
        public bool IsMealBreakEndButtonEnabled { get => _isMealBreakEndButtonEnabled; set => SetProperty(ref _isMealBreakEndButtonEnabled, value); }
        public bool IsOvernightSelection { get => _isOvernightSelection; set => SetProperty(ref _isOvernightSelection, value); }
        public bool HasUnusualSelection { get => _hasUnusualSelection; set => SetProperty(ref _hasUnusualSelection, value); }
        public string SelectedTimeText { get => _selectedTimeText; set => SetProperty(ref _selectedTimeText, value); }
        public DateTime PlannedClockInDate { get => _plannedClockInDate; set => SetProperty(ref _plannedClockInDate, value); }
        public IValidatableObject<DateTime?> MealBreakEndDate { get => _mealBreakEndDate; set => SetProperty(ref _mealBreakEndDate, value); }
        public IValidatableObject<TimeSpan?> MealBreakEndTime { get => _mealBreakEndTime; set => SetProperty(ref _mealBreakEndTime, value); }

        public bool IsUnusualSelectionConfirmed
        {
            get => _isUnusualSelectionConfirmed;
            // Changing the confirmation re-runs ValidateField so the button state follows it.
            set => SetProperty(ref _isUnusualSelectionConfirmed, value, () => ValidateField(MealBreakSelectionPageFieldsEnum.SelectionConfirmation));
        }

        public DateTime? SelectedDate
        {
            get => MealBreakEndDate.Value;
            set => SelectShiftDate(MealBreakEndDate, MealBreakEndTime, value, PlannedClockInDate, _isInitialized, overnight => IsOvernightSelection = overnight);
        }

        public ICommand SubmitMealBreakCommand => new Command(async () => await SubmitOnceAsync(SubmitMealBreakEndAsync));

        public ICommand ValidateFieldCommand => new Command<MealBreakSelectionPageFieldsEnum>(ValidateField);

        public bool AreAllFieldsValid(bool runValidation) =>
            AreShiftDateTimeFieldsValid(MealBreakEndDate, MealBreakEndTime, runValidation) && !HasUnusualSelection || IsUnusualSelectionConfirmed;

        /// <summary>
        /// A break that lasted less than planned is a mismatch. (Once the break has started, the
        /// tile's planned end is the actual start plus the planned duration, so the duration is
        /// read from PlannedBreakDuration.)
        /// </summary>
        public bool IsBreakShorterThanPlanned(DateTime breakEndDateTime)
        {
            // Returns false, never a mismatch, when the break lacks an actual start, a planned
            // start or a planned end, even though only the actual start and PlannedBreakDuration
            // enter the comparison.
            if (!_mealBreakDetails.ActualActionStartTime.HasValue || !_mealBreakDetails.PlannedActionStartTime.HasValue || !_mealBreakDetails.PlannedActionEndTime.HasValue)
            {
                return false;
            }

            // Example: an actual start of 12:00, an end of 12:20 and a PlannedBreakDuration of 30
            // give 20 < 30, a shorter break; an end at 12:30 gives 30, which is not shorter.
            return (breakEndDateTime - _mealBreakDetails.ActualActionStartTime.Value).TotalMinutes < _mealBreakDetails.PlannedBreakDuration;
        }

        private async Task SubmitMealBreakEndAsync()
        {
            var breakEndDateTime = MealBreakEndDate.Value + MealBreakEndTime.Value;
            // IsPickedTimeValid receives the actual break start, which may be null, as the lower
            // bound.
            if (breakEndDateTime == null || !AreAllFieldsValid(true) || !IsPickedTimeValid(MealBreakEndTime, breakEndDateTime.Value, _dateTimeProvider.GetNow(),
                _mealBreakDetails.ActualActionStartTime, "Meal break end time cannot be in the future", "Meal break end time must be later than the meal break start time"))
            {
                IsMealBreakEndButtonEnabled = false;
                return;
            }

            // A short break is not submitted here; MealBreakMismatchPage receives the end time
            // instead.
            if (IsBreakShorterThanPlanned(breakEndDateTime.Value))
            {
                await Navigation.PushAsync(new MealBreakMismatchPage(Navigation, _shiftDetails, _mealBreakDetails, breakEndDateTime.Value));
                return;
            }

            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingMealBreak"), 0);
            // When no actual start was recorded, the end time is sent as the start as well.
            await _shiftManagementController.SubmitCaliforniaUnpaidMealBreakEndInfoAsync(_shiftDetails, _mealBreakDetails.OriginalDetails,
                _mealBreakDetails.ActualActionStartTime ?? breakEndDateTime.Value, breakEndDateTime.Value);
            await Navigation.PushAsync(new MealBreakEndSubmitSuccessPage());
        }

        private void ValidateField(MealBreakSelectionPageFieldsEnum field)
        {
            // Only Date and Time validate a field; SelectionConfirmation just refreshes the
            // unusual flag and the button.
            switch (field)
            {
                case MealBreakSelectionPageFieldsEnum.Date:
                    MealBreakEndDate.Validate();
                    break;
                case MealBreakSelectionPageFieldsEnum.Time:
                    MealBreakEndTime.Validate();
                    break;
            }

            // Recomputed before the button state because AreAllFieldsValid reads
            // HasUnusualSelection.
            HasUnusualSelection = IsUnusualSelection(SelectedDate, MealBreakEndTime.Value);
            IsMealBreakEndButtonEnabled = AreAllFieldsValid(false);
        }

        /// <summary>
        /// An end two hours or more away from the planned end needs the user's confirmation.
        /// </summary>
        private bool IsUnusualSelection(DateTime? date, TimeSpan? time)
        {
            // A missing date, time or planned end never counts as unusual and leaves
            // SelectedTimeText unchanged.
            if (date == null || time == null || _mealBreakDetails.PlannedActionEndTime == null)
            {
                return false;
            }

            var selection = (date + time).Value;
            // Uses a lower-cased "h:mmtt" format, so 15:00 in a culture whose designator is PM
            // reads "3:00pm".
            SelectedTimeText = $"Please confirm your break end time at {selection.ToString("h:mmtt").ToLowerInvariant()}";
            // Example: with a planned end of 13:00, both 15:00 and 11:00 are unusual (2 hours
            // away) while 14:59 is ordinary.
            return Math.Abs((_mealBreakDetails.PlannedActionEndTime.Value - selection).TotalHours) >= 2;
        }
    }
}
