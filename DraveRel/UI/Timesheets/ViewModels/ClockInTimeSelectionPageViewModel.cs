/*
 * Lets a worker pick the date and time of a clock-in for one shift, checks the choice, then
 * chooses which page comes next. The constructor fixes the accepted dates, preselects a date and,
 * when today fits the shift, the current time. SelectedDate and SelectedTime write into the
 * validatable objects and recompute whether the choice is unusual. SubmitCheckInAsync validates
 * again, gets the device location, and then routes in a fixed order: time mismatch first, then
 * location mismatch, otherwise a direct clock-in. The _isBusy flag and the loading page are shared
 * across that whole flow.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Core;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Controllers;
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using DraveRel.Validation.ValidationRules.I9;
using Xamarin.Essentials;
using Xamarin.Forms;
using Location = Xamarin.Essentials.Location;

namespace DraveRel.UI.Timesheets.ViewModels
{
    public class ClockInTimeSelectionPageViewModel : ShiftOverviewFlowBaseViewModel
    {
        private IValidatableObject<DateTime?> _clockInDate = new ValidatableObject<DateTime?>();
        private IValidatableObject<TimeSpan?> _clockInTime = new ValidatableObject<TimeSpan?>();
        /// <summary>
        /// True when the selected date and time are two hours or more from the planned check-in.
        /// While true, the user must confirm the choice before the fields count as valid.
        /// </summary>
        private bool _hasUnusualSelection;
        private readonly ILocationService _locationService;
        /// <summary>
        /// Guards SubmitCheckInAsync against a second tap while a submission is running. It is
        /// cleared in the finally block.
        /// </summary>
        private bool _isBusy;
        private bool _isClockInButtonEnabled;
        private bool _isDatePickerEnabled;
        /// <summary>
        /// Stays false for the whole constructor, so the preset date does not clear the time. It
        /// becomes true only as the constructor's last step.
        /// </summary>
        private readonly bool _isInitialized;
        private bool _isOvernightSelection;
        private bool _isUnusualSelectionConfirmed;
        private DateTime _plannedClockInDate;
        private readonly IShiftManagementController _shiftManagementController;
        private readonly MyShiftDetails _shiftDetails;
        private string _selectedTimeText;

        private readonly IDateTimeProvider _dateTimeProvider;
        #region Properties

        /// <summary>
        /// The date the worker will check in.
        /// </summary>
        public IValidatableObject<DateTime?> ClockInDate
        {
            get => _clockInDate;
            set => SetProperty(ref _clockInDate, value);
        }

        /// <summary>
        /// The time the worker will check in.
        /// </summary>
        public IValidatableObject<TimeSpan?> ClockInTime
        {
            get => _clockInTime;
            set => SetProperty(ref _clockInTime, value);
        }

        public bool HasUnusualSelection
        {
            get => _hasUnusualSelection;
            set => SetProperty(ref _hasUnusualSelection, value);
        }

        public bool IsClockInButtonEnabled
        {
            get => _isClockInButtonEnabled;
            set => SetProperty(ref _isClockInButtonEnabled, value);
        }

        public bool IsDatePickerEnabled
        {
            get => _isDatePickerEnabled;
            set => SetProperty(ref _isDatePickerEnabled, value);
        }

        public bool IsOvernightSelection
        {
            get => _isOvernightSelection;
            set => SetProperty(ref _isOvernightSelection, value);
        }

        public bool IsUnusualSelectionConfirmed
        {
            get => _isUnusualSelectionConfirmed;
            // A change of confirmation goes through ValidateField with SelectionConfirmation,
            // which has no case there and so only recomputes IsClockInButtonEnabled.
            set => SetProperty(ref _isUnusualSelectionConfirmed, value,
                () => { ValidateField(ClockInTimeSelectionPageFieldsEnum.SelectionConfirmation); });
        }

        public DateTime PlannedClockInDate
        {
            get => _plannedClockInDate;
            set => SetProperty(ref _plannedClockInDate, value);
        }

        public DateTime? SelectedDate
        {
            get => ClockInDate.Value;
            set
            {
                // Equal values return early, so writing the same date again neither recomputes the
                // flags nor clears the time.
                if (ClockInDate.Value == value)
                {
                    return;
                }

                ClockInDate.Value = value;
                // For example, with a planned check-in at 22:00 on one day, picking the following
                // day makes IsOvernightSelection true. Any other date makes it false.
                var overnightClockInDate = _shiftDetails.PlannedCheckInTime.Date.AddDays(1);
                IsOvernightSelection = value?.Date == overnightClockInDate;
                HasUnusualSelection = IsUnusualSelection(value, SelectedTime);
                if (_isInitialized)
                {
                    // After construction, changing the date clears the time so that a time picked
                    // for the old date is not reused. The time is written to the validatable
                    // object directly, not through SelectedTime.
                    ClockInTime.Value = null;
                }
            }
        }

        public TimeSpan? SelectedTime
        {
            get => ClockInTime.Value;
            set
            {
                if (ClockInTime.Value == value)
                {
                    return;
                }

                ClockInTime.Value = value;
                // The date setter and this setter both recompute the unusual flag, because it
                // depends on both values together.
                HasUnusualSelection = IsUnusualSelection(SelectedDate, value);
            }
        }

        public string SelectedTimeText
        {
            get => _selectedTimeText;
            set => SetProperty(ref _selectedTimeText, value);
        }

        public ICommand SubmitCheckInCommand =>
            new Command(async () => { await SubmitCheckInAsync(); });

        public ICommand ValidateFieldCommand =>
            new Command<ClockInTimeSelectionPageFieldsEnum>(ValidateField);
        #endregion Properties

        public ClockInTimeSelectionPageViewModel(INavigation navigation, ICustomResourceManager resourceManager,
            ILoadingPageService loadingPageService, MyShiftDetails shiftDetails,
            IShiftManagementController shiftManagementController, ILocationService locationService,
            IDialogService dialogService, ILoggingService loggingService,
            ISecureStorageController secureStorageController,
            IDateTimeProvider dateTimeProvider)
            : base(navigation, resourceManager, loadingPageService, dialogService, loggingService,
                secureStorageController)
        {
            // PlannedClockInDate must be set before SetValidationRules, which builds the accepted
            // dates from it. InitializeDatePicker must run before InitializeClockInTime so the
            // date exists when the time is combined with it in IsUnusualSelection.
            _shiftDetails = shiftDetails ?? throw new ArgumentNullException(nameof(shiftDetails));
            _shiftManagementController = shiftManagementController ??
                                         throw new ArgumentNullException(nameof(shiftManagementController));
            _locationService = locationService ?? throw new ArgumentNullException(nameof(locationService));
            _dateTimeProvider = dateTimeProvider ?? throw new ArgumentNullException(nameof(dateTimeProvider));

            PlannedClockInDate = _shiftDetails.PlannedCheckInTime.Date;
            SetValidationRules(PlannedClockInDate);
            InitializeDatePicker();
            var hasSetAutomaticCheckInTime = InitializeClockInTime();
            // The button starts enabled only when the current time was filled in automatically and
            // forced validation passes. When today does not fit the shift, the user must pick a
            // time first.
            IsClockInButtonEnabled = hasSetAutomaticCheckInTime && AreAllFieldsValid(true);
            _isInitialized = true;
        }

        /// <summary>
        /// Precedence is A &amp; B &amp;&amp; (!Unusual || Confirmed). A confirmed unusual
        /// selection still requires the date and time rules to pass.
        /// IsCheckInDateTimeValidForShift and the null check in SubmitCheckInAsync still guard
        /// submission.
        /// </summary>
        public bool AreAllFieldsValid(bool runValidation)
        {
            // NOTE: Not using short circuit evaluation on purpose so validation functions will fire for both properties.
            if (runValidation)
            {
                // NOTE: Using single & so both properties will call their Validate() function rather than
                // skipping the second function as soon as the first is found to be false.
                return ClockInDate.Validate() & ClockInTime.Validate() &&
                       (!HasUnusualSelection || IsUnusualSelectionConfirmed);
            }

            // These are cached results only, so a field that still reports NeedsValidation keeps
            // the button disabled. For example, an unusual but unconfirmed selection returns false
            // even when both fields are valid.
            return ClockInDate.IsValid && !ClockInDate.NeedsValidation &&
                   ClockInTime.IsValid && !ClockInTime.NeedsValidation &&
                   (!HasUnusualSelection || IsUnusualSelectionConfirmed);
        }

        /// <summary>
        /// Sets the clock in field to the current time when today is a valid check in date for the shift.
        /// </summary>
        public bool InitializeClockInTime()
        {
            // For an overnight shift planned for 22:00, a current time of 01:30 on the next day
            // still counts. In that case the time field is set to 01:30, and InitializeDatePicker
            // has already chosen the next day.
            var currentTime = _dateTimeProvider.GetNow();
            if (_shiftDetails.OvernightShift &&
                (currentTime.Date == _shiftDetails.PlannedCheckInTime.Date ||
                 currentTime.Date == _shiftDetails.PlannedCheckInTime.Date.AddDays(1)))
            {
                SelectedTime = currentTime.TimeOfDay;
                return true;
            }

            if (currentTime.Date == _shiftDetails.PlannedCheckInTime.Date)
            {
                SelectedTime = currentTime.TimeOfDay;
                return true;
            }

            return false;
        }

        public bool IsCheckInDateTimeValidForShift(DateTime checkInTime)
        {
            // Sets the error on the time field and disables the button as side effects, besides
            // returning false.
            if (checkInTime > _dateTimeProvider.GetNow())
            {
                ClockInTime.IsValid = false;
                ClockInTime.ErrorMessage = "The check in time cannot be in the future.";
                IsClockInButtonEnabled = false;
                return false;
            }

            // The boundary is strict. With a planned start at 09:00, 08:45 gives -15 and passes,
            // while 08:44 gives -16 and is rejected. Later times are never rejected here.
            if ((checkInTime - _shiftDetails.PlannedCheckInTime).TotalMinutes < -15)
            {
                ClockInTime.IsValid = false;
                ClockInTime.ErrorMessage = "Clock in unavailable more than 15 minutes before shift starts";
                IsClockInButtonEnabled = false;
                return false;
            }
            return true;
        }

        public bool IsLocationMismatch(Location currentLocation, VenueAddress venueAddress)
        {
            // With no position, which happens when the location request failed, the result always
            // counts as a mismatch.
            if (currentLocation == null)
            {
                return true;
            }

            // The venue coordinates are parsed with the invariant culture so a decimal point works
            // on any device locale. A null address or value fails to parse and throws;
            // SubmitCheckInAsync catches that and treats it as no mismatch.
            if (!double.TryParse(venueAddress?.latitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var venueLatitude))
            {
                throw new InvalidOperationException(
                    $"Attempted to parse venue latitude (string) to a double but it failed: {venueAddress?.latitude}");
            }

            if (!double.TryParse(venueAddress?.longitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var venueLongitude))
            {
                throw new InvalidOperationException(
                    $"Attempted to parse venue longitude (string) to a double but it failed: {venueAddress?.longitude}");
            }

            var venueLocation = new Location(venueLatitude, venueLongitude);
            var milesBetweenLocations = _locationService.MilesBetweenLocations(currentLocation, venueLocation);
            const int permittedDifferenceMiles = 2;
            // Only a distance strictly greater than 2 miles is a mismatch, so exactly 2 miles
            // passes.
            return milesBetweenLocations > permittedDifferenceMiles;
        }

        public static bool IsOvernightShift(DateTime clockInDateTime, DateTime clockOutDateTime)
        {
            var checkInDate = clockInDateTime.Date;
            // Only calendar dates are compared. From 22:00 to 06:00 the next day gives true, while
            // from 00:00 to 23:59 on the same day gives false.
            return clockOutDateTime.Date > checkInDate;
        }

        public bool IsTimeMismatch(DateTime actualDateTime)
        {
            // The difference from now is measured in both directions. For example, at 09:20 a
            // chosen time of 09:00 differs by 20 minutes and counts as a mismatch, while 09:10
            // does not.
            return Math.Abs((_dateTimeProvider.GetNow() - actualDateTime).TotalMinutes) > 15;
        }

        private void InitializeDatePicker()
        {
            SetDatePickerType();

            var dateBeforeMidnightOfFollowingDay =
                _shiftDetails.PlannedCheckInTime.Date.AddDays(1);

            // On the day after the planned start of an overnight shift, that next day is
            // preselected. In every other case the planned date is preselected.
            if (_shiftDetails.OvernightShift &&
                _dateTimeProvider.GetNow().Date == dateBeforeMidnightOfFollowingDay)
            {
                SelectedDate = dateBeforeMidnightOfFollowingDay;
            }
            else
            {
                SelectedDate = _shiftDetails.PlannedCheckInTime.Date;
            }

            // Runs validation straight away so the date's cached state is ready for the
            // constructor's forced check.
            ClockInDate.Validate();
            void SetDatePickerType()
            {
                // The picker is enabled when the planned start and end fall on different calendar
                // dates. That test is separate from the OvernightShift flag used elsewhere.
                IsDatePickerEnabled = IsOvernightShift(
                    _shiftDetails.PlannedCheckInTime, _shiftDetails.PlannedCheckOutTime);
            }
        }

        private bool IsUnusualSelection(DateTime? date, TimeSpan? time)
        {
            // An incomplete selection is never unusual, and SelectedTimeText keeps its previous
            // value.
            if (!date.HasValue || !time.HasValue)
            {
                return false;
            }

            DateTime? selection = date + time;
            // As a side effect, this refreshes the lower-case display text, for example "9:05pm"
            // under an English culture.
            SelectedTimeText = selection.Value.ToString("h:mmtt").ToLowerInvariant();
            // The threshold is inclusive. With a planned start at 09:00, a selection of 11:00
            // differs by exactly 2 hours and is unusual, while 10:59 is not.
            return Math.Abs((_shiftDetails.PlannedCheckInTime - selection.Value).TotalHours) >=2;
        }

        private void SetValidationRules(DateTime plannedClockInDate)
        {
            var earlierDate = plannedClockInDate.Date;
            var laterDate = earlierDate.Date.AddDays(1);
            var formattedEarlierDate = earlierDate.ToString("dddd, MMMM d");
            var formattedLaterDate = laterDate.ToString("dddd, MMMM d");

            ClockInDate.IsRequired = true;
            // Only the planned date and the day after are accepted. The error message names both,
            // each formatted as weekday, month name and day.
            ClockInDate.Validations = new ValidationRulesCollection<DateTime?>(
                new NotNullValidationRule("Please select a value"),
                new MatchesAcceptedValuesValidationRule<DateTime?>(
                $"Valid dates are only {formattedEarlierDate} and {formattedLaterDate}", new List<DateTime?> { earlierDate, laterDate}));
            
            ClockInTime.IsRequired = true;
            ClockInTime.Validations = new ValidationRulesCollection<TimeSpan?>(
                new NotNullValidationRule("Please select a value"));
        }

        private async Task SubmitCheckInAsync()
        {
            if (_isBusy)
            {
                return;
            }

            try
            {
                _isBusy = true;
                var date = ClockInDate.Value;
                var time = ClockInTime.Value;
                // Adding a nullable date and a nullable time gives null when either one is null.
                // The exception that follows is caught by the general catch and handled as a
                // failed navigation.
                var combinedDateTime = date + time;
                if (!combinedDateTime.HasValue)
                {
                    throw new InvalidOperationException(
                        "Combining the check in date and time came back null and it shouldn't have.");
                }

                // Validation is forced because the button may have been enabled from stale cached
                // state.
                if (!AreAllFieldsValid(true))
                {
                    IsClockInButtonEnabled = false;
                    return;
                }

                if (!IsCheckInDateTimeValidForShift(combinedDateTime.Value))
                {
                    IsClockInButtonEnabled = false;
                    return;
                }

                Location location = null;
                bool hasDeniedLocationPermissions = false;
                try
                {
                    // A location failure never stops the check-in. Each failure leaves location
                    // null, which IsLocationMismatch then treats as a mismatch.
                    location = await _locationService.GetLocationAsync();
                }
                catch (LocationPermissionsDeniedException)
                {
                    var eventProperties = new Dictionary<string, string>()
                    {
                        {"Event type", "Check in"}
                    };
                    Logger.TrackEvent("Location Request Denied Permissions", eventProperties);
                    // Only a permissions denial sets this flag. When location is simply switched
                    // off on the device, the flag stays false, and the reason below becomes
                    // OffSite.
                    hasDeniedLocationPermissions = true;
                }
                catch (FeatureNotEnabledException)
                {
                    var eventProperties = new Dictionary<string, string>()
                    {
                        {"Event type", "Check in"}
                    };
                    Logger.TrackEvent("Location not enabled on device", eventProperties);
                }
                catch (Exception e)
                {
                    await Logger.Log("Geo Location Error", e);
                }

                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));

                var hasCheckInLocationMismatch = false;
                try
                {
                    hasCheckInLocationMismatch = IsLocationMismatch(location, _shiftDetails.VenueAddress);
                }
                catch (Exception e)
                {
                    await Logger.Log("Location mismatch", e);
                }

                // The time mismatch takes priority. The location flag and the location are handed
                // on so that the mismatch page can go on to the location step after it submits.
                if (IsTimeMismatch(combinedDateTime.Value))
                {
                    await Navigation.PushAsync(new ClockInTimeMismatchPage(Navigation, _shiftDetails,
                        combinedDateTime.Value, hasCheckInLocationMismatch, location));
                    return;
                }

                if (hasCheckInLocationMismatch)
                {
                    // Denied permissions give GeoLocationDisabled. Every other route to a
                    // mismatch, including a failed lookup or a real distance over 2 miles, gives
                    // OffSite.
                    var locationMismatchReason = hasDeniedLocationPermissions
                        ? LocationMismatchReasonEnum.GeoLocationDisabled
                        : LocationMismatchReasonEnum.OffSite;
                    await Navigation.PushAsync(new ClockInLocationMismatchPage(Navigation,
                        locationMismatchReason, _shiftDetails, combinedDateTime.Value, location));
                    return;
                }

                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingCheckIn"));
                // Reached only when there is neither a time mismatch nor a location mismatch, so
                // no extra data is collected.
                await _shiftManagementController.ClockInAsync(_shiftDetails, combinedDateTime.Value, location);
                await Navigation.PushAsync(new ClockInSuccessPage());
            }
            catch (OverlappingShiftConflictException)
            {
                await LoadingPageService.HideLoadingPageAsync();
                var eventProperties = new Dictionary<string, string>()
                {
                    {"Candidate ID", SecureStorageController.GetCandidateId()},
                    {
                        "Job ID", _shiftDetails.JobOrderId.ToString()
                    }
                };
                Logger.TrackEvent("Overlapping check in/out times", eventProperties);
                await DialogService.DisplayAlert("Oops!",
                    "Looks like you are attempting to submit hours during a time that you already told us you worked on a different shift. Please select a time that does not overlap with previously reported times", "Ok");
            }
            catch (Exception e)
            {
                await HandleFailedNavigationAsync(e);
            }
            finally
            {
                // Runs after every path, including early returns and navigation to the next page,
                // so the overlay is removed and another submission is allowed.
                await LoadingPageService.HideLoadingPageAsync();
                _isBusy = false;
            }
        }

        private void ValidateField(ClockInTimeSelectionPageFieldsEnum field)
        {
            switch (field)
            {
                case ClockInTimeSelectionPageFieldsEnum.Date:
                    ClockInDate.Validate();
                    break;
                case ClockInTimeSelectionPageFieldsEnum.Time:
                    ClockInTime.Validate();
                    break;
            }

            // Uses cached validation state so that one field's edit does not raise errors on the
            // other field.
            IsClockInButtonEnabled = AreAllFieldsValid(false);
        }
    }
}
