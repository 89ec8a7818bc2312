/*
 * Drives the preparer-or-translator page of I-9 Section 1, working on the shared Section1 view
 * model. A fresh flow starts by resetting the preparer fields, while an edit flow keeps the result
 * of Section1.Clone() so going back from the review flow can reopen the review page from it. The
 * user's yes/no choice arrives through UsedPreparerTranslatorCommand, and a no clears the preparer
 * answers and moves on at once. Moving on validates the preparer part, converts and caches the
 * section, marks the review step as current and pushes the review page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;

using DraveRel.Controller.Interfaces;
using DraveRel.Converter.I9;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.Views.I9;

using Rg.Plugins.Popup.Extensions;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class I9PreparerTranslatorPageViewModel : I9BasePageViewModel, II9PreparerTranslatorPageViewModel
    {
        #region Backing fields
        private II9Section1ViewModel _section1;
        private I9PreparerTranslatorFieldsEnum _currentlyFocusedField;
        private bool _isExpandBusy;
        private bool _isPageValid;
        /// <summary>
        /// Mirrors the yes/no answer for binding. It is set together with
        /// Section1.UsedPreparerOrTranslator in SetUsedPreparerTranslatorAsync.
        /// </summary>
        private bool _usedPreparerTranslator;
        /// <summary>
        /// Assigned only in the edit flow. A fresh flow returns from the constructor before
        /// reaching that assignment, so it stays null.
        /// </summary>
        private readonly II9Section1ViewModel _section1Snapshot;
        #endregion

        #region Properties
        public II9Section1ViewModel Section1
        {
            get => _section1;
            set => SetProperty(ref _section1, value);
        }

        public I9PreparerTranslatorFieldsEnum CurrentlyFocusedField
        {
            get => _currentlyFocusedField;
            set => SetProperty(ref _currentlyFocusedField, value);
        }

        public ICommand EntryFocusedCommand => new Command<I9PreparerTranslatorFieldsEnum>(FocusSelectedField);

        public ICommand ShowExpandedFormCommand => new Command(async () => await ShowExpandedFormAsync());

        public ICommand NextPageCommand => new Command(async () => await NavigateToNextPageAsync());

        public ICommand ValidateFieldCommand => new Command<I9PreparerTranslatorFieldsEnum>(ValidateField);

        public ICommand UsedPreparerTranslatorCommand => new Command<bool>(async usedPreparerTranslator => await SetUsedPreparerTranslatorAsync(usedPreparerTranslator));

        public bool IsPageValid
        {
            get => _isPageValid;
            set => SetProperty(ref _isPageValid, value);
        }

        public bool UsedPreparerTranslator
        {
            get => _usedPreparerTranslator;
            set => SetProperty(ref _usedPreparerTranslator, value);
        }
        #endregion

        #region Constructed/Initialized

        public I9PreparerTranslatorPageViewModel(INavigation navigation, II9Section1ViewModel i9Section1ViewModel, II9Controller i9Controller, ILoadingPageService loadingPageService,
            IFlyoutPageService flyoutPageService, ISupportController supportController, bool isEditFlow) : base(navigation, loadingPageService, flyoutPageService, supportController, i9Controller)
        {
            Section1 = i9Section1ViewModel ?? throw new ArgumentNullException(nameof(i9Section1ViewModel));

            // On a fresh flow the preparer fields are reset before use and no snapshot is kept.
            if (!isEditFlow)
            {
                ClearPreparerTranslatorSection();
                return;
            }

            _section1Snapshot = Section1.Clone();
        }

        /// <summary>
        /// Resets the yes/no answer and the preparer name and address fields with
        /// ClearErrorsAndReset, so earlier values and their error states are dropped together.
        /// </summary>
        void ClearPreparerTranslatorSection()
        {
            Section1.UsedPreparerOrTranslator.ClearErrorsAndReset();
            Section1.PreparerFirstName.ClearErrorsAndReset();
            Section1.PreparerLastName.ClearErrorsAndReset();
            Section1.PreparerAddress.ClearErrorsAndReset();
            Section1.PreparerCityOrTown.ClearErrorsAndReset();
            Section1.PreparerState.ClearErrorsAndReset();
            Section1.PreparerZipCode.ClearErrorsAndReset();
        }
        #endregion

        /// <summary>
        /// Validates one field, then recomputes IsPageValid from the preparer section without the
        /// runValidation flag that is passed when moving on.
        /// </summary>
        void ValidateField(I9PreparerTranslatorFieldsEnum field)
        {
            Section1.ValidateField(field);
            IsPageValid = Section1.IsPreparerTranslatorSectionValid();
        }

        void FocusSelectedField(I9PreparerTranslatorFieldsEnum field)
        {
            CurrentlyFocusedField = field;
        }

        async Task ShowExpandedFormAsync()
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
        /// Records the answer in both the section and UsedPreparerTranslator, then recomputes
        /// IsPageValid. Choosing no also blanks every preparer value, sets the question to Unknown
        /// and navigates on without a further tap. Choosing yes leaves the user on the page to fill
        /// in the fields.
        /// </summary>
        async Task SetUsedPreparerTranslatorAsync(bool usedPreparerTranslator)
        {
            Section1.UsedPreparerOrTranslator.Value = usedPreparerTranslator ? UsedPreparerEnum.Yes : UsedPreparerEnum.No;
            UsedPreparerTranslator = usedPreparerTranslator;
            IsPageValid = Section1.IsPreparerTranslatorSectionValid();

            if (usedPreparerTranslator == false)
            {
	            Section1.UsedPreparerOrTranslator.Value = UsedPreparerEnum.No;
                Section1.PreparerFirstName.Value = null;
                Section1.PreparerLastName.Value = null;
                Section1.PreparerAddress.Value = null;
                Section1.PreparerCityOrTown.Value = null;
                Section1.PreparerState.Value = null;
                Section1.PreparerZipCode.Value = null;
                Section1.PreparerSelectedSecurityQuestion.Value = I9SecurityQuestionEnum.Unknown;
                Section1.PreparerSecurityQuestionAnswer.Value = null;

                await NavigateToNextPageAsync();
            }
        }

        /// <summary>
        /// An invalid section returns before any loading page appears. Here the step update sits
        /// inside the try, so a failing update is also reported through HandleSubmissionErrorAsync
        /// and stops navigation.
        /// </summary>
        async Task NavigateToNextPageAsync()
        {
            if (!Section1.IsPreparerTranslatorSectionValid(runValidation: true))
            {
                return;
            }

            await LoadingPageService.ShowLoadingPageAsync(CameFromReviewEditPage ? ResourceManager.GetString("SavingText") : ResourceManager.GetString("LoadingText"));

            try
            {
                var i9VerificationFormDetails = new I9Section1VmToI9VerificationFormDetailsConverter().Convert(Section1);
                await I9Controller.SaveSection1DetailsToCacheAsync(i9VerificationFormDetails);
                await I9Controller.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.Section1_ReviewEdit);
            }
            catch (Exception ex)
            {
                // When the save fails the method returns before the review page is pushed.
                await HandleSubmissionErrorAsync(ex);
                return;
            }

            // The next page is always the review page, whether or not this page was reached from
            // it; only the loading text depends on CameFromReviewEditPage.
            var result = await Navigation.PushAsync(new I9Section1ReviewEditPage(Section1));

            if (!result.Success)
            {
                await HandleFailedNavigationAsync(result.Exception);
            }

            await LoadingPageService.HideLoadingPageAsync();
        }

        /// <summary>
        /// Picker index and validity are refreshed only when a preparer was used. For No or any
        /// other value the method stops after the base work, and IsPageValid keeps its current
        /// value.
        /// </summary>
        public override void UpdatePickerIndexes()
        {
	        base.UpdatePickerIndexes();

            if (Section1.UsedPreparerOrTranslator.Value != UsedPreparerEnum.Yes)
            {
	            return;
            }

            UpdatePickerIndexesFromSection1Values();
			
			IsPageValid = Section1.IsPreparerTranslatorSectionValid(runValidation: true); 
        }
        
        /// <summary>
        /// Maps the preparer's security-question enum to its display string and looks up its index
        /// in the shared question list, then sets the preparer picker index to it.
        /// </summary>
        void UpdatePickerIndexesFromSection1Values()
        {
	        var securityQuestion = new I9SecurityQuestionToStringConverter().Convert(Section1.PreparerSelectedSecurityQuestion.Value);
	        Section1.PreparerSecurityQuestionSelectedIndex = Section1.SecurityQuestionsItemsSource.IndexOf(securityQuestion);
        }

        /// <summary>
        /// From the review flow, going back pushes a new review page built from _section1Snapshot
        /// rather than the live Section1. Otherwise it pops this page.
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
