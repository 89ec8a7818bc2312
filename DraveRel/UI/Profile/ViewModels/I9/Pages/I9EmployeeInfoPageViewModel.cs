/*
 * Drives the employee-information page of I-9 Section 1 by filling, validating, caching and
 * advancing the shared Section1 view model. On a fresh flow the constructor prefills names,
 * address, birth date, email and phone from the profile service. In an edit flow it instead keeps
 * the result of Section1.Clone(), so going back can reopen the review page from that earlier
 * state. The view reports focus and per-field validation through commands, which update
 * CurrentlyFocusedField and IsPageValid. Moving on validates the whole section, converts it to
 * form details, saves them to the I9 controller cache, records the current step and pushes either
 * the review page or the citizenship attestation page.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;

using Rg.Plugins.Popup.Extensions;

using Xamarin.Forms;

using DraveRel.Candidate.Business;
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

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class I9EmployeeInfoPageViewModel : I9BasePageViewModel, II9EmployeeInfoPageViewModel
    {
        #region Backing fields
        /// <summary>
        /// Last field the view reported as focused through EntryFocusedCommand.
        /// </summary>
        private I9EmployeeInfoFieldsEnum _currentlyFocusedField;
        /// <summary>
        /// Set while the expanded-form popup push is being awaited, so repeated taps return early
        /// instead of pushing a second popup.
        /// </summary>
        private bool _isExpandBusy;
        private bool _isPageValid;
        private II9Section1ViewModel _section1;
        /// <summary>
        /// Assigned only in the edit flow. On a fresh flow the constructor returns before reaching
        /// that assignment, so it stays null.
        /// </summary>
        private readonly II9Section1ViewModel _section1Snapshot;
        #endregion

        #region Properties
        public bool IsPageValid
        {
            get => _isPageValid;
            set => SetProperty(ref _isPageValid, value);
        }

        public ICommand EntryFocusedCommand => new Command<I9EmployeeInfoFieldsEnum>(FocusSelectedField);

        public ICommand NextPageCommand => new Command(async () => await NavigateToNextPageAsync());

        public ICommand ValidateFieldCommand => new Command<I9EmployeeInfoFieldsEnum>(ValidateField);

        public ICommand ShowExpandedFormCommand => new Command(async () => await ShowExpandedFormAsync());

        public II9Section1ViewModel Section1
        {
            get => _section1;
            set => SetProperty(ref _section1, value);
        }

        public I9EmployeeInfoFieldsEnum CurrentlyFocusedField
        {
            get => _currentlyFocusedField;
            set => SetProperty(ref _currentlyFocusedField, value);
        }
        #endregion

        #region Constructed/Initialized

        /// <summary>
        /// isEditing picks between prefilling from the profile (new flow) and snapshotting the
        /// existing answers (edit flow). The two branches are exclusive because the prefill branch
        /// returns early.
        /// </summary>
        public I9EmployeeInfoPageViewModel(INavigation navigation, II9Section1ViewModel section1, II9Controller i9Controller, ILoadingPageService loadingPageService, IFlyoutPageService flyoutPageService, ISupportController supportController, IProfileService profileService, bool isEditing)
            : base(navigation, loadingPageService, flyoutPageService, supportController, i9Controller)
        {
	        if (profileService is null)
	        {
		        throw new ArgumentNullException(nameof(profileService));
	        }

	       IsEditFlow = isEditing;
            
            Section1 = section1 ?? throw new ArgumentNullException(nameof(section1));

            if (!isEditing)
            {
                PopulateFromProfileDetails(profileService);
                return;
            }

            _section1Snapshot = Section1.Clone();
        }

        /// <summary>
        /// Copies each profile value into its Section1 field only when the value is present, then
        /// validates that field so its error state matches the prefilled value. A missing value
        /// leaves the field untouched rather than clearing it.
        /// </summary>
        void PopulateFromProfileDetails(IProfileService profileService)
        {
	        var lastName = profileService?.ProfileDetails?.LastName;
	        if (!string.IsNullOrWhiteSpace(lastName))
	        {
		        Section1.LastName.Value = lastName;
		        Section1.LastName.Validate();
	        }

	        var middleName = profileService?.ProfileDetails?.MiddleName;
	        if (!string.IsNullOrWhiteSpace(middleName))
	        {
		        // Only the first character of the middle name is kept, e.g. "Marie" gives "M".
		        var middleInitial = middleName?.FirstOrDefault()
		                                      .ToString();

		        Section1.MiddleInitial.Value = middleInitial;
		        Section1.MiddleInitial.Validate();
	        }

	        var firstName = profileService?.ProfileDetails?.FirstName;
	        if (!string.IsNullOrWhiteSpace(firstName))
	        {
		        Section1.FirstName.Value = firstName;
		        Section1.FirstName.Validate();
	        }

	        var address = profileService?.ProfileDetails?.FormattedAddress.Line1;
	        if (!string.IsNullOrWhiteSpace(address))
	        {
		        Section1.Address.Value = address;
		        Section1.Address.Validate();
	        }

	        var apartmentNumber = profileService?.ProfileDetails?.FormattedAddress.Line2;
	        if (!string.IsNullOrWhiteSpace(apartmentNumber))
	        {
		        Section1.ApartmentNumber.Value = apartmentNumber;
		        Section1.ApartmentNumber.Validate();
	        }

	        var city = profileService?.ProfileDetails?.FormattedAddress.City;
	        if (!string.IsNullOrWhiteSpace(city))
	        {
		        Section1.CityOrTown.Value = city;
		        Section1.CityOrTown.Validate();
	        }

	        var state = profileService?.ProfileDetails?.FormattedAddress.StateCode;
	        if (!string.IsNullOrWhiteSpace(state))
	        {
		        Section1.State.Value = state;
		        Section1.State.Validate();
	        }

	        var zipCode = profileService?.ProfileDetails?.FormattedAddress.PostCode;
	        if (!string.IsNullOrWhiteSpace(zipCode))
	        {
		        Section1.ZipCode.Value = zipCode;
		        Section1.ZipCode.Validate();
	        }

	        // Birth date arrives as text. It is used only if DateTime.TryParse succeeds and the
	        // result is not DateTime.MinValue, and its time part is dropped through .Date.
	        var dateOfBirth = profileService?.ProfileDetails?.DateOfBirth;
	        if (DateTime.TryParse(dateOfBirth, out var dob))
	        {
		        if (dob != DateTime.MinValue)
		        {
			        Section1.DateOfBirth.Value = dob.Date;
			        Section1.DateOfBirth.Validate();
		        }
	        }

	        var employeeEmail = profileService?.ProfileDetails?.Email;
	        if (!string.IsNullOrWhiteSpace(employeeEmail))
	        {
		        Section1.EmployeeEmail.Value = employeeEmail;
		        Section1.EmployeeEmail.Validate();
	        }

	        // The phone field is set only when the formatted number matches this pattern. An empty
	        // or digit-free profile number formats to an empty string, fails the match and leaves
	        // the field as it was.
	        var isValidPhoneNumberRegex = new Regex(@"^(\+\d{1,2}\s)?\(?\d{3}\)?[\s.-]?\d{3}[\s.-]?\d{4}$");
	        var profilePhoneNumber = profileService?.ProfileDetails?.phoneNumberWithoutExtension;
	        var phoneNumber = GetFormattedPhoneNumber(profilePhoneNumber);
	        if (isValidPhoneNumberRegex.IsMatch(phoneNumber))
	        {
		        Section1.EmployeePhoneNumber.Value = phoneNumber;
		        Section1.EmployeePhoneNumber.Validate();
	        }
        }

        /// <summary>
        /// Pickers bind to an index, so the stored security-question enum is turned into its
        /// display string and looked up in the picker's item list.
        /// </summary>
        void UpdatePickerIndexesFromSection1Values()
        {
	        var securityQuestion = new I9SecurityQuestionToStringConverter().Convert(Section1.SelectedSecurityQuestion.Value);
	        Section1.SecurityQuestionSelectedIndex = Section1.SecurityQuestionsItemsSource.IndexOf(securityQuestion);
        }

        /// <summary>
        /// Strips every non-digit and regroups the rest as a number. For example, "(555) 123.4567"
        /// gives 5551234567 and then "555-123-4567". Extra leading digits all land in the first
        /// group, so 15551234567 gives "1555-123-4567", which the phone pattern above rejects.
        /// </summary>
        string GetFormattedPhoneNumber(string phoneNumber)
        {
	        if (string.IsNullOrWhiteSpace(phoneNumber))
	        {
		        return string.Empty;
	        }
	        
	        phoneNumber = new Regex(@"[^\d]").Replace(phoneNumber, "");

	        if (phoneNumber.Length > 0)
	        {
		        phoneNumber = Convert.ToInt64(phoneNumber).ToString("###-###-####");
	        }
	        
	        return phoneNumber;
        }
        #endregion

        /// <summary>
        /// Opens the full Section 1 form as a popup, handing it the same Section1 instance this
        /// page works on.
        /// </summary>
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
        /// Validates only the given field, then recomputes IsPageValid from the section without the
        /// runValidation flag that is passed when moving on.
        /// </summary>
        void ValidateField(I9EmployeeInfoFieldsEnum field)
        {
            Section1.ValidateField(field);
            IsPageValid = Section1.IsEmployeeInfoSectionValid();
        }

        void FocusSelectedField(I9EmployeeInfoFieldsEnum field)
        {
            CurrentlyFocusedField = field;
        }

        async Task NavigateToNextPageAsync()
        {
            // Runs validation across the whole section. An invalid section returns here, before
            // any loading page is shown.
            if (!Section1.IsEmployeeInfoSectionValid(runValidation: true))
            {
                return;
            }

            // Shows the saving text when the page was reached from the review page, and the
            // loading text otherwise.
            await LoadingPageService.ShowLoadingPageAsync(CameFromReviewEditPage ? ResourceManager.GetString("SavingText") : ResourceManager.GetString("LoadingText"));

            NavigationResult result;

            try
            {
                var section1ToI9VerificationFormDetailsConverter = new I9Section1VmToI9VerificationFormDetailsConverter();
                var i9VerificationFormDetails = section1ToI9VerificationFormDetailsConverter.Convert(Section1);
                // If conversion or caching throws, the error goes to HandleSubmissionErrorAsync
                // and neither the step update nor the navigation happens.
                await I9Controller.SaveSection1DetailsToCacheAsync(i9VerificationFormDetails);
            }
            catch (Exception ex)
            {
                await HandleSubmissionErrorAsync(ex);
                return;
            }

            // The stored current step is updated before each push so that it names the page being
            // opened: the review page when coming from it, otherwise the citizenship attestation
            // page.
            if (CameFromReviewEditPage)
            {
                await I9Controller.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.Section1_ReviewEdit);
                result = await Navigation.PushAsync(new I9Section1ReviewEditPage(Section1));
            }
            else
            {
                await I9Controller.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.Section1_Attestation);
                result = await Navigation.PushAsync(new I9CitizenshipAttestationPage(Section1));
            }
            if (!result.Success)
            {
                await HandleFailedNavigationAsync(result.Exception);
            }

            await LoadingPageService.HideLoadingPageAsync();
        }

        /// <summary>
        /// After the base work, refreshes the security-question picker index and revalidates the
        /// whole section, so IsPageValid reflects the restored values.
        /// </summary>
        public override void UpdatePickerIndexes()
        {
	        base.UpdatePickerIndexes();

            UpdatePickerIndexesFromSection1Values();
			
			IsPageValid = Section1.IsEmployeeInfoSectionValid(runValidation: true); 
        }

        /// <summary>
        /// From the review flow, going back pushes a new review page built from _section1Snapshot
        /// rather than the live Section1, wrapped in the loading page. Otherwise it just pops this
        /// page.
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
