/*
 * Collects a reason, the on-site manager's name, the hours worked and a photo when a clock-out
 * location does not match, then submits that data and clocks the shift out. The constructor sets
 * the validation rules before it pre-fills the manager and hours from the caller, so those values
 * are checked straight away. Each field edit goes through ValidateField, which re-validates that
 * one field and works out again whether Continue is enabled. The submit command validates every
 * field, sends the mismatch data, then clocks out with the tips, time and location given to the
 * constructor, and pushes the success page with the shift details that come back.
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
    public class ClockOutLocationMismatchPageViewModel : ShiftOverviewFlowBaseViewModel
    {
        /// <summary>
        /// Each read of this property builds a new Command, which awaits the photo retrieval.
        /// </summary>
        public ICommand GetMismatchPhotoProofImageCommand => new Command(async () => await GetCheckOutLocationMismatchPhotoProofAsync());


        public IValidatableObject<string> HoursWorked
        {
            get => _hoursWorked;

            set => SetProperty(ref _hoursWorked, value);
        }

        public bool IsContinueButtonEnabled
        {
            get => _isContinueButtonEnabled;

            set => SetProperty(ref _isContinueButtonEnabled, value);
        }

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
        /// Unlike the three text fields, this gets no rules or IsRequired in SetValidations, and
        /// its setter raises no property change.
        /// </summary>
        public IValidatableObject<MediaFile> MismatchPhotoProof { get; set; } = new ValidatableObject<MediaFile>();

        public IValidatableObject<string> OnSiteManager
        {
            get => _onSiteManager;

            set => SetProperty(ref _onSiteManager, value);
        }

        public ICommand SubmitMismatchInfoAndClockOutCommand => new Command(async () => await ClockOutAndNavigateToSuccessPageAsync());

        public ICommand ValidateFieldCommand => new Command<TimeLocationMismatchFieldEnum>(ValidateField);

        private IValidatableObject<string> _hoursWorked = new ValidatableObject<string>();

        private IValidatableObject<string> _mismatchReason = new ValidatableObject<string>();

        private IValidatableObject<string> _onSiteManager = new ValidatableObject<string>();

        private bool _isContinueButtonEnabled;

        /// <summary>
        /// The clock-out time, tips and location are stored at construction and passed unchanged to
        /// ClockOutAsync.
        /// </summary>
        private readonly DateTime _clockOutDateTime;

        private readonly float _cashTips;

        private readonly IMediaController _mediaController;

        private readonly IShiftManagementController _shiftManagementController;

        private readonly Location _clockOutLocation;

        /// <summary>
        /// Not readonly because it is replaced by the result of ClockOutAsync before the success
        /// page is pushed.
        /// </summary>
        private MyShiftDetails _shiftDetails;

        private UploadStateEnum _mismatchImageProofUploadState;

        /// <summary>
        /// Guards against a second submit starting while the first is still awaiting, for example
        /// on a double tap.
        /// </summary>
        private bool _isBusy = false;

        public ClockOutLocationMismatchPageViewModel(INavigation navigation,
                                                     ICustomResourceManager resourceManager,
                                                     ILoadingPageService loadingPageService,
                                                     IShiftManagementController shiftManagementController,
                                                     IMediaController mediaController,
                                                     IDialogService dialogService,
                                                     ILoggingService loggingService,
                                                     ISecureStorageController secureStorageController,
                                                     MyShiftDetails shiftDetails,
                                                     float cashTips,
                                                     DateTime clockOutDateTime,
                                                     Location clockOutLocation,
                                                     string onSiteManager,
                                                     string hoursWorked)
            : base(navigation, resourceManager, loadingPageService, dialogService, loggingService, secureStorageController)
        {
            _shiftManagementController = shiftManagementController ?? throw new ArgumentNullException(nameof(shiftManagementController));
            _mediaController = mediaController ?? throw new ArgumentNullException(nameof(mediaController));
            _shiftDetails = shiftDetails;
            _cashTips = cashTips;
            _clockOutDateTime = clockOutDateTime;
            _clockOutLocation = clockOutLocation;

            // Runs before the pre-fill below, so those Validate calls check against the
            // required-field rules.
            SetValidations();


            // Blank or whitespace-only values are skipped, which leaves that field empty and not
            // yet validated.
            if (!string.IsNullOrWhiteSpace(onSiteManager))
            {
                OnSiteManager.Value = onSiteManager;
                OnSiteManager.Validate();
            }

            if (!string.IsNullOrWhiteSpace(hoursWorked))
            {
                HoursWorked.Value = hoursWorked;
                HoursWorked.Validate();
            }
        }

        /// <summary>
        /// Has two modes: active validation for submit, or a read of cached results for enabling
        /// the button.
        /// </summary>
        private bool AreAllFieldsValid(bool runValidation = false)
        {
            if (runValidation)
            {
                // The non-short-circuit & makes all four Validate calls run, so every field gets
                // its result even when an earlier one fails; with && a failed reason would skip
                // the rest.
                return MismatchReason.Validate()
                    & OnSiteManager.Validate()
                    & HoursWorked.Validate()
                    & MismatchPhotoProof.Validate();
            }
            else
            {
                // Reads only cached state, so a field that is valid but still marked
                // NeedsValidation counts as invalid and keeps the button disabled.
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

        private async Task GetCheckOutLocationMismatchPhotoProofAsync()
        {
            try
            {
                // Set before the await so the state reads Uploading while the controller retrieves
                // the image.
                MismatchImageProofUploadState = UploadStateEnum.Uploading;

                var (uploadState, retrievedMediaFile) = await _mediaController.RetrieveImageAsync();

                // A null file forces Error whatever state the controller reported.
                MismatchImageProofUploadState = retrievedMediaFile is null ? UploadStateEnum.Error : uploadState;

                // Only a Success state stores the file. For example, Success with a null file
                // shows Error but still assigns null to Value.
                if (uploadState == UploadStateEnum.Success)
                {
                    MismatchPhotoProof.Value = retrievedMediaFile;
                }
            }
            catch (Exception ex)
            {
                // The upload state keeps its last value here, which is Uploading if
                // RetrieveImageAsync threw.
                Logger.Log("Check Out Location Mismatch Photo Proof", ex);

                await AlertHelper.DisplayAlert("Retrieving image error", "Something went wrong while trying to get your image. Please try again.", "Ok", ex);
            }
        }

        /// <summary>
        /// Makes the three text fields required, each with a single not-empty rule.
        /// </summary>
        private void SetValidations()
        {
            MismatchReason.IsRequired = true;
            MismatchReason.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a reason for the location mismatch"),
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
        /// Any other enum value skips validation but still recomputes the button state below.
        /// </summary>
        private void ValidateField(TimeLocationMismatchFieldEnum field)
        {
            switch (field)
            {
                case TimeLocationMismatchFieldEnum.ClockOutLocationMismatchReason:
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

            // Uses the passive check, so fields the user has not touched keep the button disabled
            // without being validated.
            IsContinueButtonEnabled = AreAllFieldsValid();
        }

        private async Task ClockOutAndNavigateToSuccessPageAsync()
        {
            // A repeat tap while a submit is running returns at once.
            if (_isBusy)
            {
                return;
            }

            try
            {
                // Set inside the try so the finally block clears it on every path, including the
                // early return on invalid input.
                _isBusy = true;

                // Returns before any loading page is shown; the finally block still calls hide.
                if (!AreAllFieldsValid(true))
                {
                    return;
                }

                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingLocationMismatch"));

                // The mismatch data is sent before the clock-out, so if this call throws, no
                // clock-out is attempted.
                await _shiftManagementController.SubmitClockOutLocationMismatchDataAsync(_shiftDetails, MismatchReason.Value, OnSiteManager.Value, HoursWorked.Value, MismatchPhotoProof.Value);

                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingCheckOut"));

                // The success page receives the details returned here, not the ones passed to the
                // constructor.
                _shiftDetails = await _shiftManagementController.ClockOutAsync(_shiftDetails, _cashTips, _clockOutDateTime, _clockOutLocation);

                await Navigation.PushAsync(new ClockOutSuccessPage(Navigation, _shiftDetails));
            }
            catch (OverlappingShiftConflictException)
            {
                // Uses the pre-clock-out shift details, because ClockOutAsync threw before the
                // assignment.
                var properties = new Dictionary<string, string>
                {
                    { "Candidate ID", SecureStorageController.GetCandidateId() },
                    { "Job ID", _shiftDetails.JobOrderId.ToString() },
                };
                Logger.TrackEvent("Overlapping check in/out times", properties);

                // Hides the loading page before the alert appears; the finally block calls hide
                // again.
                await LoadingPageService.HideLoadingPageAsync();

                await DialogService.DisplayAlert("Oops!", "Looks like you are attempting to submit hours during a time that you already told us you worked on a different shift. Please select a time that does not overlap with previously reported times", "Ok");
            }
            catch (Exception exception)
            {
                // Any other failure goes to the inherited handler.
                await HandleFailedNavigationAsync(exception);
            }
            finally
            {
                await LoadingPageService.HideLoadingPageAsync();

                _isBusy = false;
            }
        }
    }
}
