/*
 * Drives the citizenship attestation page of I9 section 1. Three picker indexes choose a
 * citizenship status and, for permanent residents or aliens authorized to work, a document type.
 * Each choice toggles which entry fields are visible and writes the matching enum back to the
 * shared Section1 view model. The _initialized flag lets UpdatePickerIndexes restore the pickers
 * from Section1 without those setters writing back. Moving forward validates the section, converts
 * Section1 to verification details, saves them to the controller's cache, and then pushes either
 * the preparer/translator page or the section 1 review page, depending on CameFromReviewEditPage.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Controller.Interfaces;
using DraveRel.Converter.I9;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.ViewModels.I9;
using DraveRel.UI.Profile.Views.I9;
using DraveRel.UI.Support;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    [Preserve(AllMembers = true)]
    public class
        I9CitizenshipAttestationPageViewModel : I9BasePageViewModel, II9CitizenshipAttestationPageViewModel
    {
        /// <summary>
        /// These converters turn enum values into the display strings used in the option lists
        /// below.
        /// </summary>
        private readonly AlienDocTypeConverter _alienDocTypeConverter = new AlienDocTypeConverter();
        private readonly CitizenshipConverter _citizenshipConverter = new CitizenshipConverter();
        private readonly PermanentResidentDocTypeConverter _permanentResidentDocTypeConverter = new PermanentResidentDocTypeConverter();
        /// <summary>
        /// Set while the popup is being pushed, so a second tap on the expand command returns at
        /// once instead of pushing another popup.
        /// </summary>
        private bool _isExpandBusy;
        private bool _isPageValid;
        /// <summary>
        /// Clone of Section1 taken in the constructor only in the edit flow. NavigateBackAsync
        /// hands it, rather than the live Section1, to a new review page.
        /// </summary>
        private readonly II9Section1ViewModel _section1Snapshot;

        /// <summary>
        /// Set only by EntryFocusedCommand through FocusSelectedField.
        /// </summary>
        private I9CitizenshipAttestationFieldsEnum _currentlyFocusedField;
        /// <summary>
        /// False while the constructor runs and during UpdatePickerIndexes. During those times the
        /// three Update methods still toggle visibility but skip writing the choice to Section1.
        /// </summary>
        private bool _initialized;
        private bool _isAlienANumberEntryVisible;
        private bool _isAlienDocTypePickerVisible;
        private bool _isAlienForeignPassportNumberEntryVisible;
        private bool _isAlienI94AdmissionNumberEntryVisible;
        private bool _isAlienPassportCountryPickerVisible;

        private bool _isAlienUscisNumberEntryVisible;
        private bool _isAlienWorkExpirationDatePickerVisible;
        private bool _isPermanentResidentANumberEntryVisible;
        private bool _isPermanentResidentDocTypePickerVisible;
        private bool _isPermanentResidentUscisNumberEntryVisible;
        /// <summary>
        /// An index of -1 means nothing is picked. The switch in each Update method has no case for
        /// it, so its group's fields stay hidden and the enum sent to Section1 is Unknown.
        /// </summary>
        private int _selectedAlienDocTypeOptionIndex = -1;

        private int _selectedCitizenshipOptionIndex = -1;
        private int _selectedPermanentResidentDocOptionIndex = -1;
        private II9Section1ViewModel _section1;

        /// <summary>
        /// Set by ValidateField and UpdatePickerIndexes; NavigateToNextPageAsync validates again
        /// itself rather than reading this flag.
        /// </summary>
        public bool IsPageValid
        {
            get => _isPageValid;
            set => SetProperty(ref _isPageValid, value);
        }

        public ICommand ShowExpandedFormCommand => new Command(async () =>
        {
            await ShowExpandedFormAsync();
        });

        public bool IsPermanentResidentDocTypePickerVisible
        {
            get => _isPermanentResidentDocTypePickerVisible;
            private set => SetProperty(ref _isPermanentResidentDocTypePickerVisible, value);
        }


        public bool IsPermanentResidentANumberEntryVisible
        {
            get => _isPermanentResidentANumberEntryVisible;
            private set => SetProperty(ref _isPermanentResidentANumberEntryVisible, value);
        }

        public bool IsPermanentResidentUscisNumberEntryVisible
        {
            get => _isPermanentResidentUscisNumberEntryVisible;
            private set => SetProperty(ref _isPermanentResidentUscisNumberEntryVisible, value);
        }

        public bool IsAlienWorkExpirationDatePickerVisible
        {
            get => _isAlienWorkExpirationDatePickerVisible;
            private set => SetProperty(ref _isAlienWorkExpirationDatePickerVisible, value);
        }

        public bool IsAlienDocTypePickerVisible
        {
            get => _isAlienDocTypePickerVisible;
            private set => SetProperty(ref _isAlienDocTypePickerVisible, value);
        }

        public bool IsAlienANumberEntryVisible
        {
            get => _isAlienANumberEntryVisible;
            private set => SetProperty(ref _isAlienANumberEntryVisible, value);
        }

        public bool IsAlienUscisNumberEntryVisible
        {
            get => _isAlienUscisNumberEntryVisible;
            private set => SetProperty(ref _isAlienUscisNumberEntryVisible, value);
        }

        public bool IsAlienI94AdmissionNumberEntryVisible
        {
            get => _isAlienI94AdmissionNumberEntryVisible;
            private set => SetProperty(ref _isAlienI94AdmissionNumberEntryVisible, value);
        }

        public bool IsAlienForeignPassportNumberEntryVisible
        {
            get => _isAlienForeignPassportNumberEntryVisible;
            private set => SetProperty(ref _isAlienForeignPassportNumberEntryVisible, value);
        }

        public bool IsAlienPassportCountryPickerVisible
        {
            get => _isAlienPassportCountryPickerVisible;
            private set => SetProperty(ref _isAlienPassportCountryPickerVisible, value);
        }

        /// <summary>
        /// Each read of these command properties builds a new Command; the parameter names the
        /// field that was edited or focused.
        /// </summary>
        public ICommand ValidateFieldCommand =>
            new Command<I9CitizenshipAttestationFieldsEnum>(ValidateField);

        public ICommand EntryFocusedCommand =>
            new Command<I9CitizenshipAttestationFieldsEnum>(FocusSelectedField);

        public I9CitizenshipAttestationFieldsEnum CurrentlyFocusedField
        {
            get => _currentlyFocusedField;
            set => SetProperty(ref _currentlyFocusedField, value);
        }

        /// <summary>
        /// The order of each list is the mapping used by the switch statements below. Position 2
        /// here is PermanentResident, and UpdateSelectedCitizenship turns index 2 into that enum,
        /// so reordering a list without changing the switch sends the wrong value to Section1.
        /// </summary>
        public IList<string> CitizenshipOptions => new List<string>
        {
            _citizenshipConverter.Convert(CitizenshipEnum.UsCitizen),
            _citizenshipConverter.Convert(CitizenshipEnum.NonCitizenNational),
            _citizenshipConverter.Convert(CitizenshipEnum.PermanentResident),
            _citizenshipConverter.Convert(CitizenshipEnum.AlienAuthorizedToWork)
        };

        public IList<string> PermanentResidentDocumentOptions => new List<string>
        {
            _permanentResidentDocTypeConverter.Convert(PermanentResidentDocTypeEnum.AlienRegistrationNumber),
            _permanentResidentDocTypeConverter.Convert(PermanentResidentDocTypeEnum.UscisNumber)
        };

        public IList<string> AlienAuthorizedToWorkDocumentOptions => new List<string>
        {
            _alienDocTypeConverter.Convert(AlienDocTypeEnum.AlienRegistrationNumber),
            _alienDocTypeConverter.Convert(AlienDocTypeEnum.UscisNumber),
            _alienDocTypeConverter.Convert(AlienDocTypeEnum.FormI94AdmissionNumber),
            _alienDocTypeConverter.Convert(AlienDocTypeEnum.ForeignPassport)
        };

        /// <summary>
        /// UpdateSelectedCitizenship is passed to SetProperty, tying each new index to the
        /// visibility changes and the Section1 update.
        /// </summary>
        public int SelectedCitizenshipOptionIndex
        {
            get => _selectedCitizenshipOptionIndex;
            set => SetProperty(ref _selectedCitizenshipOptionIndex, value, UpdateSelectedCitizenship);
        }

        public int SelectedPermanentResidentDocOptionIndex
        {
            get => _selectedPermanentResidentDocOptionIndex;
            set => SetProperty(ref _selectedPermanentResidentDocOptionIndex, value,
                UpdateSelectedPermanentResidentDocument);
        }

        public int SelectedAlienDocTypeOptionIndex
        {
            get => _selectedAlienDocTypeOptionIndex;
            set => SetProperty(ref _selectedAlienDocTypeOptionIndex, value,
                UpdateSelectedAlienDocument);
        }

        public II9Section1ViewModel Section1
        {
            get => _section1;
            set => SetProperty(ref _section1, value);
        }

        public ICommand NextPageCommand => new Command(async () => { await NavigateToNextPageAsync(); });

        /// <summary>
        /// isEditFlow also decides whether a snapshot of Section1 is cloned for NavigateBackAsync.
        /// A null i9Section1ViewModel throws ArgumentNullException.
        /// </summary>
        public I9CitizenshipAttestationPageViewModel(INavigation navigation, II9Section1ViewModel i9Section1ViewModel,
            II9Controller i9Controller, ILoadingPageService loadingPageService,
            IFlyoutPageService flyoutPageService, ISupportController supportController, bool isEditFlow) : base(
            navigation, loadingPageService, flyoutPageService, supportController, i9Controller)
        {
            IsEditFlow = isEditFlow;
            Section1 = i9Section1ViewModel ?? throw new ArgumentNullException(nameof(i9Section1ViewModel));
            
            if (isEditFlow)
            {
                _section1Snapshot = Section1.Clone();
            }
            
            _initialized = true;
        }

        /// <summary>
        /// Citizenship is set first because its callback resets both document indexes to -1;
        /// setting the document indexes afterwards keeps the stored choices. Each value is
        /// converted to its display text and looked up in the option list, so text not found in the
        /// list gives -1.
        /// </summary>
        private void UpdateSelectedIndexes()
        {
            var selectedCitizenshipText = new CitizenshipConverter().Convert(Section1.CitizenshipAttestation.Value);

            SelectedCitizenshipOptionIndex = CitizenshipOptions.IndexOf(selectedCitizenshipText);
            var selectedAlienDocTypeText = new AlienDocTypeConverter().Convert(Section1.AlienDocType.Value);
            SelectedAlienDocTypeOptionIndex = AlienAuthorizedToWorkDocumentOptions.IndexOf(selectedAlienDocTypeText);
            var selectedPermanentResidentDocTypeText =
                new PermanentResidentDocTypeConverter().Convert(Section1.PermanentResidentDocType.Value);
            SelectedPermanentResidentDocOptionIndex =
                PermanentResidentDocumentOptions.IndexOf(selectedPermanentResidentDocTypeText);
        }

        private async Task ShowExpandedFormAsync()
        {
            if (_isExpandBusy)
            {
                return;
            }

            _isExpandBusy = true;

            await Navigation.PushPopupAsync(new I9Section1PopupPage(Section1));

            _isExpandBusy = false;
        }

        /// <summary>
        /// Validates the one field in Section1, then recomputes IsPageValid for the whole section
        /// with false, whereas NavigateToNextPageAsync and UpdatePickerIndexes pass true.
        /// </summary>
        private void ValidateField(I9CitizenshipAttestationFieldsEnum field)
        {
            Section1.ValidateField(field);
            IsPageValid = Section1.IsCitizenshipAttestationSectionValid(false);
        }

        private void FocusSelectedField(I9CitizenshipAttestationFieldsEnum field)
        {
            CurrentlyFocusedField = field;
        }

        /// <summary>
        /// Hides all five alien document fields first so that only the chosen document's fields end
        /// up visible. For index 3, ForeignPassport, both the passport number entry and the country
        /// picker show.
        /// </summary>
        private void UpdateSelectedAlienDocument()
        {
            IsAlienANumberEntryVisible = false;
            IsAlienUscisNumberEntryVisible = false;
            IsAlienI94AdmissionNumberEntryVisible = false;
            IsAlienForeignPassportNumberEntryVisible = false;
            IsAlienPassportCountryPickerVisible = false;
            var selectedEnum = AlienDocTypeEnum.Unknown;

            switch (SelectedAlienDocTypeOptionIndex)
            {
                case 0:
                    selectedEnum = AlienDocTypeEnum.AlienRegistrationNumber;
                    IsAlienANumberEntryVisible = true;
                    break;
                case 1:
                    selectedEnum = AlienDocTypeEnum.UscisNumber;
                    IsAlienUscisNumberEntryVisible = true;
                    break;
                case 2:
                    selectedEnum = AlienDocTypeEnum.FormI94AdmissionNumber;
                    IsAlienI94AdmissionNumberEntryVisible = true;
                    break;
                case 3:
                    selectedEnum = AlienDocTypeEnum.ForeignPassport;
                    IsAlienForeignPassportNumberEntryVisible = true;
                    IsAlienPassportCountryPickerVisible = true;
                    break;
            }

            // During construction or UpdatePickerIndexes, visibility is updated but Section1 keeps
            // its stored document type.
            if (!_initialized)
            {
                return;
            }

            Section1.UpdateSelectedAlienDocumentType(selectedEnum);
        }

        /// <summary>
        /// Follows the same pattern as the alien document update, with two options. Index 0 shows
        /// the ANumber entry, index 1 shows the USCIS number entry, and any other index leaves both
        /// hidden.
        /// </summary>
        private void UpdateSelectedPermanentResidentDocument()
        {
            IsPermanentResidentANumberEntryVisible = false;
            IsPermanentResidentUscisNumberEntryVisible = false;
            var selectedEnum = PermanentResidentDocTypeEnum.Unknown;

            switch (SelectedPermanentResidentDocOptionIndex)
            {
                case 0:
                    selectedEnum = PermanentResidentDocTypeEnum.AlienRegistrationNumber;
                    IsPermanentResidentANumberEntryVisible = true;
                    break;
                case 1:
                    selectedEnum = PermanentResidentDocTypeEnum.UscisNumber;
                    IsPermanentResidentUscisNumberEntryVisible = true;
                    break;
            }

            if (!_initialized)
            {
                return;
            }

            Section1.UpdateSelectedPermanentResidentDocumentType(selectedEnum);
        }


        /// <summary>
        /// Resets both document indexes to -1 through their setters and hides the document pickers,
        /// so switching citizenship drops any document type picked for the previous status.
        /// </summary>
        private void UpdateSelectedCitizenship()
        {
            SelectedPermanentResidentDocOptionIndex = -1;
            SelectedAlienDocTypeOptionIndex = -1;
            IsPermanentResidentDocTypePickerVisible = false;
            IsAlienWorkExpirationDatePickerVisible = false;
            IsAlienDocTypePickerVisible = false;
            var citizenship = CitizenshipEnum.Unknown;

            // Only PermanentResident (index 2) and AlienAuthorizedToWork (index 3) reveal extra
            // pickers. Index 3 shows both the work expiration date picker and the alien document
            // type picker.
            switch (SelectedCitizenshipOptionIndex)
            {
                case 0:
                    citizenship = CitizenshipEnum.UsCitizen;
                    break;
                case 1:
                    citizenship = CitizenshipEnum.NonCitizenNational;
                    break;
                case 2:
                    citizenship = CitizenshipEnum.PermanentResident;
                    IsPermanentResidentDocTypePickerVisible = true;
                    break;
                case 3:
                    citizenship = CitizenshipEnum.AlienAuthorizedToWork;
                    IsAlienWorkExpirationDatePickerVisible = true;
                    IsAlienDocTypePickerVisible = true;
                    break;
            }

            if (!_initialized)
            {
                return;
            }

            Section1.UpdateCitizenshipAttestation(citizenship);
        }

        private async Task NavigateToNextPageAsync()
        {
            // Validation runs before the loading page is shown; on failure nothing is saved or
            // navigated.
            if (!Section1.IsCitizenshipAttestationSectionValid(true))
            {
                await LoadingPageService.HideLoadingPageAsync();
                return;
            }

            // The loading text reads as saving when returning to the review page and as loading
            // otherwise.
            await LoadingPageService.ShowLoadingPageAsync(
                CameFromReviewEditPage ? ResourceManager.GetString("SavingText") : ResourceManager.GetString("LoadingText"));

            var converter = new I9Section1VmToI9VerificationFormDetailsConverter();
            NavigationResult navigationResult;

            // Conversion and caching share one try block: a failure in either hides the loading
            // page, shows the error and stops before any navigation.
            try
            {
                var verification = converter.Convert(Section1);
                await I9Controller.SaveSection1DetailsToCacheAsync(verification);
            }
            catch (Exception ex)
            {
                await HandleSubmissionErrorAsync(ex);
                return;
            }

            // Only the forward flow records the preparer/translator page as the current step
            // before pushing it; returning to the review page leaves the step unchanged.
            if (!CameFromReviewEditPage)
            {
                await I9Controller.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.Section1_PreparerTranslator);
                navigationResult =
                    await Navigation.PushAsync(new I9PreparerTranslatorPage(Section1));
            }
            else
            {
                navigationResult = await Navigation.PushAsync(new I9Section1ReviewEditPage(Section1));
            }

            // HandleFailedNavigationAsync hides the loading page itself; the hide after it runs in
            // both outcomes.
            if (!navigationResult.Success)
            {
                await HandleFailedNavigationAsync(navigationResult.Exception);
            }
   
            await LoadingPageService.HideLoadingPageAsync();
        }

        /// <summary>
        /// Restores the picker selections from Section1 with _initialized off so the setters don't
        /// write back. It then recomputes IsPageValid and turns writing back on.
        /// </summary>
        public override void UpdatePickerIndexes()
        {
            _initialized = false;
            base.UpdatePickerIndexes();
            UpdateSelectedIndexes();
            IsPageValid = Section1.IsCitizenshipAttestationSectionValid(true);
            _initialized = true;
        }

        /// <summary>
        /// From the review page, going back pushes a new review page built from the snapshot
        /// instead of popping. Unlike the base version, neither branch checks HasBackButton.
        /// </summary>
        protected override async Task NavigateBackAsync()
        {
            if (CameFromReviewEditPage)
            {
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));
                var result = await Navigation.PushAsync(new I9Section1ReviewEditPage(_section1Snapshot));
                if (!result.Success)
                {
                    await HandleFailedNavigationAsync(result.Exception);
                }
   
                await LoadingPageService.HideLoadingPageAsync();
            }
            else
            {
                await Navigation.PopAsync();
            }
        }
    }
}
