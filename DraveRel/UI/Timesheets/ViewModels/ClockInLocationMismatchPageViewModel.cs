/*
 * Collects a reason, an on-site manager name and a photo when the clock-in location does not
 * match, then submits them and clocks the shift in. The constructor stores the shift, time and
 * location that the clock-in later needs. It also sets the text-field rules and may prefill the
 * manager. Field validation and photo retrieval each recompute whether the continue button is
 * enabled. The finish command validates all three fields, submits the mismatch data, clocks in and
 * opens the success page.
 */
using Core;
using DraveRel.Controllers;
using DraveRel.Enums;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Utilities;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using Plugin.Media.Abstractions;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using ValidationRules = DraveRel.Validation.ValidationRules;

namespace DraveRel.UI.Timesheets.ViewModels
{
    public class ClockInLocationMismatchPageViewModel : ShiftOverviewFlowBaseViewModel
    {
        /// <summary>
        /// Re-entry guard for the finish command, so repeated taps while a submission runs are
        /// ignored.
        /// </summary>
        private bool _isBusy;
        private bool _isMismatchContinueButtonEnabled;
        private readonly DateTime _checkInDateTime;
        private readonly IMediaController _mediaController;
        private readonly IShiftManagementController _shiftManagementController;
        private readonly Location _location;
        private readonly MyShiftDetails _shiftDetails;
        private IValidatableObject<MediaFile> _clockInLocationMismatchPhotoProof = new ValidatableObject<MediaFile>();
        private IValidatableObject<string> _clockInLocationMismatchReason = new ValidatableObject<string>();
        private IValidatableObject<string> _clockInOnSiteManager = new ValidatableObject<string>();
        private UploadStateEnum _mismatchImageProofUploadState;

        public ClockInLocationMismatchPageViewModel(INavigation navigation, ICustomResourceManager resourceManager, ILoadingPageService loadingPageService,
            IShiftManagementController shiftManagementController, IMediaController mediaController, IDialogService dialogService, ILoggingService loggingService,
            ISecureStorageController secureStorageController, MyShiftDetails shiftDetails, DateTime checkInDateTime, string onSiteManagerName, Location location) :
            base(navigation, resourceManager, loadingPageService, dialogService, loggingService, secureStorageController)
        {
            _mediaController = mediaController ?? throw new ArgumentNullException(nameof(mediaController));
            _shiftManagementController = shiftManagementController ?? throw new ArgumentNullException(nameof(shiftManagementController));
            _shiftDetails = shiftDetails;

            _checkInDateTime = checkInDateTime;
            _location = location;
            // Rules must exist before the prefilled manager name is validated below.
            SetValidationRules();

            // A prefilled name is validated right away so the manager field can count as valid
            // without the user touching it.
            if (!string.IsNullOrWhiteSpace(onSiteManagerName))
            {
                ClockInOnSiteManager.Value = onSiteManagerName;
                ClockInOnSiteManager.Validate();
            }
        }

        public IValidatableObject<MediaFile> ClockInLocationMismatchPhotoProof
        {
            get => _clockInLocationMismatchPhotoProof;

            set => SetProperty(ref _clockInLocationMismatchPhotoProof, value);
        }

        public IValidatableObject<string> ClockInLocationMismatchReason
        {
            get => _clockInLocationMismatchReason;

            set => SetProperty(ref _clockInLocationMismatchReason, value);
        }

        public IValidatableObject<string> ClockInOnSiteManager
        {
            get => _clockInOnSiteManager;

            set => SetProperty(ref _clockInOnSiteManager, value);
        }

        /// <summary>
        /// Each read of this property builds a new Command instance.
        /// </summary>
        public ICommand FinishClockInLocationMismatchCommand => new Command(async () => await FinishClockInLocationMismatchAsync());

        public ICommand GetClockInLocationMismatchPhotoProofCommand => new Command(async () => await GetClockInLocationMismatchPhotoProofAsync());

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

        public ICommand ValidateClockInLocationMismatchFieldCommand => new Command<TimeLocationMismatchFieldEnum>(ValidateField);

        /// <summary>
        /// With runValidation, the non-short-circuit &amp; runs all three validations so every
        /// field shows its errors. Without it, the cached state is read, and a field still flagged
        /// NeedsValidation counts as invalid.
        /// </summary>
        private bool AreAllFieldsValid(bool runValidation = false)
        {
            if (runValidation)
            {
                return ClockInLocationMismatchReason.Validate() & ClockInOnSiteManager.Validate() & ClockInLocationMismatchPhotoProof.Validate();
            }

            return ClockInLocationMismatchReason.IsValid && !ClockInLocationMismatchReason.NeedsValidation && ClockInOnSiteManager.IsValid && !ClockInOnSiteManager.NeedsValidation &&
                ClockInLocationMismatchPhotoProof.IsValid && !ClockInLocationMismatchPhotoProof.NeedsValidation;
        }

