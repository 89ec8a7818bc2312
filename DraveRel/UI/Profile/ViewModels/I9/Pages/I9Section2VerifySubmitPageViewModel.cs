/*
 * Drives the last Section 2 page of the I-9 flow, where the authorized representative reviews the
 * form and submits it. Focus and unfocus commands track the active field and re-check it, which
 * keeps IsPageValid current. On submit, NavigateToNextPageAsync first checks that the required
 * fields are filled, then checks the representative's name against the candidate's name. It then
 * makes sure a candidate ID is set and runs the full Section 2 validation. After that it uploads
 * the List A front and back images, sends the Section 2 request, gathers any errors, and only then
 * records the submitted step and pushes the hand-back page. The two image flags persist across
 * taps, so a retry after a failed submission skips any image that already uploaded.
 */
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Controller.Interfaces;
using DraveRel.Converter;
using DraveRel.Converter.I9;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Models.Request;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.Views.I9;
using DraveRel.UI.Support;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class I9Section2VerifySubmitPageViewModel : I9BasePageViewModel, II9Section2VerifySubmitPageViewModel
    {
        #region Fields

        // Services
        private readonly Helpers.ISettingsHelper _settingsHelper;

        // Section 2 Form fields
        private I9Section2FullFieldsEnum _currentlyFocusedField;
        private string _firstName;
        private bool _isPageValid;
        private string _lastName;
        private string _middleInitial;
        private II9Section2ViewModel _section2;

        // Other
        private bool _isExpandBusy;
        /// <summary>
        /// Set once the front image upload returns no errors. Because the flag outlives a failed
        /// attempt, retrying the submission does not upload that image again.
        /// </summary>
        private bool _submittedFrontImage = false;
        private bool _submittedBackImage = false;

        #endregion

        #region Public Properties

        // Section 2 Form fields
        public II9Section2ViewModel Section2
        {
            get => _section2;
            set => SetProperty(ref _section2, value);
        }

        /// <summary>
        /// Each read of this property builds a new Command that wraps the whole submit sequence.
        /// </summary>
        public ICommand NextPageCommand => new Command(async () => await NavigateToNextPageAsync());

        public bool IsPageValid
        {
            get => _isPageValid;
            set => SetProperty(ref _isPageValid, value);
        }

        public ICommand FieldFocusedCommand => new Command<I9Section2FullFieldsEnum>(UpdateCurrentlyFocusedField);

        public ICommand FieldUnFocusedCommand => new Command<I9Section2FullFieldsEnum>(ValidateField);

        public I9Section2FullFieldsEnum CurrentlyFocusedField
        {
            get => _currentlyFocusedField;
            set => SetProperty(ref _currentlyFocusedField, value);
        }

        public ICommand ShowExpandedFormCommand => new Command(async () => await ShowExpandedFormAsync());

        // Candidate info
        public string FirstName
        {
            get => _firstName;
            set => SetProperty(ref _firstName, value);
        }

        public string LastName
        {
            get => _lastName;
            set => SetProperty(ref _lastName, value);
        }

        public string MiddleInitial
        {
            get => _middleInitial;
            set => SetProperty(ref _middleInitial, value);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Section2 and settingsHelper are required and throw when null. The candidate name parts
        /// may be null and are only passed on to the popup, the validator and the next page.
        /// </summary>
        public I9Section2VerifySubmitPageViewModel(II9Section2ViewModel section2, string firstName, string lastName, string middleInitial, INavigation navigation, ILoadingPageService loadingPageService, IFlyoutPageService flyoutPageService, ISupportController supportController, ISettingsHelper settingsHelper, II9Controller i9Controller) : base(navigation, loadingPageService, flyoutPageService, supportController, i9Controller)
        {
            _settingsHelper = settingsHelper ?? throw new ArgumentNullException(nameof(settingsHelper));
            Section2 = section2 ?? throw new ArgumentNullException(nameof(section2));
            FirstName = firstName;
            LastName = lastName;
            MiddleInitial = middleInitial;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The busy flag drops repeat taps while the popup push is still pending. A second tap
        /// during the await returns at once instead of stacking a second popup.
        /// </summary>
        private async Task ShowExpandedFormAsync()
        {
            if (_isExpandBusy)
                return;

            _isExpandBusy = true;

            await Navigation.PushPopupAsync(new I9Section2PopupPage(Section2, FirstName, LastName, MiddleInitial));

            _isExpandBusy = false;
        }

        private void UpdateCurrentlyFocusedField(I9Section2FullFieldsEnum field)
            => CurrentlyFocusedField = field;

        /// <summary>
        /// Re-checks only the field that just lost focus, so errors appear field by field. After
        /// the switch it always recomputes IsPageValid from the whole rep section, whichever field
        /// was passed.
        /// </summary>
        private void ValidateField(I9Section2FullFieldsEnum field)
        {
            switch (field)
            {
                case I9Section2FullFieldsEnum.FirstDayDate:
                    Section2.EmployeeFirstDay.Validate();
                    break;

                case I9Section2FullFieldsEnum.AuthorizedRepTitle:
                    Section2.TitleOfEmployerOrAuthRep.Validate();
                    break;

                case I9Section2FullFieldsEnum.AuthorizedRepLastName:
                    Section2.AuthRepLastName.Validate();
                    break;

                case I9Section2FullFieldsEnum.AuthorizedRepFirstName:
                    Section2.AuthRepFirstName.Validate();
                    break;

                case I9Section2FullFieldsEnum.EmployerName:
                    Section2.EmployerName.Validate();
                    break;

                case I9Section2FullFieldsEnum.EmployerAddress:
                    Section2.EmployerAddress.Validate();
                    break;

                case I9Section2FullFieldsEnum.EmployerCity:
                    Section2.EmployerCity.Validate();
                    break;

                case I9Section2FullFieldsEnum.EmployerState:
                    Section2.EmployerState.Validate();
                    break;

                case I9Section2FullFieldsEnum.EmployerZip:
                    Section2.EmployerZipCode.Validate();
                    break;

                case I9Section2FullFieldsEnum.SecurityQuestion:
                    Section2.AuthRepSelectedSecurityQuestion.Validate();
                    break;

                case I9Section2FullFieldsEnum.SecurityAnswer:
                    Section2.AuthRepSecurityQuestionAnswer.Validate();
                    break;

                case I9Section2FullFieldsEnum.AuthorizedRepSignatureA:
                    break;

                case I9Section2FullFieldsEnum.TodayDateA:
                    break;
            }

            // The false argument is passed as is to IsAuthRepSectionValid. The result drives the
            // page's valid state after every unfocus.
            IsPageValid = Section2.IsAuthRepSectionValid(false);
        }

        private async Task NavigateToNextPageAsync()
        {
            // A failed fill check returns before any loading page or network call. Error display
            // is left to the individual fields.
            if (!IsPageFilledOut()) return;

            #region Validate Auth Rep Name

            // When the validator rejects the representative's name against the candidate's name,
            // both rep name fields are cleared, given the same error text and marked invalid. An
            // alert is shown and submission stops before the loading page appears.
            if (!AuthorizedRepValidator.IsAuthorizedRepNameValid(FirstName, LastName, Section2.AuthRepFirstName.Value,
                Section2.AuthRepLastName.Value))
            {
                Section2.AuthRepFirstName.Value = null;
                Section2.AuthRepLastName.Value = null;

                Section2.AuthRepFirstName.ErrorMessage = ResourceManager.GetString("I9S2AuthRepError");
                Section2.AuthRepLastName.ErrorMessage = ResourceManager.GetString("I9S2AuthRepError");

                Section2.AuthRepFirstName.IsValid = false;
                Section2.AuthRepLastName.IsValid = false;
                await AlertHelper.DisplayAlert("Error", ResourceManager.GetString("I9S2AuthRepError"), "OK");
                return;
            }

            #endregion

            // From here on the Support loading page is up. Every exit below either hides it or
            // hands off to an error handler.
            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SavingText"), MasterDetailPageNavigationEnum.Support);

            // Get Candidate ID from settings if its not already set
            if (Section2.CandidateId < 0)
            {
                // A negative CandidateId means none is set yet. The ID is read from the stored
                // "candidateId" setting, and a blank value aborts through the navigation failure
                // handler.
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"), MasterDetailPageNavigationEnum.Support);
                var candidateIdString = _settingsHelper.GetSettings("candidateId");
                if (string.IsNullOrWhiteSpace(candidateIdString))
                {
                    await HandleFailedNavigationAsync(new InvalidOperationException("Candidate ID is required but it has come back empty"));
                    return;
                }

                Section2.CandidateId = Convert.ToInt32(candidateIdString);
            }

            // Full-form validation runs only after the candidate ID is set. Any messages are
            // joined one per line, so ["A", "B"] becomes "A\nB\n". That text is logged with the
            // submission details and shown in an alert after the loading page is hidden.
            var validationErrors = Section2.Validate();

            if (validationErrors.Any())
            {
                var errorMessage = string.Empty;

                foreach (var error in validationErrors)
                {
                    errorMessage += error + "\n";
                }

                // Log Error
                var logDetails = I9LogHelper.GetSection2SubmissionDetails(Section2);
                Crashes.TrackError(new AggregateException(errorMessage), logDetails);

                await LoadingPageService.HideLoadingPageAsync(MasterDetailPageNavigationEnum.Support);
                await AlertHelper.DisplayAlert(ResourceManager.GetString("GenericI9SubmissionError"), errorMessage, ResourceManager.GetString("Ok"));

                return;
            }

            // Collects errors from both image uploads and the Section 2 request, so one check
            // after the try block covers all three calls.
            var errors = new List<string>();

            try
            {
                var converter = new I9Section2VmToI9VerificationSection2RequestConverter();
                var section2RequestObj = converter.Convert(Section2);

                // A request is built from the stored image value. The upload runs only when the
                // builder returns a request and this image has not already been sent successfully.
                var docResult = DocumentRequestHelper.CreateImageRequest(Section2.ListADoc1.FrontImage.Value, DocumentType.I9CandidateDocument.ToString());
                if (!_submittedFrontImage && docResult != null)
                {
                    var documentErrors =
                        await I9Controller.SubmitI9VerificationDocumentAsync(docResult);

                    if (!documentErrors.Any())
                        _submittedFrontImage = true;

                    errors.AddRange(documentErrors);
                }

                var backResult = DocumentRequestHelper.CreateImageRequest(Section2.ListADoc1.BackImage.Value, DocumentType.I9CandidateDocument.ToString());
                if (!_submittedBackImage && backResult != null)
                {
                    var documentErrors =
                        await I9Controller.SubmitI9VerificationDocumentAsync(backResult);

                    if (!documentErrors.Any())
                        _submittedBackImage = true;

                    errors.AddRange(documentErrors);
                }

                // The Section 2 response errors are added to any errors from the image uploads
                // above, and all of them are checked below.
                errors.AddRange(await I9Controller.SubmitI9Section2Async(section2RequestObj));
            }
            catch (Exception e)
            {
                var logDetails = I9LogHelper.GetSection2SubmissionDetails(Section2);

                // If this exception happens to get thrown again, ignore it.
                if (e.Message.Contains("Section 2 of the Form I-9 is already completed"))
                {
                    errors = new List<string>();
                }
                else
                {
                    // Log Error
                    Crashes.TrackError(e, logDetails);

                    var message = string.Format(ResourceManager.GetString("I9SubmissionErrorWithMessage"), e.Message);
                    await HandleSubmissionErrorAsync(e, message);

                    return;
                }
            }

            // Any collected error blocks completion. The messages are joined with newlines into
            // one exception, and its text is formatted into the user-facing message along with log
            // details.
            if (errors.Any())
            {
                var message = errors.Aggregate(string.Empty, (current, error) => current + error + "\n");
                var ex = new Exception(message);

                // Log Error
                var messageToShow = string.Format(ResourceManager.GetString("I9SubmissionErrorWithMessage"), ex.Message);
                var logDetails = I9LogHelper.GetSection2SubmissionDetails(Section2);
                await HandleSubmissionErrorAsync(ex, messageToShow, logDetails);

                return;
            }

            // The current step is recorded as submitted before navigating, so it is saved even if
            // the push below fails.
            await I9Controller.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.I9Submitted);

            var navAction = await Navigation.PushAsync(new I9HandingPhoneBackPage(FirstName));

            if (!navAction.Success)
            {
                await HandleFailedNavigationAsync(navAction.Exception);
            }


            // The loading page is hidden whether the push succeeded or went through the failure
            // handler.
            await LoadingPageService.HideLoadingPageAsync(MasterDetailPageNavigationEnum.Support);
        }

        /// <summary>
        /// Uses the non-short-circuit &amp; so that every field's Validate runs and shows its error
        /// state, even after an earlier field has failed. The employee first day field is not part
        /// of this check.
        /// </summary>
        private bool IsPageFilledOut()
        {
            return Section2.TitleOfEmployerOrAuthRep.Validate() &
                   Section2.AuthRepLastName.Validate() &
                   Section2.AuthRepFirstName.Validate() &
                   Section2.EmployerName.Validate() &
                   Section2.EmployerAddress.Validate() &
                   Section2.EmployerCity.Validate() &
                   Section2.EmployerState.Validate() &
                   Section2.EmployerZipCode.Validate() &
                   Section2.AuthRepSelectedSecurityQuestion.Validate() &
                   Section2.AuthRepSecurityQuestionAnswer.Validate();
        }

        #endregion
    }
}
