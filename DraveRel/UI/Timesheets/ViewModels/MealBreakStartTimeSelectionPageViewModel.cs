using DraveRel.Controllers;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.ViewModels;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Utilities;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using DraveRel.Validation.ValidationRules.I9;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// View Model that represents a Meal Break Selection Page in the Timesheets domain.
    /// </summary>
    public class MealBreakStartTimeSelectionPageViewModel : ShiftOverviewFlowBaseViewModel
    {
        #region Class members

        private bool _isBusy;
        private readonly bool _isInitialized;
        private bool _isMealBreakStartButtonEnabled;
        private bool _isOvernightSelection;
        private DateTime _plannedClockInDate;

        private readonly IShiftManagementController _shiftManagementController;

        private readonly MyShiftDetails _shiftDetails;
        private readonly ShiftOverviewTileDetailsModel _mealBreakDetails;

        private readonly IDateTimeProvider _dateTimeProvider;

        #endregion

        #region Bindable class members

        private bool _isDatePickerEnabled = true;

        private IValidatableObject<DateTime?> _mealBreakStartDate = new ValidatableObject<DateTime?>();
        private IValidatableObject<TimeSpan?> _mealBreakStartTime = new ValidatableObject<TimeSpan?>();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MealBreakStartTimeSelectionPageViewModel"/> class.
        /// </summary>
        /// <param name="navigation">Instance of INavigation.</param>
        /// <param name="resourceManager">Instance of ICustomResourceManager.</param>
        /// <param name="loadingPageService">Instance of ILoadingPageService.</param>
        /// <param name="dialogService">Instance of IDialogService.</param>
        /// <param name="loggingService">Instance of ILoggingService.</param>
        /// <param name="secureStorageController">Instance of ISecureStorageController.</param>
        /// <param name="shiftManagementController">Instance of IShiftManagementController.</param>
        /// <param name="dateTimeProvider">Instance of IDateTimeProvider.</param>
        /// <param name="tileDetails">Instance of ShiftOverviewTileDetailsModel for the meal break session.</param>
        /// <param name="shiftDetails">Instance of MyShiftDetails for the shift the meal break is a part of.</param>
        public MealBreakStartTimeSelectionPageViewModel(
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
            : base(
                navigation,
                resourceManager,
                loadingPageService,
                dialogService,
                loggingService,
                secureStorageController)
        {
            _shiftManagementController = shiftManagementController ?? throw new ArgumentNullException(nameof(shiftManagementController));

            _shiftDetails = shiftDetails ?? throw new ArgumentNullException(nameof(shiftDetails));
            _mealBreakDetails = tileDetails ?? throw new ArgumentNullException(paramName: nameof(tileDetails));
            _dateTimeProvider = dateTimeProvider ?? throw new ArgumentNullException(paramName: nameof(dateTimeProvider));

            // Only the calendar day of the planned check-in is kept, so the date rules and the
            // overnight checks compare whole days.
            PlannedClockInDate = _shiftDetails.PlannedCheckInTime.Date;

            // The rules must be in place before the date picker is set up, because that setup
            // validates the date.
            SetValidationRules(PlannedClockInDate);

            // This runs while _isInitialized is still false, so setting SelectedDate here does not
            // clear the start time.
            InitializeDatePicker();

            // The start time is set after the date. A later change of date through SelectedDate
            // would clear it once the page is initialized.
            var hasValidStartTime = InitializeStartTime();

            // Both conditions are needed. When no time could be pre-filled, the button starts
            // disabled even if a confirmation flag would otherwise make the fields pass.
            IsMealBreakStartButtonEnabled = hasValidStartTime && AreAllFieldsValid(true);

            // This must be the last step. From here on, every change of date through SelectedDate
            // clears the chosen time.
            _isInitialized = true;
        }

        #endregion

        #region Bindable Properties

        /// <summary>
        /// Gets or sets a value indicating whether or not the date picker is/should be enabled.
        /// </summary>
        public bool IsDatePickerEnabled
        {
            get => _isDatePickerEnabled;
            set => SetProperty(ref _isDatePickerEnabled, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the
        /// meal break start button is enabled.
        /// </summary>
        public bool IsMealBreakStartButtonEnabled
        {
            get => _isMealBreakStartButtonEnabled;
            set => SetProperty(ref _isMealBreakStartButtonEnabled, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// the selected meal break start date is an overnight selection.
        /// </summary>
        public bool IsOvernightSelection
        {
            get => _isOvernightSelection;
            set => SetProperty(ref _isOvernightSelection, value);
        }

        /// <summary>
        /// Gets or sets the meal break start date.
        /// </summary>
        public IValidatableObject<DateTime?> MealBreakStartDate
        {
            get => _mealBreakStartDate;
            set => SetProperty(ref _mealBreakStartDate, value);
        }

        /// <summary>
        /// Gets or sets the meal break start time.
        /// </summary>
        public IValidatableObject<TimeSpan?> MealBreakStartTime
        {
            get => _mealBreakStartTime;
            set => SetProperty(ref _mealBreakStartTime, value);
        }

        /// <summary>
        /// Gets or sets the date that the user's shift starts.
        /// </summary>
        public DateTime PlannedClockInDate
        {
            get => _plannedClockInDate;
            set => SetProperty(ref _plannedClockInDate, value);
        }

        /// <summary>
        /// Gets or sets the selected date.
        /// </summary>
        public DateTime? SelectedDate
        {
            get => MealBreakStartDate.Value;
            set
            {
                if (MealBreakStartDate.Value == value)
                {
                    return;
                }

                MealBreakStartDate.Value = value;

                var nextDay = PlannedClockInDate.Date.AddDays(1);

                // This is true only when the chosen date is the day after the planned check-in
                // day. A null date gives false.
                IsOvernightSelection = value?.Date == nextDay;

                // The initialized flag keeps the selected time from being
                // cleared while the page is being set up.
                if (_isInitialized)
                {
                    // A new date makes the earlier time ambiguous, so the user must pick the time
                    // again.
                    MealBreakStartTime.Value = null;
                }
            }
        }

        #endregion

        #region Binding Commands

        /// <summary>
        /// Gets a Command that submits the meal break data
        /// and navigates to the next screen in the flow.
        /// </summary>
        public ICommand SubmitMealBreakCommand => new Command(async () => await SubmitMealBreakAndNavigateToNextStepAsync());

        /// <summary>
        /// Gets a Command that validates a specific value.
        /// </summary>
        public ICommand ValidateFieldCommand => new Command<MealBreakSelectionPageFieldsEnum>(ValidateField);

        #endregion

        #region Methods

        /// <summary>
        /// Validates all fields on the page.
        /// </summary>
        /// <param name="runValidation">
        /// If true then force a validation operation,
        /// if false then only query if the controls are
        /// valid which is less resource intensive and
        /// could rely on a previously run validation check.
        /// </param>
        /// <returns>A Boolean value that is true if all fields are valid, otherwise false.</returns>
        public bool AreAllFieldsValid(bool runValidation)
        {
            if (runValidation)
            {
                // The single & makes both fields validate, so each shows its own error state.
                // A confirmed unusual selection passes only when both fields are valid.
                return (MealBreakStartDate.Validate()
                       & MealBreakStartTime.Validate())
                       && (!HasUnusualSelection
                       || IsUnusualSelectionConfirmed);
            }
            // ReSharper disable once RedundantIfElseBlock
            else
            {
                // Only cached validity is read here; nothing is re-validated. A confirmed unusual
                // selection again passes only when both fields are valid.
                return MealBreakStartDate.IsValid
                       && !MealBreakStartDate.NeedsValidation
                       && MealBreakStartTime.IsValid
                       && !MealBreakStartTime.NeedsValidation
                       && (!HasUnusualSelection
                       || IsUnusualSelectionConfirmed);
            }
        }

        /// <summary>
        /// Initializes the selected start time.
        /// </summary>
        /// <returns>
        /// Returns true if a valid selection can be made from what's in the picker, otherwise false.
        /// </returns>
        public bool InitializeStartTime()
        {
            var rightNow = _dateTimeProvider.GetNow();

            if (_shiftDetails.OvernightShift)
            {
                // For an overnight shift, "now" may fall on the check-in day or the following day.
                // The time of day alone is pre-filled, and the date comes from the picker.
                if (rightNow.Date == PlannedClockInDate.Date
                    || rightNow.Date == PlannedClockInDate.Date.AddDays(1))
                {
                    MealBreakStartTime.Value = rightNow.TimeOfDay;
                    return true;
                }
            }
            else if (rightNow.Date == PlannedClockInDate.Date)
            {
                MealBreakStartTime.Value = rightNow.TimeOfDay;
                return true;
            }

            // Any other day leaves the time empty. The user must pick one, and the button stays
            // disabled until then.
            return false;
        }

        /// <summary>
        /// Sets up the initial state of the date picker.
        /// </summary>
        private void InitializeDatePicker()
        {
            var tomorrow = PlannedClockInDate.Date.AddDays(1);

            // When an overnight shift is already into its second day, that day is preselected.
            // Otherwise the check-in day is used.
            if (_shiftDetails.OvernightShift
                && _dateTimeProvider.GetNow().Date == tomorrow)
            {
                SelectedDate = tomorrow;
            }
            else
            {
                SelectedDate = PlannedClockInDate.Date;
            }

            // Call validate to remove the error styling
            // applied by default that we don't want to see.
            MealBreakStartDate.Validate();
        }

        /// <summary>
        /// Determines if the meal break datetime chosen is valid for the shift.
        /// </summary>
        /// <param name="breakStartDateTime">DateTime when the meal break started.</param>
        /// <returns>Returns true if the break start date time is valid for the currently running shift, otherwise false.</returns>
        public bool IsMealBreakDateTimeValidForShift(DateTime breakStartDateTime)
        {
            // The checks run in order: not in the future, then after check-in, then against the
            // earlier meal break. The first failure sets the message shown.
            if (breakStartDateTime > _dateTimeProvider.GetNow())
            {
                MealBreakStartTime.IsValid = false;
                MealBreakStartTime.ErrorMessage = "Meal break start time cannot be in the future";

                return false;
            }

            // A start exactly at check-in is rejected as well.
            if (breakStartDateTime <= _shiftDetails.ActualCheckInTime)
            {
                MealBreakStartTime.IsValid = false;
                MealBreakStartTime.ErrorMessage = "Meal break start time cannot be before shift check in";

                return false;
            }

            // Only do this check if the current meal break isn't the first one, otherwise we cannot make this comparison.
            if (_shiftDetails.BreakDetails == null || _shiftDetails.BreakDetails.Count < 2)
            {
                return true;
            }

            // Only meal breaks are ordered, by planned end time. A break's position in this list
            // decides which break counts as the one before it.
            var orderedShiftBreaks = _shiftDetails.BreakDetails
                .Where(x => x.BreakCategory == BreakType.Meal)
                .OrderBy(x => x.PlannedBreakEndTime)
                .ToList();

            var thisBreakRecord = _shiftDetails.BreakDetails.FirstOrDefault(x => x.BreakId == _mealBreakDetails.Id);

            var thisBreakIndex = orderedShiftBreaks.IndexOf(thisBreakRecord);

            // An index of -1 means this break is not among the meal breaks, and 0 means it is the
            // first one. In both cases there is nothing to compare.
            if (thisBreakIndex <= 0)
            {
                return true;
            }

            var preceedingBreak = orderedShiftBreaks[thisBreakIndex - 1];

            // The comparison is against the earlier break's actual start time. If that value is
            // null, the lifted comparison yields false and the selection is rejected.
            if (breakStartDateTime >= preceedingBreak.ActualBreakStartTime)
            {
                return true;
            }

            MealBreakStartTime.IsValid = false;
            MealBreakStartTime.ErrorMessage = "Meal break start time must be later than your previous meal break's end time";

            return false;
        }

        /// <summary>
        /// Sets the validation rules for the MealBreakStartDate and MealBreakStartTime properties.
        /// </summary>
        /// <param name="plannedClockInDate">
        /// DateTime that represents the planned clock in time. Note that we're only concerned
        /// with the date so there's no need to convert to user timezones.
        /// </param>
        private void SetValidationRules(DateTime plannedClockInDate)
        {
            var normalizedValue = plannedClockInDate.Date;
            var nextDay = normalizedValue.AddDays(1);

            var todayFormatted = normalizedValue.ToString("dddd, MMMM d");
            var tomorrowFormatted = nextDay.ToString("dddd, MMMM d");

            MealBreakStartDate.IsRequired = true;
            // Only the planned check-in day and the day after it are accepted. For example, a
            // check-in on a Monday allows Monday and Tuesday.
            MealBreakStartDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>
            {
                new NotNullValidationRule("Please select a value"),
                new MatchesAcceptedValuesValidationRule<DateTime?>($"Valid dates are only {todayFormatted} and {tomorrowFormatted}", new List<DateTime?>
                {
                    normalizedValue, nextDay
                })
            });

            MealBreakStartTime.IsRequired = true;
            MealBreakStartTime.Validations = new ValidationRulesCollection<TimeSpan?>(new List<IValidationRule<TimeSpan?>>
            {
                new NotNullValidationRule("Please select a value")
            });
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Combines the selected date with the selected time, uses the information to
        /// determine if the selected date and time are valid for the shift view and
        /// upon a successful return tells the view to navigate to the next step in the flow.
        /// </summary>
        private async Task SubmitMealBreakAndNavigateToNextStepAsync()
        {
            // This guard ignores repeated taps while a submission is running, so the break is not
            // submitted twice.
            if (_isBusy)
            {
                return;
            }

            _isBusy = true;

            try
            {
                // Nullable addition yields null when either the date or the time is null. For
                // example, a date at midnight plus 13:30 gives 1:30 PM on that date.
                var breakStartDateTime = MealBreakStartDate.Value + MealBreakStartTime.Value;

                if (breakStartDateTime == null)
                {
                    throw new InvalidOperationException("Combining the meal break start date and time came back null and it shouldn't have.");
                }

                var mealBreakStartDateTime = breakStartDateTime.Value;

                // Field validation runs before the shift checks, so a missing value is reported as
                // a field error first.
                if (!AreAllFieldsValid(true))
                {
                    IsMealBreakStartButtonEnabled = false;
                    return;
                }

                if (!IsMealBreakDateTimeValidForShift(mealBreakStartDateTime))
                {
                    IsMealBreakStartButtonEnabled = false;
                    return;
                }

                // The loading page appears only after every check has passed. The finally block
                // still calls hide on the early returns.
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingMealBreak"), 0);

                // Navigation happens only if the submission does not throw. Any exception goes to
                // the shared failure handling instead.
                await _shiftManagementController.SubmitCaliforniaUnpaidMealBreakStartInfoAsync(_shiftDetails, _mealBreakDetails.Id, mealBreakStartDateTime);

                await Navigation.PushAsync(new MealBreakStartSubmitSuccessPage());
            }
            catch (Exception e)
            {
                await HandleFailedNavigationAsync(e);
            }
            finally
            {
                await LoadingPageService.HideLoadingPageAsync();
                // The busy flag is cleared last, after the loading page is hidden.
                _isBusy = false;
            }
        }

        /// <summary>
        /// Validates a specific field on this page.
        /// </summary>
        /// <param name="field">Field that should be validated.</param>
        private void ValidateField(MealBreakSelectionPageFieldsEnum field)
        {
            switch (field)
            {
                case MealBreakSelectionPageFieldsEnum.Date:
                    MealBreakStartDate.Validate();
                    break;
                case MealBreakSelectionPageFieldsEnum.Time:
                    MealBreakStartTime.Validate();
                    break;
            }

            // The unusual-selection check runs for every field, including the confirmation toggle.
            // The confirmation value matches no case above, so only this check and the button
            // state are re-evaluated.
            HasUnusualSelection = IsUnusualSelection(SelectedDate, MealBreakStartTime.Value);

            IsMealBreakStartButtonEnabled = AreAllFieldsValid(false);
        }

        #region unusual-selection client only validation

        private bool _hasUnusualSelection;

        public bool HasUnusualSelection
        {
            get => _hasUnusualSelection;
            set => SetProperty(ref _hasUnusualSelection, value);
        }

        private bool _isUnusualSelectionConfirmed;

        public bool IsUnusualSelectionConfirmed
        {
            get => _isUnusualSelectionConfirmed;
            // Toggling the confirmation re-runs the unusual check and recalculates the button
            // state.
            set => SetProperty(ref _isUnusualSelectionConfirmed, value, () => ValidateField(MealBreakSelectionPageFieldsEnum.SelectionConfirmation));
        }

        private bool IsUnusualSelection(DateTime? date, TimeSpan? time)
        {
            // Without both values and a planned start time, a selection is never treated as
            // unusual.
            if (date == null || time == null || _mealBreakDetails.PlannedActionStartTime == null)
            {
                if (_mealBreakDetails.PlannedActionStartTime == null)
                {
                    Logger.Log("Meal break start time selection", "Missing meal break planned action start time");
                }

                return false;
            }

            // The selected date and time are combined into one moment, which is then compared with
            // the planned break start.
            DateTime? plannedStartTime = date + time;

            // This gives text such as "1:30pm" for the message. The AM/PM designator depends on
            // the current culture.
            var plannedStartTimeString = plannedStartTime.Value.ToString("h:mmtt").ToLowerInvariant();

            // The gap is measured in either direction, and exactly two hours counts as unusual.
            // With a planned start of 12:00, a choice of 14:00 gives 2.0 hours and is unusual,
            // while 13:59 is not.
            var isUnusual = Math.Abs((_mealBreakDetails.PlannedActionStartTime.Value - plannedStartTime.Value).TotalHours) >= 2;

            // The message text is refreshed even when the selection is not unusual. A selection
            // equal to the planned start gets the "later than planned" wording.
            SelectedTimeText = plannedStartTime < _mealBreakDetails.PlannedActionStartTime
                ? $"The break start time you entered is earlier than planned. Please confirm your break start time at {plannedStartTimeString}"
                : $"The break start time you entered is later than planned. Please confirm your break start time at {plannedStartTimeString}";

            return isUnusual;
        }

        private string _selectedTimeText;

        public string SelectedTimeText
        {
            get => _selectedTimeText;
            set => SetProperty(ref _selectedTimeText, value);
        }
        #endregion

        #endregion

    }
}
