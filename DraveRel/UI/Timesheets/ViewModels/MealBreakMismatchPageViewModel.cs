/*
 * Collects the survey for a meal break that ended earlier than planned, then records the break.
 * The reason and manager fields are required and carry non-empty rules. ValidateField re-runs one
 * of them and refreshes the continue button, and the optional photo is fetched through the media
 * controller. FinishMismatchAsync validates both fields, then submits the survey before the break
 * end, using the end time received by the constructor.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Controllers;
using DraveRel.Enums;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// Survey for a meal break shorter than planned: a reason and the on-site manager are required,
    /// a photo is optional; the survey and then the break's end are submitted.
    /// </summary>
    public class MealBreakMismatchPageViewModel : ShiftOverviewFlowBaseViewModel
    {
        private readonly IMediaController _mediaController;
        private readonly IShiftManagementController _shiftManagementController;
        private readonly MyShiftDetails _shiftDetails;
        private readonly ShiftOverviewTileDetailsModel _mealBreakDetails;
        /// <summary>
        /// The end time chosen on the meal break end page, submitted unchanged as the break end.
        /// </summary>
        private readonly DateTime _breakEndDateTime;
        private bool _isContinueButtonEnabled;
        /// <summary>
        /// Drives the photo picker's state: Uploading while fetching, then the fetch result or
        /// Error.
        /// </summary>
        private UploadStateEnum _mismatchImageProofUploadState;

        public IValidatableObject<string> MismatchReason { get; } = new ValidatableObject<string>();
        public IValidatableObject<string> OnSiteManager { get; } = new ValidatableObject<string>();
        /// <summary>
        /// Never validated, so a missing photo cannot block continuing; its value is sent as it is,
        /// possibly null.
        /// </summary>
        public IValidatableObject<MediaFile> MismatchPhotoProof { get; } = new ValidatableObject<MediaFile>();

        public bool IsContinueButtonEnabled { get => _isContinueButtonEnabled; set => SetProperty(ref _isContinueButtonEnabled, value); }
        public UploadStateEnum MismatchImageProofUploadState { get => _mismatchImageProofUploadState; set => SetProperty(ref _mismatchImageProofUploadState, value); }

        public ICommand FinishMismatchCommand => new Command(async () => await SubmitOnceAsync(FinishMismatchAsync));
        public ICommand GetMismatchPhotoProofImageCommand => new Command(async () => await GetMismatchPhotoProofAsync());
        public ICommand ValidateFieldCommand => new Command<MealBreakMismatchFieldEnum>(ValidateField);

        public MealBreakMismatchPageViewModel(INavigation navigation, ICustomResourceManager resourceManager,
            ILoadingPageService loadingPageService, IDialogService dialogService, ILoggingService loggingService,
            ISecureStorageController secureStorageController, IMediaController mediaController, MyShiftDetails shiftDetails,
            IShiftManagementController shiftManagementController, ShiftOverviewTileDetailsModel mealBreakDetails, DateTime breakEndDateTime)
            : base(navigation, resourceManager, loadingPageService, dialogService, loggingService, secureStorageController)
        {
            _mediaController = mediaController ?? throw new ArgumentNullException(nameof(mediaController));
            _shiftDetails = shiftDetails ?? throw new ArgumentNullException(nameof(shiftDetails));
            _shiftManagementController = shiftManagementController ?? throw new ArgumentNullException(nameof(shiftManagementController));
            _mealBreakDetails = mealBreakDetails ?? throw new ArgumentNullException(nameof(mealBreakDetails));
            _breakEndDateTime = breakEndDateTime;

            MismatchReason.IsRequired = true;
            MismatchReason.Validations = new ValidationRulesCollection<string>(new NotEmptyValidationRule("Please enter a reason for the break time adjustment"));
            OnSiteManager.IsRequired = true;
            OnSiteManager.Validations = new ValidationRulesCollection<string>(new NotEmptyValidationRule("Please enter the on site manager's name"));
        }

        /// <summary>
        /// With runValidation, the non-short-circuit &amp; runs both validators so both fields show
        /// their errors; without it, the stored state is read and a field still needing validation
        /// counts as invalid.
        /// </summary>
        private bool AreAllFieldsValid(bool runValidation = false) => runValidation
            ? MismatchReason.Validate() & OnSiteManager.Validate()
            : MismatchReason.IsValid && !MismatchReason.NeedsValidation && OnSiteManager.IsValid && !OnSiteManager.NeedsValidation;

        private async Task FinishMismatchAsync()
        {
            // Runs every validator, so errors appear even on fields the user never touched.
            if (!AreAllFieldsValid(true))
            {
                IsContinueButtonEnabled = false;
                return;
            }

            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingMealBreak"));
            // The survey is submitted first and the break end second; an exception from the survey
            // call stops the method before the end is recorded.
            await _shiftManagementController.SubmitMealBreakMismatchDataAsync(_shiftDetails, MismatchReason.Value, OnSiteManager.Value, MismatchPhotoProof.Value);
            // When no actual start was recorded, the end time stands in as the start, as on the
            // end time page.
            await _shiftManagementController.SubmitCaliforniaUnpaidMealBreakEndInfoAsync(_shiftDetails, _mealBreakDetails.OriginalDetails,
                _mealBreakDetails.ActualActionStartTime ?? _breakEndDateTime, _breakEndDateTime);
            await Navigation.PushAsync(new MealBreakEndSubmitSuccessPage());
        }

        private async Task GetMismatchPhotoProofAsync()
        {
            MismatchImageProofUploadState = UploadStateEnum.Uploading;
            var (retrievalResult, mediaFile) = await _mediaController.RetrieveImageAsync();
            // Example: Success stays Success, a failure with no file becomes Error, and a
            // non-success result that still carries a file keeps that result.
            MismatchImageProofUploadState = retrievalResult != UploadStateEnum.Success && mediaFile == null ? UploadStateEnum.Error : retrievalResult;
            // Only a successful fetch replaces the photo, so a failed retry keeps the earlier one.
            if (retrievalResult == UploadStateEnum.Success)
            {
                MismatchPhotoProof.Value = mediaFile;
            }
        }

        private void ValidateField(MealBreakMismatchFieldEnum field)
        {
            switch (field)
            {
                case MealBreakMismatchFieldEnum.MismatchReason:
                    MismatchReason.Validate();
                    break;
                case MealBreakMismatchFieldEnum.OnSiteManager:
                    OnSiteManager.Validate();
                    break;
            }

            // Judged from the stored state, so a field whose NeedsValidation is still set keeps
            // the button off.
            IsContinueButtonEnabled = AreAllFieldsValid();
        }
    }
}
