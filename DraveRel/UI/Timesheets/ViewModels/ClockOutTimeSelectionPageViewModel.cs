/*
 * Lets a worker pick the clock-out date and time, enter cash tips, and then routes the submission.
 * The constructor seeds the pickers from the planned check-in date and the current time. Every
 * field change goes through ValidateField, which recomputes the shift length and the
 * unusual-duration flag before setting the button state. On submit the fields are checked again
 * and the device location is fetched. Untaken meal breaks, a time mismatch and a location mismatch
 * are then tested in that order, and the first that applies picks the next page, passing on the
 * tips, clock-out time and location. ClockOutAsync is called only when none applies.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// Clock-out page of the shift overview: the clock-out date, time and cash tips are checked;
    /// an untaken California meal break on a shift over five hours asks to take, skip or waive it;
    /// a time or location mismatch goes to its survey; otherwise the timesheet is submitted.
    /// </summary>
    public class ClockOutTimeSelectionPageViewModel : ShiftOverviewFlowBaseViewModel
    {
        /// <summary>
        /// The shift length in hours must be exceeded before meal breaks are checked, so exactly
        /// 5.0 hours yields none while 5h01m checks them.
        /// </summary>
        private const int MealBreakRequiredAfterHours = 5;

        private IValidatableObject<DateTime?> _clockOutDate = new ValidatableObject<DateTime?>();
        private IValidatableObject<TimeSpan?> _clockOutTime = new ValidatableObject<TimeSpan?>();
        private IValidatableObject<string> _cashTips = new ValidatableObject<string>();
        /// <summary>
        /// Set by UpdateShiftLength; while it is true, AreAllFieldsValid fails until
        /// IsUnusualDurationConfirmed is set.
        /// </summary>
        private bool _hasUnusualDuration;
        private bool _isUnusualDurationConfirmed;
        private bool _isClockOutButtonEnabled;
        private bool _isOvernightSelection;
        /// <summary>
        /// Stays false while the constructor runs and true afterwards; SelectedDate hands it to
        /// SelectShiftDate, so a date set through the constructor's callback passes false.
        /// </summary>
        private readonly bool _isInitialized;
        private DateTime _plannedClockInDate;
        private string _totalShiftLengthText;

        private readonly ILocationService _locationService;
        private readonly IShiftManagementController _shiftManagementController;
        private readonly IDateTimeProvider _dateTimeProvider;
        private readonly MyShiftDetails _shiftDetails;

        public ClockOutTimeSelectionPageViewModel(INavigation navigation, ICustomResourceManager resourceManager,
            ILoadingPageService loadingPageService, ILocationService locationService,
            IShiftManagementController shiftManagementController, IDialogService dialogService,
            ILoggingService loggingService, ISecureStorageController secureStorageController,
            IDateTimeProvider dateTimeProvider, MyShiftDetails shiftDetails)
            : base(navigation, resourceManager, loadingPageService, dialogService, loggingService, secureStorageController)
        {
            _locationService = locationService ?? throw new ArgumentNullException(nameof(locationService));
            _shiftManagementController = shiftManagementController ?? throw new ArgumentNullException(nameof(shiftManagementController));
            _dateTimeProvider = dateTimeProvider ?? throw new ArgumentNullException(nameof(dateTimeProvider));
            _shiftDetails = shiftDetails ?? throw new ArgumentNullException(nameof(shiftDetails));

            // Only the date part of the planned check-in anchors the pickers, and the same value
            // is passed to both InitializeShiftDateTime and SelectShiftDate.
            PlannedClockInDate = _shiftDetails.PlannedCheckInTime.Date;
            // The callback assigns SelectedDate, whose setter hands SelectShiftDate a callback
            // that refreshes IsOvernightSelection and the shift length.
            var hasTime = InitializeShiftDateTime(ClockOutDate, ClockOutTime, date => SelectedDate = date, PlannedClockInDate, _dateTimeProvider.GetNow(), true);
            // Must run before AreAllFieldsValid, because that method reads the HasUnusualDuration
            // flag computed here.
            UpdateShiftLength();
            IsClockOutButtonEnabled = hasTime && AreAllFieldsValid(true);
            _isInitialized = true;
        }

        public IValidatableObject<DateTime?> ClockOutDate { get => _clockOutDate; set => SetProperty(ref _clockOutDate, value); }
        public IValidatableObject<TimeSpan?> ClockOutTime { get => _clockOutTime; set => SetProperty(ref _clockOutTime, value); }
        public IValidatableObject<string> CashTips { get => _cashTips; set => SetProperty(ref _cashTips, value); }
        public bool HasUnusualDuration { get => _hasUnusualDuration; set => SetProperty(ref _hasUnusualDuration, value); }
        public bool IsClockOutButtonEnabled { get => _isClockOutButtonEnabled; set => SetProperty(ref _isClockOutButtonEnabled, value); }
        public bool IsOvernightSelection { get => _isOvernightSelection; set => SetProperty(ref _isOvernightSelection, value); }
        public DateTime PlannedClockInDate { get => _plannedClockInDate; set => SetProperty(ref _plannedClockInDate, value); }
        public string TotalShiftLengthText { get => _totalShiftLengthText; set => SetProperty(ref _totalShiftLengthText, value); }

        public bool IsUnusualDurationConfirmed
        {
            get => _isUnusualDurationConfirmed;
            // Changing the confirmation re-runs ValidateField; the Confirmation value validates no
            // field but re-evaluates the button.
            set => SetProperty(ref _isUnusualDurationConfirmed, value, () => ValidateField(ClockOutTimeSelectionPageFieldsEnum.Confirmation));
        }

        public DateTime? SelectedDate
        {
            get => ClockOutDate.Value;
            set => SelectShiftDate(ClockOutDate, ClockOutTime, value, PlannedClockInDate, _isInitialized, overnight =>
            {
                IsOvernightSelection = overnight;
                UpdateShiftLength();
            });
        }

        public ICommand SubmitCheckOutCommand => new Command(async () => await SubmitOnceAsync(SubmitCheckOutAsync));

        public ICommand ValidateFieldCommand => new Command<ClockOutTimeSelectionPageFieldsEnum>(ValidateField);

        /// <summary>
        /// Null when either the date or the time is unset, because lifted nullable addition yields
        /// null; a midnight date plus 17:30 gives 17:30 on that day.
        /// </summary>
        private DateTime? ClockOutDateTime => ClockOutDate.Value + ClockOutTime.Value;

        public bool AreAllFieldsValid(bool runValidation)
        {
            // Empty or blank tips count as valid; otherwise the text must parse in the invariant
            // culture, so "12.50" passes while "12,50" fails because NumberStyles.Float allows no
            // group separators.
            var tipsValid = string.IsNullOrWhiteSpace(CashTips.Value) || float.TryParse(CashTips.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
            // The tips state and message are written on every call, even when runValidation is
            // false.
            CashTips.IsValid = tipsValid;
            CashTips.ErrorMessage = tipsValid ? null : "Please enter a valid amount";
            // An unusual duration blocks only until the user confirms it.
            return AreShiftDateTimeFieldsValid(ClockOutDate, ClockOutTime, runValidation) && tipsValid && (!HasUnusualDuration || IsUnusualDurationConfirmed);
        }

        /// <summary>
        /// The gap counts in both directions: with now at 17:00, a clock-out of 16:40 or 17:20 is
        /// 20 minutes off and is a mismatch, while 16:50 is not.
        /// </summary>
        public bool IsTimeMismatch(DateTime clockOutDateTime) => Math.Abs((_dateTimeProvider.GetNow() - clockOutDateTime).TotalMinutes) > 15;

        public bool IsLocationMismatch(Location location)
        {
            // A missing location, whether from denied permission or a failed lookup, counts as a
            // mismatch.
            if (location == null)
            {
                return true;
            }

            if (!double.TryParse(_shiftDetails.VenueAddress?.latitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
                || !double.TryParse(_shiftDetails.VenueAddress?.longitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
            {
                // Throws rather than returning a result when either venue coordinate is missing or
                // unparsable; SubmitCheckOutAsync catches and logs this, leaving its mismatch flag
                // false.
                throw new InvalidOperationException("The shift's venue has no position");
            }

            // A mismatch needs more than 2 as measured by MilesBetweenLocations, so exactly 2 is
            // not a mismatch.
            return _locationService.MilesBetweenLocations(location, new Location(latitude, longitude)) > 2;
        }

        /// <summary>
        /// The California meal breaks of the shift not yet taken, skipped or waived, as they are
        /// recorded when the worker skips them; empty when the shift is not over five hours.
        /// </summary>
        public List<ShiftBreakDetail> GetUntakenMealBreaks(TimeSpan shiftDuration)
        {
            // A null BreakDetails list also yields no breaks.
            if (shiftDuration.TotalHours <= MealBreakRequiredAfterHours || _shiftDetails.BreakDetails == null)
            {
                return new List<ShiftBreakDetail>();
            }

            // Keeps only meal breaks whose current status is NotTaken; each one is cloned and the
            // clone is marked Skipped before it is returned.
            return _shiftDetails.BreakDetails
                .Where(x => x.BreakCategory == BreakType.MealBreak && GetMealBreakCurrentStatus(x) == CurrentCaliforniaMealBreakStatusEnum.NotTaken)
                .Select(x =>
                {
                    var skipped = x.Clone();
                    skipped.BreakStatus = BreakStatus.Skipped;
                    return skipped;
                })
                .ToList();
        }

        private void UpdateShiftLength()
        {
            var clockOut = ClockOutDateTime;
            // Without a clock-out, or with an unset actual check-in, there is no length to show,
            // and the unusual flag is cleared so it cannot block the button.
            if (clockOut == null || _shiftDetails.ActualCheckInTime == default)
            {
                TotalShiftLengthText = string.Empty;
                HasUnusualDuration = false;
                return;
            }

            // Example: a check-in at 08:00 and a clock-out at 20:30 give 12.5 hours, shown as "12h
            // 30m" and flagged as unusual because it reaches 12.
            var length = clockOut.Value - _shiftDetails.ActualCheckInTime;
            // For a clock-out 30 minutes before check-in the length is -0.5 hours; the cast
            // truncates it to 0 and Minutes is -30, so the text reads "0h 30m", and the "0 or
            // less" test flags it.
            TotalShiftLengthText = $"Total shift length: {(int)length.TotalHours}h {Math.Abs(length.Minutes)}m";
            HasUnusualDuration = length.TotalHours >= 12 || length.TotalHours <= 0;
        }

        private async Task SubmitCheckOutAsync()
        {
            var clockOutDateTime = ClockOutDateTime;
            // Checks everything again before submitting; IsPickedTimeValid receives now and the
            // actual check-in, with one message for a future time and one for a time not after
            // check-in.
            if (clockOutDateTime == null || !AreAllFieldsValid(true) || !IsPickedTimeValid(ClockOutTime, clockOutDateTime.Value, _dateTimeProvider.GetNow(),
                _shiftDetails.ActualCheckInTime, "The check out time cannot be in the future.", "The check out time must be later than the check in time."))
            {
                IsClockOutButtonEnabled = false;
                return;
            }

            // The parse result is ignored because the tips have already passed validation, and
            // empty tips leave cashTips at 0.
            float.TryParse(CashTips.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var cashTips);

            Location location = null;
            var hasDeniedLocationPermissions = false;
            try
            {
                // A denied permission is remembered so it can choose the location mismatch reason;
                // any other failure is logged and leaves the location null, which
                // IsLocationMismatch treats as a mismatch.
                location = await _locationService.GetLocationAsync();
            }
            catch (LocationPermissionsDeniedException)
            {
                hasDeniedLocationPermissions = true;
            }
            catch (Exception e)
            {
                await Logger.Log("Geo Location Error", e);
            }

            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));

            var hasLocationMismatch = false;
            try
            {
                hasLocationMismatch = IsLocationMismatch(location);
            }
            catch (Exception e)
            {
                await Logger.Log("Location mismatch", e);
            }

            var hasTimeMismatch = IsTimeMismatch(clockOutDateTime.Value);
            // Measured from the actual check-in, the same basis as the displayed shift length.
            var shiftDuration = clockOutDateTime.Value - _shiftDetails.ActualCheckInTime;
            var untakenMealBreaks = GetUntakenMealBreaks(shiftDuration);

            // Meal breaks take precedence, and their page is passed both mismatch flags and the
            // permission flag.
            if (untakenMealBreaks.Any())
            {
                await Navigation.PushAsync(new SkipOrWaiveMealBreakPage(Navigation, shiftDuration, _shiftDetails, untakenMealBreaks,
                    hasLocationMismatch, hasTimeMismatch, cashTips, clockOutDateTime.Value, location, hasDeniedLocationPermissions));
                return;
            }

            // A time mismatch comes next and passes the location mismatch flag along; only a
            // location mismatch on its own reaches the location page.
            if (hasTimeMismatch)
            {
                await Navigation.PushAsync(new ClockOutTimeMismatchPage(Navigation, _shiftDetails, cashTips, clockOutDateTime.Value, hasLocationMismatch, location));
                return;
            }

            if (hasLocationMismatch)
            {
                // The reason separates denied permissions from a real distance mismatch.
                var reason = hasDeniedLocationPermissions ? LocationMismatchReasonEnum.DeniedPermissions : LocationMismatchReasonEnum.LocationMismatch;
                await Navigation.PushAsync(new ClockOutLocationMismatchPage(Navigation, reason, _shiftDetails, cashTips, clockOutDateTime.Value, location));
                return;
            }

            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingCheckOut"));
            // Reached only when nothing needs follow-up; the details returned by the controller go
            // to the success page.
            var shiftDetails = await _shiftManagementController.ClockOutAsync(_shiftDetails, cashTips, clockOutDateTime.Value, location);
            await Navigation.PushAsync(new ClockOutSuccessPage(Navigation, shiftDetails));
        }

        private void ValidateField(ClockOutTimeSelectionPageFieldsEnum field)
        {
            // Only Date and Time validate a field; any other value, such as Confirmation, just
            // refreshes the length and the button.
            switch (field)
            {
                case ClockOutTimeSelectionPageFieldsEnum.Date:
                    ClockOutDate.Validate();
                    break;
                case ClockOutTimeSelectionPageFieldsEnum.Time:
                    ClockOutTime.Validate();
                    break;
            }

            // Recomputed before the button state because AreAllFieldsValid reads
            // HasUnusualDuration.
            UpdateShiftLength();
            // The date and time are judged with runValidation false, while the tips are checked as
            // on every call.
            IsClockOutButtonEnabled = AreAllFieldsValid(false);
        }
    }
}
