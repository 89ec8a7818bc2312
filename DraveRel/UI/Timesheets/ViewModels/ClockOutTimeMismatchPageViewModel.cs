/*
 * Gathers a reason, the on-site manager's name, the hours worked and a photo for a clock-out whose
 * time did not match, and validates them field by field as the user edits, with the Continue
 * button state recomputed each time from cached validation results. The photo comes from the media
 * controller, and its progress is exposed as an upload state for the view. On submit, every field
 * is validated again and the data is sent through the shift management controller. Then the page
 * either pushes the location-mismatch page with the entered values or clocks out and pushes the
 * success page. A busy flag and a loading page cover the whole submission, and both are reset in
 * finally.
 */
using Core;
using DraveRel.Controllers;
using DraveRel.Core;
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// Collects the time-mismatch details and submits them. If the location also mismatched, it
    /// continues to the location page. Otherwise it clocks the worker out directly.
    /// </summary>
    public class ClockOutTimeMismatchPageViewModel : ShiftOverviewFlowBaseViewModel
    {
        /// <summary>
        /// Each read of this property builds a new Command with no CanExecute, so repeated taps are
        /// stopped only by the _isBusy check inside the handler.
        /// </summary>
        public ICommand FinishClockOutTimeMismatchCommand => new Command(async () => await SubmitMismatchInfoAndNavigateToNextStepAsync());


        /// <summary>
        /// Errors are caught inside the handler, so the async lambda does not let exceptions escape
        /// to the caller.
        /// </summary>
        public ICommand GetPhotoProofCommand => new Command(async () => await GetClockOutTimeMismatchPhotoProofAsync());

        /// <summary>
        /// Kept as text and checked only for being non-empty, so any non-empty entry passes. The
        /// value is forwarded unchanged to the submission and to the location page.
        /// </summary>
        public IValidatableObject<string> HoursWorked
        {
            get => _hoursWorked;

            set => SetProperty(ref _hoursWorked, value);
        }

        /// <summary>
        /// Set only from the cached AreAllFieldsValid() check, so it starts false and stays false
        /// until every field, the photo included, has been validated and passed. Submission
        /// validates again whatever this shows.
        /// </summary>
        public bool IsContinueButtonEnabled
        {
            get => _isContinueButtonEnabled;

            set => SetProperty(ref _isContinueButtonEnabled, value);
        }

        /// <summary>
        /// Uploading while the picker is open, then the state reported by the media controller, or
        /// Error when no file came back.
        /// </summary>
        public UploadStateEnum MismatchImageProofUploadState
        {
            get => _mismatchImageProofUploadState;

            set => SetProperty(ref _mismatchImageProofUploadState, value);
        }

        public IValidatableObject<string> MismatchReason
        {
            get => _mismatchReason;
            set => SetProperty(ref _mismatchReason, value);
        }

        /// <summary>
        /// Not raised through SetProperty, so replacing this object does not notify bindings.
        /// </summary>
        public IValidatableObject<MediaFile> MismatchPhotoProof { get; set; } = new ValidatableObject<MediaFile>();

        public IValidatableObject<string> OnSiteManager
        {
            get => _onSiteManager;

            set => SetProperty(ref _onSiteManager, value);
        }

        /// <summary>
        /// The view passes the field enum as the command parameter, which selects the field to
        /// validate in ValidateField.
        /// </summary>
        public ICommand ValidateFieldCommand => new Command<TimeLocationMismatchFieldEnum>(ValidateField);

        /// <summary>
        /// The three text fields are created up front so SetValidationRules can attach rules to
        /// them in the constructor before any binding reads them.
        /// </summary>
        private IValidatableObject<string> _hoursWorked = new ValidatableObject<string>();

        private IValidatableObject<string> _mismatchReason = new ValidatableObject<string>();

        private IValidatableObject<string> _onSiteManager = new ValidatableObject<string>();

        /// <summary>
        /// Decides after submission whether a location-mismatch step follows before clocking out.
        /// </summary>
        private readonly bool _hasClockOutLocationMismatch;

        private bool _isBusy = false;

        private bool _isContinueButtonEnabled;

        private readonly DateTime _clockOutDateTime;

        /// <summary>
        /// Not used on this page except to pass it unchanged to ClockOutAsync or to the location
        /// page.
        /// </summary>
        private readonly float _cashTips;

        private readonly ILocationService _locationService;

        private readonly IMediaController _mediaController;

        private readonly IShiftManagementController _shiftManagementController;

        private readonly Location _clockOutLocation;

        private readonly MyShiftDetails _shiftDetails;

        private UploadStateEnum _mismatchImageProofUploadState;

        public ClockOutTimeMismatchPageViewModel(INavigation navigation,
                                                 ICustomResourceManager resourceManager,
                                                 ILoadingPageService loadingPageService,
                                                 IShiftManagementController shiftManagementController,
                                                 ILocationService locationService,
                                                 IMediaController mediaController,
                                                 IDialogService dialogService,
                                                 ILoggingService loggingService,
                                                 ISecureStorageController secureStorageController,
                                                 MyShiftDetails shiftDetails,
                                                 float cashTips,
                                                 DateTime clockOutDateTime,
                                                 bool hasClockOutLocationMismatch,
                                                 Location clockOutLocation)
            : base(navigation, resourceManager, loadingPageService, dialogService, loggingService, secureStorageController)
        {
            // Only the three services are null-checked. The shift details, tips, time and location
            // are stored as given.
            _shiftManagementController = shiftManagementController ?? throw new ArgumentNullException(nameof(shiftManagementController));
            _mediaController = mediaController ?? throw new ArgumentNullException(nameof(mediaController));
            _locationService = locationService ?? throw new ArgumentNullException(nameof(locationService));
            _shiftDetails = shiftDetails;
            _cashTips = cashTips;
            _clockOutDateTime = clockOutDateTime;
            _hasClockOutLocationMismatch = hasClockOutLocationMismatch;
            _clockOutLocation = clockOutLocation;

            // The rules have to be set before any Validate call. MismatchPhotoProof gets no rules
            // or IsRequired here, so its validity rests on the defaults of ValidatableObject.
            SetValidationRules();
        }

        /// <summary>
        /// With runValidation, &amp; evaluates every field so all errors surface together.
        /// Otherwise cached state is read, and never-validated fields count as invalid.
        /// </summary>
        private bool AreAllFieldsValid(bool runValidation = false)
        {
            if (runValidation)
            {
                return MismatchReason.Validate()
                    & OnSiteManager.Validate()
                    & HoursWorked.Validate()
                    & MismatchPhotoProof.Validate();
            }
            else
            {
                // This path drives the Continue button. For example, with all three text fields
                // filled and validated but no photo picked yet, the photo's NeedsValidation is
                // still set, so the result is false.
                return MismatchReason.IsValid
                    && !MismatchReason.NeedsValidation
                    && OnSiteManager.IsValid
                    && !OnSiteManager.NeedsValidation
                    && HoursWorked.IsValid
                    && !HoursWorked.NeedsValidation
                    && MismatchPhotoProof.IsValid
                    && !MismatchPhotoProof.NeedsValidation;
            }
        }

        private async Task GetClockOutTimeMismatchPhotoProofAsync()
        {
            try
            {
                // Set before the await so the view shows progress while the picker is open.
                MismatchImageProofUploadState = UploadStateEnum.Uploading;

                var (uploadState, retrievedMediaFile) = await _mediaController.RetrieveImageAsync();

                // A null file is forced to Error regardless of the reported state.
                MismatchImageProofUploadState = retrievedMediaFile is null ? UploadStateEnum.Error : uploadState;

                // Only a successful pick replaces the stored photo.
                if (uploadState == UploadStateEnum.Success)
                {
                    // The new file replaces any earlier photo and is validated at once, so the
                    // button can turn on without waiting for submission.
                    MismatchPhotoProof.Value = retrievedMediaFile;
                    MismatchPhotoProof.Validate();
                    // The cached check is used so that fields the user has not reached yet are not
                    // forced to show errors.
                    IsContinueButtonEnabled = AreAllFieldsValid();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Check Out Time Mismatch Photo Proof", ex);

                await AlertHelper.DisplayAlert("Retrieving image error", "Something went wrong while trying to get your image. Please try again.", "Ok", ex);
            }
        }

        private void SetValidationRules()
        {
            MismatchReason.IsRequired = true;
            // Each required text field gets one not-empty rule whose message is shown to the user
            // when the field is left blank.
            MismatchReason.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
            {
                new NotEmptyValidationRule("Please enter a reason for the time adjustment"),
            });


            OnSiteManager.IsRequired = true;
            OnSiteManager.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
            {
                new NotEmptyValidationRule("Please enter the onsite manager's name"),
            });


            HoursWorked.IsRequired = true;
            HoursWorked.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
            {
                new NotEmptyValidationRule("Please enter the hours worked in this shift"),
            });
        }

        /// <summary>
        /// Guarded by _isBusy against repeated taps. finally always clears the flag and the loading
        /// page.
        /// </summary>
        private async Task SubmitMismatchInfoAndNavigateToNextStepAsync()
        {
            if (_isBusy)
            {
                return;
            }

            try
            {
                _isBusy = true;

                // Runs every validation even when the button was already enabled, so a field
                // cleared after its last validation is still caught.
                if (!AreAllFieldsValid(true))
                {
                    // Marks the photo picker as Error so a missing photo is visible; the text
                    // fields show their own messages.
                    if (!MismatchPhotoProof.IsValid)
                    {
                        MismatchImageProofUploadState = UploadStateEnum.Error;
                    }

                    return;
                }

                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingTimeMismatch"));

                // If this throws, neither navigation nor clock-out happens and control goes to a
                // catch block.
                await _shiftManagementController.SubmitClockOutTimeMismatchDataAsync(_shiftDetails, MismatchReason.Value, OnSiteManager.Value, HoursWorked.Value, MismatchPhotoProof.Value);

                // The worker is not clocked out here. The next page does that after its own
                // submission, and it receives these values plus the manager name and hours already
                // entered.
                if (_hasClockOutLocationMismatch)
                {
                    // Any status other than Granted is reported as a permission problem. With
                    // permission granted, the mismatch is treated as location availability.
                    var locationEnabledStatus = await _locationService.GetCurrentLocationPermissionsAsync() != PermissionStatus.Granted
                        ? LocationMismatchReasonEnum.Permission
                        : LocationMismatchReasonEnum.Availability;

                    // The page is pushed, not replaced, so this page stays on the stack beneath
                    // it.
                    await Navigation.PushAsync(new ClockOutLocationMismatchPage(Navigation, locationEnabledStatus, _shiftDetails, _cashTips, _clockOutDateTime, _clockOutLocation, OnSiteManager.Value, HoursWorked.Value));
                }
                else
                {
                    // Shown again with the clock-out message before the second request.
                    await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingCheckOut"));

                    // The returned shift details are discarded, so the success page gets the
                    // details held before clock-out.
                    await _shiftManagementController.ClockOutAsync(_shiftDetails, _cashTips, _clockOutDateTime, _clockOutLocation);

                    // Pushed on top of this page rather than replacing it.
                    await Navigation.PushAsync(new ClockOutSuccessPage(Navigation, _shiftDetails));
                }
            }
            catch (OverlappingShiftConflictException)
            {
                // The event records the candidate ID from secure storage and the shift's job order
                // ID.
                var properties = new Dictionary<string, string>
                {
                    { "Candidate ID", SecureStorageController.GetCandidateId() },
                    { "Job ID", _shiftDetails.JobOrderId.ToString() },
                };
                Logger.TrackEvent("Overlapping check in/out times", properties);

                // The loading page is hidden so the alert is visible; finally hides it again.
                await LoadingPageService.HideLoadingPageAsync();

                await DialogService.DisplayAlert("Oops!", "Looks like you are attempting to submit hours during a time that you already told us you worked on a different shift. Please select a time that does not overlap with previously reported times", "Ok");
            }
            catch(Exception ex)
            {
                // Any other failure, from either submission call or from navigation, is logged and
                // shown as a generic clock-out error.
                Logger.Log("Clock out Time Mismatch", ex);

                await AlertHelper.DisplayAlert("Clock out error", "An error occurred while checking out. Please try again.", "Ok", ex);
            }
            finally
            {
                // Also runs after the validation failure returns early, when the loading page was
                // never shown.
                await LoadingPageService.HideLoadingPageAsync();

                // Cleared last, so a tap that arrives while the loading page is being hidden is
                // still ignored.
                _isBusy = false;
            }
        }

        /// <summary>
        /// Validates the field the user just left and refreshes the Continue button state. The
        /// location page handles ClockOutLocationMismatchReason, and this page handles
        /// ClockOutTimeMismatchReason.
        /// </summary>
        private void ValidateField(TimeLocationMismatchFieldEnum field)
        {
            // Any other enum value, such as ClockOutLocationMismatchReason, validates nothing here
            // but still refreshes the button below.
            switch (field)
            {
                case TimeLocationMismatchFieldEnum.ClockOutTimeMismatchReason:
                    {
                        MismatchReason.Validate();
                        break;
                    }

                case TimeLocationMismatchFieldEnum.ClockOutOnSiteManager:
                    {
                        OnSiteManager.Validate();
                        break;
                    }

                case TimeLocationMismatchFieldEnum.ClockOutHoursWorked:
                    {
                        HoursWorked.Validate();
                        break;
                    }
            }

            // Recomputed after every field event, so the button reflects the latest edit together
            // with the cached state of the other fields and the photo.
            IsContinueButtonEnabled = AreAllFieldsValid();
        }
    }
}
