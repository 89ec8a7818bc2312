/*
 * Collects a reason and the on-site manager's name, plus an optional photo, when a chosen clock-in
 * time is too far from the current time. It then submits that data and either moves on to the
 * location mismatch page or finishes the clock-in. The constructor receives the shift, the
 * combined check-in date and time, a location-mismatch flag and a location that may be null.
 * ValidateCheckInTimeMismatchFieldCommand validates one field and refreshes
 * IsMismatchContinueButtonEnabled. FinishClockInTimeMismatchCommand validates both text fields
 * again before submitting. GetClockInTimeMismatchPhotoProofCommand fills
 * ClockInTimeMismatchPhotoProof and reports progress through MismatchImageProofUploadState.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Enums;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Core;
using DraveRel.Controllers;
using DraveRel.Models;
using DraveRel.UI.Timesheets.Views;

namespace DraveRel.UI.Timesheets.ViewModels
{
    public class ClockInTimeMismatchPageViewModel : ShiftOverviewFlowBaseViewModel
    {
        /// <summary>
        /// Decides, once the time mismatch data is submitted, whether the flow goes to the location
        /// mismatch page or clocks in directly.
        /// </summary>
        private readonly bool _hasLocationMismatch;
        private readonly IMediaController _mediaController;
        private readonly ILocationService _locationService;
        private readonly IShiftManagementController _shiftManagementController;
        private readonly Location _location;
        private readonly MyShiftDetails _shiftDetails;
        /// <summary>
        /// Submitted with the mismatch reason, and also passed to the location mismatch page when
        /// that page follows.
        /// </summary>
        private IValidatableObject<string> _clockInOnSiteManager = new ValidatableObject<string>();
        private bool _isMismatchContinueButtonEnabled;
        private IValidatableObject<string> _clockInTimeMismatchReason = new ValidatableObject<string>();
        private readonly DateTime _checkInDateTime;
        private UploadStateEnum _mismatchImageProofUploadState;

        #region Properties
        public IValidatableObject<string> ClockInOnSiteManager
        {
            get => _clockInOnSiteManager;
            set => SetProperty(ref _clockInOnSiteManager, value);
        }

        public IValidatableObject<string> ClockInTimeMismatchReason
        {
            get => _clockInTimeMismatchReason;
            set => SetProperty(ref _clockInTimeMismatchReason, value);
        }

        /// <summary>
        /// Each read builds a new Command. The finish flow catches its own exceptions, so the async
        /// lambda does not rethrow into the UI.
        /// </summary>
        public ICommand FinishClockInTimeMismatchCommand =>
            new Command(async () => { await FinishCheckInTimeMismatchAsync(); });

        public ICommand GetClockInTimeMismatchPhotoProofCommand =>
            new Command(async () => { await GetCheckInTimeMismatchPhotoProofAsync(); });

        public bool IsMismatchContinueButtonEnabled
        {
            get => _isMismatchContinueButtonEnabled;
            set => SetProperty(ref _isMismatchContinueButtonEnabled, value);
        }

        public UploadStateEnum MismatchImageProofUploadState
        {
            get => _mismatchImageProofUploadState;
            set => SetProperty(ref _mismatchImageProofUploadState, value);
        }

        /// <summary>
        /// Bound with the field that changed. After validating only that field, it recomputes the
        /// continue button state from the cached results of both fields.
        /// </summary>
        public ICommand ValidateCheckInTimeMismatchFieldCommand =>
            new Command<TimeLocationMismatchFieldEnum>(ValidateField);

        #endregion Properties

        /// <summary>
        /// Holds the picked image. It has no rules set in SetValidationRules and is not checked by
        /// AreAllFieldsValid. Its Value is set only after a successful retrieval and is submitted
        /// as it stands.
        /// </summary>
        public IValidatableObject<MediaFile> ClockInTimeMismatchPhotoProof { get; set; } =
            new ValidatableObject<MediaFile>();

        /// <summary>
        /// Only the location, the check-in time and the mismatch flag are stored without a null
        /// check, because the caller can pass a null location when no position was obtained.
        /// Validation rules are installed last so both text fields are required before any
        /// validation runs.
        /// </summary>
        public ClockInTimeMismatchPageViewModel(INavigation navigation, ICustomResourceManager resourceManager,
            ILoadingPageService loadingPageService, ILocationService locationService,
            IShiftManagementController shiftManagementController, IMediaController mediaController,
            IDialogService dialogService, ILoggingService loggingService, ISecureStorageController secureStorageController,
            MyShiftDetails shiftDetails, DateTime checkInDateTime, bool hasLocationMismatch, Location location)
            : base(navigation, resourceManager, loadingPageService, dialogService, loggingService,
                 secureStorageController)
        {
            _locationService = locationService ?? throw new ArgumentNullException(nameof(locationService));
            _shiftManagementController = shiftManagementController ??
                                         throw new ArgumentNullException(nameof(shiftManagementController));
            _shiftDetails = shiftDetails ?? throw new ArgumentNullException(nameof(shiftDetails));
            _mediaController = mediaController ?? throw new ArgumentNullException(nameof(mediaController));
            _hasLocationMismatch = hasLocationMismatch;
            _checkInDateTime = checkInDateTime;
            _location = location;
            _location = location;
            SetValidationRules();
        }
        

        /// <summary>
        /// With runValidation true, both Validate calls run and refresh their error messages. With
        /// false, only cached state is read, so a field that still reports NeedsValidation counts
        /// as invalid even if IsValid is true.
        /// </summary>
        private bool AreAllFieldsValid(bool runValidation = false)
        {
            if (runValidation)
            {
                // NOTE: Using single & so both properties will call their Validate() function rather than
                // skipping the second function as soon as the first is found to be false.
                return ClockInTimeMismatchReason.Validate() &
                       ClockInOnSiteManager.Validate();
            }

            return ClockInTimeMismatchReason.IsValid && !ClockInTimeMismatchReason.NeedsValidation &&
                   ClockInOnSiteManager.IsValid && !ClockInOnSiteManager.NeedsValidation;
        }

        private async Task FinishCheckInTimeMismatchAsync()
        {
            // Validation is forced here because the button state may be stale. On failure, the
            // photo area is also marked Error when the photo object reports itself invalid.
            if (!AreAllFieldsValid(true))
            {
                if (!ClockInTimeMismatchPhotoProof.IsValid)
                {
                    MismatchImageProofUploadState = UploadStateEnum.Error;
                }

                return;
            }

            try
            {
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingTimeMismatch"));
                // The mismatch data is sent before any location handling or clock-in. If this call
                // throws, no navigation happens and one of the catch blocks below shows an alert.
                await _shiftManagementController.SubmitClockInTimeMismatchDataAsync(
                    _shiftDetails, ClockInTimeMismatchReason.Value, ClockInOnSiteManager.Value,
                    ClockInTimeMismatchPhotoProof.Value);

                // For example, a check-in chosen 30 minutes ago while more than 2 miles from the
                // venue arrives with the flag true. The location page then receives the manager
                // name collected here.
                if (_hasLocationMismatch)
                {
                    // The reason is worked out from the current permission status rather than
                    // passed in from the previous page.
                    var locationMismatchReason = await GetLocationMismatchReasonAsync();
                    await Navigation.PushAsync(
                        new ClockInLocationMismatchPage(Navigation, locationMismatchReason, _shiftDetails,
                            _checkInDateTime, _location, ClockInOnSiteManager.Value));
                }
                else
                {
                    await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingCheckIn"));
                    // Without a location mismatch, the actual clock-in happens here, using the
                    // check-in time and location chosen on the previous page.
                    await _shiftManagementController.ClockInAsync(_shiftDetails, _checkInDateTime, _location);
                    await Navigation.PushAsync(new ClockInSuccessPage());
                }
            }
            catch (OverlappingShiftConflictException)
            {
                // The candidate and job identifiers are attached so the overlap event can be
                // traced. The loading page is hidden before the alert so the alert is not covered.
                var eventProperties = new System.Collections.Generic.Dictionary<string, string>()
                {
                    {"Candidate ID", SecureStorageController.GetCandidateId()},
                    {
                        "Job ID", _shiftDetails.JobOrderId.ToString()
                    }
                };
                Logger.TrackEvent("Overlapping check in/out times", eventProperties);
                await LoadingPageService.HideLoadingPageAsync();
                await DialogService.DisplayAlert("Oops!", "Looks like you are attempting to submit hours during a time that you already told us you worked on a different shift. Please select a time that does not overlap with previously reported times", "Ok");
            }
            catch (Exception e)
            {
                await Logger.Log("Mismatch Time Check In", e);
                await LoadingPageService.HideLoadingPageAsync();
                await DialogService.DisplayAlert("Clock in error",
                    "An error occurred while checking in. Please try again.", "Ok", e);
            }

            // Runs after the try on every path, including after a successful navigation, so the
            // loading overlay does not stay over the next page.
            await LoadingPageService.HideLoadingPageAsync();
        }

        private async Task GetCheckInTimeMismatchPhotoProofAsync()
        {
            try
            {
                // Set before the await so the UI shows progress while the picker or camera is
                // open.
                MismatchImageProofUploadState = UploadStateEnum.Uploading;
                var (retrievalResult, mediaFile) = await _mediaController.RetrieveImageAsync();
                // Error is forced only when the result is not Success and no file came back. A
                // non-success result that still carries a file is shown unchanged, while Success
                // is passed through as Success.
                MismatchImageProofUploadState =
                    (retrievalResult != UploadStateEnum.Success && mediaFile == null)
                    ? UploadStateEnum.Error
                    : retrievalResult;

                // On any non-success result, the previously stored photo, if any, is kept.
                if (retrievalResult != UploadStateEnum.Success)
                {
                    return;
                }

                ClockInTimeMismatchPhotoProof.Value = mediaFile;
            }
            catch (Exception e)
            {
                await Logger.Log("Check In Time Mismatch Photo Proof", e);
                await DialogService.DisplayAlert("Retrieving image error",
                    "Something went wrong while trying to get your image. Please try again.", "Ok", e);
            }
        }

        private async Task<LocationMismatchReasonEnum> GetLocationMismatchReasonAsync()
        {
            // Granted maps to OffSite, because the device could report a position that was simply
            // too far away. Any other status maps to GeoLocationDisabled.
            var locationPermissions = await _locationService.GetCurrentLocationPermissionsAsync();
            return locationPermissions == PermissionStatus.Granted
                ? LocationMismatchReasonEnum.OffSite
                : LocationMismatchReasonEnum.GeoLocationDisabled;
        }

        #region Validation

        private void SetValidationRules()
        {
            // Both text fields are required and must not be empty. The messages given here become
            // each field's error text when its validation fails.
            ClockInTimeMismatchReason.IsRequired = true;
            ClockInTimeMismatchReason.Validations =
                new ValidationRulesCollection<string>(
                    new NotEmptyValidationRule("Please enter a reason for the time adjustment"));

            ClockInOnSiteManager.IsRequired = true;
            ClockInOnSiteManager.Validations =
                new ValidationRulesCollection<string>(new NotEmptyValidationRule("Please enter the on site manager's name"));
        }

        private void ValidateField(TimeLocationMismatchFieldEnum field)
        {
            // Any other enum value skips validation and only recomputes the button state.
            switch (field)
            {
                case TimeLocationMismatchFieldEnum.ClockInTimeMismatchReason:
                    ClockInTimeMismatchReason.Validate();
                    break;
                case TimeLocationMismatchFieldEnum.ClockInOnSiteManager:
                    ClockInOnSiteManager.Validate();
                    break;
            }

            IsMismatchContinueButtonEnabled = AreAllFieldsValid();
        }
        #endregion Validation
    }
}