        private async Task FinishClockInLocationMismatchAsync()
        {
            // A second call while one is in progress returns at once.
            if (_isBusy)
            {
                return;
            }

            _isBusy = true;

            try
            {
                // Returning here still runs the finally block, which hides the loading page and
                // clears _isBusy.
                if (!AreAllFieldsValid(true))
                {
                    return;
                }

                // The mismatch data is submitted before the clock-in. The loading text is changed
                // between the two calls.
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingLocationMismatch"));
                await _shiftManagementController.SubmitClockInLocationMismatchDataAsync(_shiftDetails, ClockInLocationMismatchReason.Value, ClockInOnSiteManager.Value, ClockInLocationMismatchPhotoProof.Value);

                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingCheckIn"));
                await _shiftManagementController.ClockInAsync(_shiftDetails, _checkInDateTime, _location);
                await Navigation.PushAsync(new ClockInSuccessPage());
            }
            catch (OverlappingShiftConflictException)
            {
                // Candidate and job IDs are attached to the tracked event for the overlap case.
                var trackData = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "Candidate ID", SecureStorageController.GetCandidateId() },
                    { "Job ID", _shiftDetails.JobOrderId.ToString() }
                };

                Logger.TrackEvent("Overlapping check in/out times", trackData);
                // The loading page is hidden before the alert so the alert is visible. The finally
                // block hides it again.
                await LoadingPageService.HideLoadingPageAsync();

                await DialogService.DisplayAlert("Oops!", "Looks like you are attempting to submit hours during a time that you already told us you worked on a different shift. Please select a time that does not overlap with previously reported times", "Ok", null);
            }
            catch (Exception e)
            {
                // Any other failure goes to the base class's failed-navigation handling.
                await HandleFailedNavigationAsync(e);
            }
            finally
            {
                await LoadingPageService.HideLoadingPageAsync();
                // Cleared last so a new submission can start only after cleanup.
                _isBusy = false;
            }
        }

        private async Task GetClockInLocationMismatchPhotoProofAsync()
        {
            try
            {
                // Set before the picker opens so the UI can show progress while the image is
                // retrieved.
                MismatchImageProofUploadState = UploadStateEnum.Uploading;

                var (state, mediaFile) = await _mediaController.RetrieveImageAsync();

                // A finished state with no file is shown as Error, and any other result passes
                // through. For example, (Success, file) shows Success, while a non-Uploading state
                // with a null file shows Error.
                MismatchImageProofUploadState = state != UploadStateEnum.Uploading && mediaFile is null
                    ? UploadStateEnum.Error
                    : state;

                // Only a Success state stores the file and re-evaluates the button. Other outcomes
                // leave the previous photo in place.
                if (state != UploadStateEnum.Success)
                {
                    return;
                }

                ClockInLocationMismatchPhotoProof.Value = mediaFile;
                ClockInLocationMismatchPhotoProof.Validate();
                // Validation is not re-run here, so the button reflects the text fields' last
                // validated state.
                IsMismatchContinueButtonEnabled = AreAllFieldsValid();
            }
            catch (Exception e)
            {
                // Exceptions are logged and reported in a dialog instead of propagating out of the
                // command.
                await Logger.Log("Check In Time Mismatch Photo Proof", e);

                await DialogService.DisplayAlert("Retrieving image error", "Something went wrong while trying to get your image. Please try again.", "Ok", e);
            }
        }

        /// <summary>
        /// Only the reason and manager fields get explicit not-empty rules here.
        /// </summary>
        private void SetValidationRules()
        {
            ClockInLocationMismatchReason.IsRequired = true;
            ClockInLocationMismatchReason.Validations = new ValidationRulesCollection<string>
            {
                new ValidationRules.NotEmptyValidationRule("Please enter a reason for the location mismatch")
            };

            ClockInOnSiteManager.IsRequired = true;
            ClockInOnSiteManager.Validations = new ValidationRulesCollection<string>
            {
                new ValidationRules.NotEmptyValidationRule("Please enter the on site manager's name")
            };
        }

        /// <summary>
        /// Validates only the named text field, then recomputes the button from the cached state of
        /// all three fields. A value outside the two cases just recomputes the button.
        /// </summary>
        private void ValidateField(TimeLocationMismatchFieldEnum field)
        {
            switch (field)
            {
                case TimeLocationMismatchFieldEnum.ClockInOnSiteManager:
                    ClockInOnSiteManager.Validate();
                    break;
                case TimeLocationMismatchFieldEnum.ClockInLocationMismatchReason:
                    ClockInLocationMismatchReason.Validate();
                    break;
            }

            IsMismatchContinueButtonEnabled = AreAllFieldsValid();
        }
    }
}
