/*
 * Lets the user pick either one List A document or a List B plus List C pair for I-9 Section 2.
 * Each choice is stored on the shared Section2 view model, and a set of bound flags shows or hides
 * option lists, content blocks and the Next button. On Next, the selection is checked and the
 * matching document data is fetched from the I9 controller. That data fills in issuing
 * authorities, expiration rules and number placeholders before the entry page or the upload page
 * is pushed. For US citizens and noncitizen nationals, tapping a List A option skips Next and goes
 * straight to the upload flow.
 */
using System;
using System.Windows.Input;
using DraveRel.Controller.Interfaces;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.Helpers;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.Views.I9;
using DraveRel.UI.Support;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class I9Section2DocumentSelectionPageViewModel : I9BasePageViewModel, II9Section2DocumentSelectionPageViewModel, ISupportFlyoutViewModel
    {
        #region Private Instance Variables

        /// <summary>
        /// Supplies the "candidateId" setting, which is read just before the upload page is pushed.
        /// </summary>
        private readonly ISettingsHelper _settingsHelper;

        /// <summary>
        /// Tracks the selection stage. The selection methods move it from the List A or List B step
        /// towards SelectionComplete.
        /// </summary>
        private I9Section2DocSelectionStepEnum _currentStep;
        private bool _isListAOptionsShowing;
        private bool _isListBandCContentShowing;
        private bool _isListBContentEnabled;
        private bool _isListBContentShowing;
        private bool _isListBOptionsShowing;
        private bool _isListCContentEnabled;
        private bool _isListCContentShowing;
        private bool _isListCOptionsShowing;
        private bool _isNextButtonEnabled;
        /// <summary>
        /// Starts as true, so Next is visible before any option list is opened. Each Show*Options
        /// method hides it and each Select*Doc method shows it again.
        /// </summary>
        private bool _isNextButtonVisible = true;
        private II9Section2ViewModel _section2;

        #endregion

        #region Public Properties

        public bool IsListCOptionsShowing
        {
            get => _isListCOptionsShowing;
            set => SetProperty(ref _isListCOptionsShowing, value);
        }

        public bool IsListCContentShowing
        {
            get => _isListCContentShowing;
            set => SetProperty(ref _isListCContentShowing, value);
        }

        public bool IsListBContentShowing
        {
            get => _isListBContentShowing;
            set => SetProperty(ref _isListBContentShowing, value);
        }

        public bool IsListCContentEnabled
        {
            get => _isListCContentEnabled;
            set => SetProperty(ref _isListCContentEnabled, value);
        }

        public bool IsListBContentEnabled
        {
            get => _isListBContentEnabled;
            set => SetProperty(ref _isListBContentEnabled, value);
        }

        /// <summary>
        /// Like every command property here, each read builds a new Command instance. This one
        /// routes the tapped List A type through the citizenship check in SelectListADocAsync.
        /// </summary>
        public ICommand ListADocSelectedCommand =>
            new Command<ListADocTypeEnum>(async docType => await SelectListADocAsync(docType));

        public ICommand ListBDocSelectedCommand =>
            new Command<ListBDocTypeEnum>(SelectListBDoc);

        public ICommand ListCDocSelectedCommand =>
            new Command<ListCDocTypeEnum>(SelectListCDoc);

        public ICommand NextPageCommand =>
            new Command(async () => await NavigateToNextPageAsync());

        public bool IsNextButtonEnabled
        {
            get => _isNextButtonEnabled;
            set => SetProperty(ref _isNextButtonEnabled, value);
        }

        public bool IsNextButtonVisible
        {
            get => _isNextButtonVisible;
            set => SetProperty(ref _isNextButtonVisible, value);
        }

        public ICommand SelectListADocCommand => new Command(DisplayListADocOptions);
        public ICommand SelectListBAndCDocCommand => new Command(SelectListBandCDoc);
        public ICommand OpenDocumentSamplesCommand => new Command(async () => await OpenDocumentSamplesInBrowserAsync());

        public I9Section2DocSelectionStepEnum CurrentStep
        {
            get => _currentStep;
            set => SetProperty(ref _currentStep, value);
        }

        public II9Section2ViewModel Section2
        {
            get => _section2;
            set => SetProperty(ref _section2, value);
        }

        /// <summary>
        /// Unlike ListADocSelectedCommand, this skips the citizenship check and calls the upload
        /// flow directly, which still rejects unsupported document types.
        /// </summary>
        public ICommand NavigateToDocumentUploadPageCommand =>
            new Command<ListADocTypeEnum>(async docType => await NavigateToDocUploadPageAsync(docType));

        public ICommand ShowListCOptionsCommand => new Command(ShowListCOptions);

        public bool IsListAOptionsShowing
        {
            get => _isListAOptionsShowing;
            set => SetProperty(ref _isListAOptionsShowing, value);
        }

        public bool IsListBOptionsShowing
        {
            get => _isListBOptionsShowing;
            set => SetProperty(ref _isListBOptionsShowing, value);
        }

        public ICommand ShowListAOptionsCommand => new Command(ShowListAOptions);
        public ICommand ShowListBOptionsCommand => new Command(ShowListBOptions);

        public bool IsListBandCContentShowing
        {
            get => _isListBandCContentShowing;
            set => SetProperty(ref _isListBandCContentShowing, value);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Throws ArgumentNullException only for settingsHelper and section2ViewModel. The other
        /// dependencies are handed to the base class unchecked here.
        /// </summary>
        public I9Section2DocumentSelectionPageViewModel(
            INavigation navigation, 
            ILoadingPageService loadingPageService,
            IFlyoutPageService flyoutPageService,
            ISupportController supportController,
            II9Section2ViewModel section2ViewModel, 
            ISettingsHelper settingsHelper,
            II9Controller i9Controller)
            : base(navigation, loadingPageService, flyoutPageService, supportController, i9Controller)
        {
            _settingsHelper = settingsHelper ?? throw new ArgumentNullException(nameof(settingsHelper));
            Section2 = section2ViewModel ?? throw new ArgumentNullException(nameof(section2ViewModel));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Citizens and noncitizen nationals go straight to the upload flow. Everyone else only
        /// records the type, closes the List A options and enables Next, so data loading waits for
        /// NavigateToNextPageAsync.
        /// </summary>
        private async System.Threading.Tasks.Task SelectListADocAsync(ListADocTypeEnum docType)
        {
            if (Section2.AttestedCitizenship == CitizenshipEnum.UsCitizen ||
                Section2.AttestedCitizenship == CitizenshipEnum.NonCitizenNational)
            {
                await NavigateToDocUploadPageAsync(docType);
            }
            else
            {
                IsListAOptionsShowing = false;
                Section2.ListADocType = docType;
                IsNextButtonVisible = true;
                IsNextButtonEnabled = true;
            }
        }

        /// <summary>
        /// Moves on to the List C step. Next is enabled only once both types are known. For
        /// example, choosing a List B document while List C is still Unknown leaves Next disabled.
        /// </summary>
        private void SelectListBDoc(ListBDocTypeEnum docType)
        {
            Section2.ListBDocType = docType;
            IsListBOptionsShowing = false;
            IsListCContentEnabled = true;
            CurrentStep = I9Section2DocSelectionStepEnum.ListCDocSelection;
            IsListCContentEnabled = true;
            IsListCContentShowing = true;
            IsNextButtonVisible = true;
            IsNextButtonEnabled = Section2.ListBDocType != ListBDocTypeEnum.Unknown && Section2.ListCDocType != ListCDocTypeEnum.Unknown;
        }

        /// <summary>
        /// Marks the selection complete and closes the List C options. Next uses the same
        /// both-known test as SelectListBDoc, so it stays disabled if List B is still Unknown.
        /// </summary>
        private void SelectListCDoc(ListCDocTypeEnum docType)
        {
            Section2.ListCDocType = docType;
            CurrentStep = I9Section2DocSelectionStepEnum.SelectionComplete;
            IsListBContentShowing = true;
            IsListCOptionsShowing = false;
            IsNextButtonVisible = true;
            IsNextButtonEnabled = Section2.ListBDocType != ListBDocTypeEnum.Unknown && Section2.ListCDocType != ListCDocTypeEnum.Unknown;
        }

        /// <summary>
        /// Hides Next while the List A options are open. SelectListADocAsync makes it visible again
        /// after a choice in the non-citizen path.
        /// </summary>
        private void ShowListAOptions()
        {
            IsNextButtonVisible = false;
            IsListAOptionsShowing = true;
        }

        /// <summary>
        /// Collapses the List C content while the List B options are open.
        /// </summary>
        private void ShowListBOptions()
        {
            IsNextButtonVisible = false;
            IsListBOptionsShowing = true;
            IsListCContentShowing = false;
        }

        /// <summary>
        /// Collapses the List B content while the List C options are open.
        /// </summary>
        private void ShowListCOptions()
        {
            IsNextButtonVisible = false;
            IsListBContentShowing = false;
            IsListCOptionsShowing = true;
        }

        /// <summary>
        /// Only passports, passport cards, I-551 cards and I-766 cards are accepted. Any other type
        /// shows an error alert and returns before a loading page is shown or Section2 is changed.
        /// </summary>
        private async System.Threading.Tasks.Task NavigateToDocUploadPageAsync(ListADocTypeEnum docType)
        {
            if (docType != ListADocTypeEnum.UsPassport &&
                docType != ListADocTypeEnum.UsPassportCard &&
                docType != ListADocTypeEnum.PermResCardI551 &&
                docType != ListADocTypeEnum.EadI766)
            {
                await AlertHelper.DisplayAlert(ResourceManager.GetString("res_cand_error_oops"),
                    ResourceManager.GetString("GenericI9SubmissionError"),
                    ResourceManager.GetString("Ok"));
                return;
            }

            Section2.ListADocType = docType;
            
            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));

            try
            {
                // A null WorkUntilDate is passed on as null rather than as an empty string.
                var listADocData = await I9Controller.GetI9ListADocDataAsync(Section2.ListADocType, Section2.WorkUntilDate?.ToString());
                SetListAIssuingAuthorities(listADocData);
                SetListARequiredExpirationDate(listADocData);
                SetListADocNumberPlaceholders(listADocData);
            }
            catch (Exception ex)
            {
                // After a failed fetch the method stops without reading the candidate ID or
                // pushing the upload page.
                await HandleFailedNavigationAsync(ex);
                return;
            }

            // The setting is read only after the data fetch succeeds. Because the conversion is
            // outside the try block, a non-numeric or out-of-range value throws from
            // Convert.ToInt32 and is not caught here.
            var candidateId = _settingsHelper.GetSettings("candidateId");
            if (string.IsNullOrWhiteSpace(candidateId))
            {
                await HandleFailedNavigationAsync(
                    new InvalidOperationException("Candidate ID is required but it has come back empty"));
                return;
            }

            Section2.CandidateId = Convert.ToInt32(candidateId);

            // The page receives the same Section2 instance, so the values set above are carried
            // across.
            var navResult = await Navigation.PushAsync(new I9Section2DocumentUploadPage(Section2));
            if (!navResult.Success)
            {
                await HandleFailedNavigationAsync(navResult.Exception);
            }

            // Runs after a successful push and also after a failed one. It does not run on the
            // early returns above.
            await LoadingPageService.HideLoadingPageAsync();
        }

        /// <summary>
        /// Switches to List A mode and resets both List B and List C to Unknown. This stops a
        /// leftover B/C pair from satisfying AreSelectionsValid. The step chosen depends on the
        /// attested citizenship.
        /// </summary>
        public void DisplayListADocOptions()
        {
            IsNextButtonVisible = false;
            Section2.ProvidedDocsType = Section2ProvidingDocTypeEnum.ListA;
            IsListBandCContentShowing = false;
            IsListBOptionsShowing = false;
            IsListCOptionsShowing = false;
            IsListBContentShowing = false;
            IsListCContentShowing = false;
            Section2.ListBDocType = ListBDocTypeEnum.Unknown;
            Section2.ListCDocType = ListCDocTypeEnum.Unknown;

            if (Section2.AttestedCitizenship == CitizenshipEnum.UsCitizen ||
                Section2.AttestedCitizenship == CitizenshipEnum.NonCitizenNational)
            {
                CurrentStep = I9Section2DocSelectionStepEnum.ListADocSelection;
            }
            else
            {
                CurrentStep = I9Section2DocSelectionStepEnum.ListADocPerResAlienDocSelection;
            }
        }

        /// <summary>
        /// Clears the List A type so that AreSelectionsValid falls through to the B/C check. List C
        /// stays disabled until SelectListBDoc enables it.
        /// </summary>
        private void SelectListBandCDoc()
        {
            Section2.ProvidedDocsType = Section2ProvidingDocTypeEnum.ListBandC;
            CurrentStep = I9Section2DocSelectionStepEnum.ListBDocSelection;
            Section2.ListADocType = ListADocTypeEnum.Unknown;
            IsListBandCContentShowing = true;
            IsListBContentShowing = true;
            IsListCContentShowing = true;
            IsListBContentEnabled = true;
            IsListCContentEnabled = false;
        }

        private async System.Threading.Tasks.Task OpenDocumentSamplesInBrowserAsync()
        {
            await Browser.OpenAsync("https://www.uscis.gov/i-9-central/form-i-9-acceptable-documents");
        }

        /// <summary>
        /// Loads document data for the chosen mode, then pushes either the upload page or the entry
        /// page. AreSelectionsValid may reset unused selections before anything is loaded.
        /// </summary>
        private async System.Threading.Tasks.Task NavigateToNextPageAsync()
        {
            if (!AreSelectionsValid()) return;

            try
            {
                if (Section2.ProvidedDocsType == Section2ProvidingDocTypeEnum.ListA)
                {
                    await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));
                    var listADocData = await I9Controller.GetI9ListADocDataAsync(Section2.ListADocType, Section2.WorkUntilDate?.ToString());
                    SetListAIssuingAuthorities(listADocData);
                    SetListARequiredExpirationDate(listADocData);
                    SetListADocNumberPlaceholders(listADocData);
                }
                else
                {
                    // Both fetches finish before any result is applied. If the List C fetch fails,
                    // the List B data is discarded as well.
                    await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingListBIssuingAuths"));
                    var listBDocData = await I9Controller.GetI9ListBDocDataAsync(Section2.ListBDocType);
                    await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingListCIssuingAuths"));
                    var listCDocData = await I9Controller.GetI9ListCDocDataAsync(Section2.ListCDocType);
                    SetListBIssuingAuthorities(listBDocData);
                    Section2.ListBDoc.SetExpirationDateValidations(listBDocData, Section2.ListBDocType);
                    Section2.ListBDoc.DocNumberPlaceholder = ResourceManager.GetString("EnterDocNumber");
                    SetListCIssuingAuthorities(listCDocData);
                    Section2.ListCDoc.SetExpirationDateValidations(listCDocData, Section2.ListCDocType);
                    Section2.ListCDoc.DocNumberPlaceholder = ResourceManager.GetString("EnterDocNumber");
                }
            }
            catch (Exception ex)
            {
                // Replaces the original exception with a wrapped one whose message adds the List A
                // type and work-until date. This happens even on the B/C path, where the List A
                // type has been reset to Unknown.
                ex = new global::Core.Exceptions.OperationFailedException(
                    $"{ex.Message}\nDoc Type: {Section2.ListADocType}\nWork Until: {Section2.WorkUntilDate?.ToString()}");
                await HandleFailedNavigationAsync(ex);
                return;
            }

            // AreSelectionsValid resets List A to Unknown on the B/C path, so the I-766 test can
            // only match in List A mode. These two types reach the upload flow, which fetches the
            // List A data a second time and shows its own loading page.
            if ((Section2.ProvidedDocsType == Section2ProvidingDocTypeEnum.ListA &&
                 Section2.ListADocType == ListADocTypeEnum.PermResCardI551) ||
                Section2.ListADocType == ListADocTypeEnum.EadI766)
            {
                await NavigateToDocUploadPageAsync(Section2.ListADocType);
                // Returns without hiding here. Hiding is left to NavigateToDocUploadPageAsync on
                // its push path.
                return;
            }
            else
            {
                // Passports, passport cards and every B/C pair go to the manual entry page.
                var navResult = await Navigation.PushAsync(new I9Section2DocumentEntryPage(Section2));
                if (!navResult.Success)
                {
                    await HandleFailedNavigationAsync(navResult.Exception);
                }
            }

            await LoadingPageService.HideLoadingPageAsync();
        }

        /// <summary>
        /// Uses the server placeholder when it is non-blank and the generic "EnterDocNumber" text
        /// otherwise. The third List A document always gets the generic text.
        /// </summary>
        private void SetListADocNumberPlaceholders(Models.I9ListADocDataModel listADocData)
        {
            Section2.ListADoc1.DocNumberPlaceholder = !string.IsNullOrWhiteSpace(listADocData.ListADocumentNumberPlaceholder)
                ? listADocData.ListADocumentNumberPlaceholder
                : ResourceManager.GetString("EnterDocNumber");
            Section2.ListADoc2.DocNumberPlaceholder = !string.IsNullOrWhiteSpace(listADocData.ListADocumentNumberPlaceholder2)
                ? listADocData.ListADocumentNumberPlaceholder2
                : ResourceManager.GetString("EnterDocNumber");
            Section2.ListADoc3.DocNumberPlaceholder = ResourceManager.GetString("EnterDocNumber");
        }

        /// <summary>
        /// Document 1's flag comes from ListANoExpirationDate and document 2's from whether
        /// ListAExpirationDate2 is non-blank. Document 3 always gets false.
        /// </summary>
        private void SetListARequiredExpirationDate(Models.I9ListADocDataModel listADocData)
        {
            bool hasListA1OptionalExpirationDate = listADocData.ListANoExpirationDate;
            bool hasListA2OptionalExpirationDate = !string.IsNullOrWhiteSpace(listADocData.ListAExpirationDate2);
            Section2.ListADoc1.SetExpirationDateValidations(hasListA1OptionalExpirationDate);
            Section2.ListADoc2.SetExpirationDateValidations(hasListA2OptionalExpirationDate);
            Section2.ListADoc3.SetExpirationDateValidations(false);
        }

        private void SetListCIssuingAuthorities(Models.I9ListCDocDataModel listCDocData)
        {
            Section2.ListCDoc.AvailableIssuingAuthorities = listCDocData.ListCIssuingAuthorities;
        }

        private void SetListBIssuingAuthorities(Models.I9ListBDocDataModel listBDocData)
        {
            Section2.ListBDoc.AvailableIssuingAuthorities = listBDocData.ListBIssuingAuthorities;
        }

        /// <summary>
        /// Copies each of the three authority lists onto its matching List A document slot, as they
        /// are returned.
        /// </summary>
        private void SetListAIssuingAuthorities(Models.I9ListADocDataModel listADocData)
        {
            Section2.ListADoc1.AvailableIssuingAuthorities = listADocData.ListAIssuingAuthorities;
            Section2.ListADoc2.AvailableIssuingAuthorities = listADocData.ListAIssuingAuthorities2;
            Section2.ListADoc3.AvailableIssuingAuthorities = listADocData.ListAIssuingAuthorities3;
        }

        /// <summary>
        /// Has side effects: whichever mode is valid clears the other. List A wins when both are
        /// set. For example, with a passport chosen and a B/C pair also set, List B and C are reset
        /// and the result is true. With List A Unknown, List B chosen and List C Unknown, the
        /// result is false and nothing changes.
        /// </summary>
        private bool AreSelectionsValid()
        {
            bool isListAValid = Section2.ListADocType != ListADocTypeEnum.Unknown,
                isListBValid = Section2.ListBDocType != ListBDocTypeEnum.Unknown,
                isListCValid = Section2.ListCDocType != ListCDocTypeEnum.Unknown;

            if (isListAValid)
            {
                Section2.ListBDocType = ListBDocTypeEnum.Unknown;
                Section2.ListCDocType = ListCDocTypeEnum.Unknown;
                return true;
            }

            if (isListBValid && isListCValid)
            {
                Section2.ListADocType = ListADocTypeEnum.Unknown;
                return true;
            }

            return false;
        }

        #endregion
    }
}
