/*
 * Code-behind for the candidate "create profile" page. The constructor builds the view model and
 * adjusts layout: it tunes sizes on Android, hides rows the view model marks invisible, and reads
 * saved profile details from ProfileService. OnAppearing wires the tap, click and completion
 * handlers, then calls the view model's async lead-source check while a busy indicator blocks
 * input. The view model (vm), which is also the BindingContext, holds the form values and
 * validation. The page itself only moves focus, shows a fixed set of localized error messages, and
 * colours each field's underline BoxView by the validation results.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Core.Base;
using Core;
using DraveRel;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Core.DependencyServices;
using DraveRel.Candidate.Business;
using DraveRel.Utilities;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class CreateProfile : BaseView
    {
        /// <summary>
        /// Invoked by TriggerSocialCallback with this page as sender; it is assigned only when the
        /// constructor receives a non-null callback, so otherwise it stays null and the invocation
        /// is skipped.
        /// </summary>
        EventHandler RegisterSocialCallback;
        private CreateProfileVM vm;

        /// <summary>
        /// Profile details read once from the ProfileService singleton in the constructor; the
        /// constructor checks for null before reading IsSocialAccount or DateOfBirth from it.
        /// </summary>
        CandidateProfileDetails data;

        // Variable initialization for Tap gesture.
        TapGestureRecognizer pickerTap, tapOnFirstName, tapOnLastName, tapOnDob;

        // Variable initialization for EventHandllers.
        EventHandler DOBPickerClicked, firstNameClicked, lastNameClicked, dobClicked,NextButtonClicked,BackbuttonClicked, dobImageClicked, dropDownClicked;

        //Constructor
        public CreateProfile(EventHandler RegisterSocialCallbacks=null)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The same view model instance backs both the XAML bindings and every vm call in this
            // class, so it must exist before SetUIForRegistrationFlow and the visibility checks
            // below run.
            BindingContext = vm = new CreateProfileVM();
            cand_profile_createprofile_dobPicker.TextColor = Color.Silver;
            SetUIForRegistrationFlow();

            // Asks the platform IsaveToDisk service to delete "profileimage.jpeg", so each new
            // page starts without a file of that name on disk.
            DependencyService.Get<IsaveToDisk>().DeleteFileFromDisk("profileimage.jpeg");

            if (RegisterSocialCallbacks != null)
            {
                RegisterSocialCallback = RegisterSocialCallbacks;
            }

            if (Device.RuntimePlatform == "Android")
            {
                cand_profile_createprofile_dropDownImage.HeightRequest = 20;
                cand_profile_createprofile_errorMsgLabel.Margin = new Thickness(0, -5, 0, 0);
                cand_profile_createprofile_dobPicker.Margin = new Thickness(0, 0, 0, -2);
                // Star weights 4.5, 4.5 and 1 split each field grid into 45%, 45% and 10% of its
                // height, e.g. a 60-unit grid gets rows of 27, 27 and 6.
                firstNameGrid.RowDefinitions[0].Height = new GridLength(4.5, GridUnitType.Star);
                firstNameGrid.RowDefinitions[1].Height = new GridLength(4.5, GridUnitType.Star);
                firstNameGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);
                lastNameGrid.RowDefinitions[0].Height = new GridLength(4.5, GridUnitType.Star);
                lastNameGrid.RowDefinitions[1].Height = new GridLength(4.5, GridUnitType.Star);
                lastNameGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);
                dobGrid.RowDefinitions[0].Height = new GridLength(4.5, GridUnitType.Star);
                dobGrid.RowDefinitions[1].Height = new GridLength(4.5, GridUnitType.Star);
                dobGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);
                genderGrid.RowDefinitions[0].Height = new GridLength(4.5, GridUnitType.Star);
                genderGrid.RowDefinitions[1].Height = new GridLength(4.5, GridUnitType.Star);
            }

            data = ProfileService.Instance().ProfileDetails;
            if (data != null)
            {
                // For a social account the back button and its image are both hidden.
                if (data.IsSocialAccount == true)
                {
                    cand_profile_createprofile_backBtn.IsVisible = false;
                    cand_profile_createprofile_backBtnImage.IsVisible = false;
                }
            }

            cand_profile_createprofile_errorImg.IsVisible = false;
            if (data != null) {
                // The picker date is taken from vm.DateOfBirth only when saved details exist and
                // have a non-empty DateOfBirth; in every other case the picker text is set to
                // Silver.
                if (string.IsNullOrEmpty(data.DateOfBirth))
                {
                    cand_profile_createprofile_dobPicker.TextColor = Color.Silver;
                }
                else
                {
                    cand_profile_createprofile_dobPicker.Date = vm.DateOfBirth;
                }
            }
            else
            {
                cand_profile_createprofile_dobPicker.TextColor = Color.Silver;
            }
            // A create-label text longer than 28 characters drops the font size to 15.
            if (cand_profile_createprofile_createLabel.Text.Length>28)
            {
                cand_profile_createprofile_createLabel.FontSize = 15;
            }
            SetSavedPhoneCodes();
            // Limits the selectable birth date to the range from 100 years before now up to today.
            cand_profile_createprofile_dobPicker.MinimumDate = DateTime.Now.AddYears(-100);
            cand_profile_createprofile_dobPicker.MaximumDate = DateTime.Today;
            // Collapses grid row 2 (date of birth) and row 3 (mobile number) to zero absolute
            // height when the view model marks them hidden; SetLeadSourceUI later checks
            // visibility again through the view model's properties.
            if (vm.isDOBVisible == false) {
                cand_profile_createprofile_childGrid.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Absolute);
            }
            if(vm.IsMobilenumberVisible == false)
            {
                cand_profile_createprofile_childGrid.RowDefinitions[3].Height = new GridLength(0, GridUnitType.Absolute);
            }
            if (Device.RuntimePlatform == "Android")
            {
                cand_profile_createprofile_codePicker.WidthRequest = 35;
                cand_profile_createprofile_codePickerValue.WidthRequest = 35;
            }
            SetLeadSourceUI();
        }
        /// <summary>
        /// Asks the view model to decide whether the mobile number is shown; this runs before the
        /// IsMobilenumberVisible checks that hide row 3 and route focus from the last name.
        /// </summary>
        private void SetUIForRegistrationFlow() {
            vm.SetMobilenumberVisible();
        }

        /// <summary>
        /// Collapses the gender, date-of-birth and mobile rows (4, 2, 3) when hidden, and moves
        /// their space into the star weight of spacing row 6. Each hidden row adds 13.84 to the
        /// base 17.83. With two rows hidden, the weight is 17.83 + 2 × 13.84 = 45.51.
        /// </summary>
        private void SetLeadSourceUI()
        {
            double LeadSourceBottomMargin = 17.83;
            if (vm.IsGenderVisible == false)
            {
                cand_profile_createprofile_childGrid.RowDefinitions[4].Height = new GridLength(0, GridUnitType.Star);
                LeadSourceBottomMargin += 13.84;
            }
            if (vm.IsDOBVisible == false)
            {
                cand_profile_createprofile_childGrid.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Star);
                LeadSourceBottomMargin += 13.84;
            }

            if (vm.IsMobilenumberVisible == false)
            {
                cand_profile_createprofile_childGrid.RowDefinitions[3].Height = new GridLength(0, GridUnitType.Star);
                LeadSourceBottomMargin += 13.84;
            }
            cand_profile_createprofile_childGrid.RowDefinitions[6].Height = new GridLength(LeadSourceBottomMargin, GridUnitType.Star);
        }

        void Handle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flag passed to SaveSelectedLeadSource is the lead-source picker's focus state
            // when the selection changes: false when it is not focused, true when it is.
            if (!cand_createProfile_hearAboutEvvatra_picker.IsFocused)
            {
                vm.SaveSelectedLeadSource(isHearAboutEVVATRA: false);
            }
            else {
                vm.SaveSelectedLeadSource(isHearAboutEVVATRA: true);
            }
            
        }
      
        /// <summary>
        /// Raises the stored social-registration callback if one was supplied, then always clears
        /// the enrollment lead selection, even when there is no callback.
        /// </summary>
        void TriggerSocialCallback() {

            if (RegisterSocialCallback != null)
            {
                RegisterSocialCallback(this, new EventArgs());

            }
            //Reset pickers
            vm.ClearEnrollmentLeadSelection();

        }


        // Setting the CountrycodePicker from the saved phone codes.
        void SetSavedPhoneCodes()
        {
            
            // Country codes are loaded first, then the phone code list is built, and only then is
            // vm.countryCodes bound to the picker. Any exception is logged and swallowed, so the
            // constructor continues and the picker may have no items.
            try
            {
                cand_profile_createprofile_codePicker.TextColor = Color.White;
                vm.GetCountryCodes();
                vm.SetPhoneCodeList();
                cand_profile_createprofile_codePicker.ItemsSource = vm.countryCodes;  
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex, AppLogLevel.Error);
            }
        }

        // On Appering the page we are setting the EventHandlers for all the Clicked and Taped features. 
        protected override async void OnAppearing()
        {
            // Each time the page appears, the next button is re-enabled and handlers are attached.
            // Focus goes to the first-name entry only when it is empty.
            base.OnAppearing();
            cand_profile_createprofile_codePicker.TextColor = Color.Transparent;
            cand_profile_createprofile_nextBtn.IsEnabled = true;
            SetClickandTapEvents();
            unfocusControls();
            if (string.IsNullOrEmpty(cand_profile_createprofile_firstNameEntry.Text))
                cand_profile_createprofile_firstNameEntry.Focus();
            else 
                unfocusControls();
            // A new gesture recognizer is made on every appearance; its Tapped handler focuses the
            // country code picker through PickerTaped. OnDisappearing removes this instance from
            // CountryCodePickerTapped.
            pickerTap = new TapGestureRecognizer();
            DOBPickerClicked = (sender, e) =>
            {
                PickerTaped();
            };
            pickerTap.Tapped += DOBPickerClicked;
            // Input is blocked while the lead source is checked and phone details are restored.
            // HideBusyIndicator runs after the try/catch, so input is re-enabled after an error is
            // logged and alerted as well as on success. UpdateDocuments runs last.
            DisplayBusyIndicator();
            try
            {
                await vm.CheckLeadSourceAsync();
                vm.SetPhoneDetailsIfComingBackFromEdit();
            }
            catch (Exception ex)
            {
                Logger.Log("CreateProfile", ex);
                await HandleExceptionAlert(ex);
            }
            HideBusyIndicator();
            vm.UpdateDocuments();
        }

        //Click method for the country code picker
        public void PickerTaped()
        {
            cand_profile_createprofile_codePicker.Focus();
        }

        // Assigning TapClicked Eventhandlers for the Controls
        public void SetClickandTapEvents()
        {
            // Next runs GoToOtpVerification and Back runs GoBack. Both are async lambdas kept in
            // fields, so the same delegate references are available for later removal.
            NextButtonClicked = async (sender, e) =>
            {
                await GoToOtpVerification();
            };
            cand_profile_createprofile_nextBtn.Clicked += NextButtonClicked;
            BackbuttonClicked = async (sender, e) => {
                await GoBack();
            };
            cand_profile_createprofile_backBtn.Clicked += BackbuttonClicked;
            // Tapping anywhere on the first-name, last-name or date-of-birth grid focuses that
            // grid's input control, not only a tap on the control itself.
            tapOnFirstName = new TapGestureRecognizer();
            firstNameClicked = (sender, e) =>    
            {
                cand_profile_createprofile_firstNameEntry.Focus();
            };
            tapOnFirstName.Tapped += firstNameClicked;
            firstNameGrid.GestureRecognizers.Add(tapOnFirstName);
            tapOnLastName = new TapGestureRecognizer();
            lastNameClicked = (sender, e) =>   
            {
                cand_profile_createprofile_lastNameEntry.Focus();
            };
            tapOnLastName.Tapped += lastNameClicked;
            lastNameGrid.GestureRecognizers.Add(tapOnLastName);
            tapOnDob = new TapGestureRecognizer();
            dobClicked = (sender, e) =>     
            {
                cand_profile_createprofile_dobPicker.Focus();
            };
            tapOnDob.Tapped += dobClicked;
            dobGrid.GestureRecognizers.Add(tapOnDob);

            // The keyboard "done" action moves from first name to last name. From last name it
            // moves to the mobile number only when that field is visible; otherwise focus does not
            // move.
            cand_profile_createprofile_firstNameEntry.Completed += (sender, e) =>
            {
                   cand_profile_createprofile_lastNameEntry.Focus();
            };
            cand_profile_createprofile_lastNameEntry.Completed += (sender, e) =>
            {
                if (vm.IsMobilenumberVisible)
                {
                    cand_profile_createprofile_mobileNumberEntry.Focus();
                }
            };

            dobImageClicked = (sender, e) =>
            {
                cand_profile_createprofile_dobPicker.Focus();
            };
            cand_profile_createprofile_dobpickerImage.Clicked += dobImageClicked;
            dropDownClicked = (sender, e) =>
            {
                cand_profile_createprofile_codePicker.Focus();
            };
            cand_profile_createprofile_dropDownImage.Clicked += dropDownClicked;
            //Set Date on DobPicker when focused
            cand_profile_createprofile_dobPicker.Focused += (sender, e) => {
                AssignDefaultDate();
            };
        }
        
        // Busy Indicator used while loading. Disabling the Grid layout View, to prevent user inputs.
        private void DisplayBusyIndicator()
        {
            // Turns off the whole child grid and the back button, which sits outside it, and runs
            // the activity indicator; HideBusyIndicator reverses each of these four settings.
            cand_profile_createprofile_childGrid.IsEnabled = false;
            cand_profile_createprofile_backBtn.IsEnabled = false;
            cand_profile_createprofile_accInd.IsEnabled = true;
            cand_profile_createprofile_accInd.IsRunning = true;
        }

        // HideBusy indicator, Enables Grid layout view and enables back button and make the indicator off. (to allow user events).
        private void HideBusyIndicator()
        {
            cand_profile_createprofile_childGrid.IsEnabled = true;
            cand_profile_createprofile_backBtn.IsEnabled = true;
            cand_profile_createprofile_accInd.IsEnabled = false;
            cand_profile_createprofile_accInd.IsRunning = false;
        }

        // Assign Default Date for DateOfbirth
        public void AssignDefaultDate()
        {
            // Sets the picker date from the view model, so an opened picker shows the stored birth
            // date and not the picker's own current value.
            cand_profile_createprofile_dobPicker.Focus();
            cand_profile_createprofile_dobPicker.Date = vm.DateOfBirth;
        }

        // Removing Event Handlers to prevent memory leaks. 
        protected override void OnDisappearing()
        {
            // Removes the country-code tap recognizer and calls unSubscribe each time the page
            // disappears.
            CountryCodePickerTapped.GestureRecognizers.Remove(pickerTap);
            unSubscribe();
        }

        // Clear all the error messages.
        void ClearErrorMessages()
        {
            // Empties both error labels and hides the error icon. This undoes all of the
            // SetErrorMessage methods below, which only set these three controls.
            cand_profile_createprofile_errorLabel.Text = "";
            cand_profile_createprofile_errorMsgLabel.Text = "";
            cand_profile_createprofile_errorImg.IsVisible = false;
        }

        /// <summary>
        /// Resets all four field underlines to the theme colour "zircon", undoing any error
        /// colouring set by ChangeColorOnError.
        /// </summary>
        private void SetDefaultColorforEntries() {
            cand_profile_createprofile_firstNameBoxView.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
            cand_profile_createprofile_lastNameBoxView.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
            cand_profile_createprofile_dobBoxView.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
            cand_profile_createprofile_mobileNumberBoxView.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
        }
        // Change color for boxview
        private void ChangeColorOnError() {
            // Each underline turns to the error colour only for its own validation result: first
            // name on -1, last name on -2, mobile on -3, date of birth on -7. The date-of-birth
            // line is also marked whenever the picker's DefaultText is not empty. These checks
            // only set colours and never reset them.
            if (vm.ValidateFirstName().Equals(-1))
            {
                cand_profile_createprofile_firstNameBoxView.Color = Colors.LabelColorErrorMessage;
            }
            if (vm.ValidateLastName().Equals(-2))
            {
                cand_profile_createprofile_lastNameBoxView.Color = Colors.LabelColorErrorMessage;
            }
            if(vm.ValidateMobileNumber().Equals(-3))
            {
                cand_profile_createprofile_mobileNumberBoxView.Color = Colors.LabelColorErrorMessage;
            }
            if(vm.ValidateDob().Equals(-7) || !string.IsNullOrEmpty(cand_profile_createprofile_dobPicker.DefaultText))
            {
                cand_profile_createprofile_dobBoxView.Color = Colors.LabelColorErrorMessage;
            }
        }
        // General Error
        public void SetErrorMessage()
        {
            // Every error method below sets the same "res_cand_Error" heading and shows the icon.
            // They differ only in the resource key for the detail text, here "res_cand_allfields".
            cand_profile_createprofile_errorLabel.Text = Localize.GetString("res_cand_Error");
            cand_profile_createprofile_errorMsgLabel.Text = Localize.GetString("res_cand_allfields");
            cand_profile_createprofile_errorImg.IsVisible = true;
        }

        // DateOfBirth Error message (age limit)
        public void SetErrorMessageDOB()
        {
            cand_profile_createprofile_errorLabel.Text = Localize.GetString("res_cand_Error");
            cand_profile_createprofile_errorMsgLabel.Text = Localize.GetString("res_cand_dateOfBirth");
            cand_profile_createprofile_errorImg.IsVisible = true;
        }

        // Mobilenumber minimum length Error message
        public void SetErrorMessageLength()
        {
            cand_profile_createprofile_errorLabel.Text = Localize.GetString("res_cand_Error");
            cand_profile_createprofile_errorMsgLabel.Text = Localize.GetString("res_cand_mobno");
            cand_profile_createprofile_errorImg.IsVisible = true;
        }

        // FirstName error Message
        public void SetErrorMessageFirstNameValidation()
        {
            cand_profile_createprofile_errorLabel.Text = Localize.GetString("res_cand_Error");
            cand_profile_createprofile_errorMsgLabel.Text = Localize.GetString("res_cand_Firstname");
            cand_profile_createprofile_errorImg.IsVisible = true;
        }

        // Lastname error Message
        public void SetErrorMessageLastNameValidation()
        {
            cand_profile_createprofile_errorLabel.Text = Localize.GetString("res_cand_Error");
            cand_profile_createprofile_errorMsgLabel.Text = Localize.GetString("res_cand_Lastname");
            cand_profile_createprofile_errorImg.IsVisible = true;
        }

        // First and Last Name error Message
        public void SetErrorMessageFirstandLastNameValidation()
        {
            cand_profile_createprofile_errorLabel.Text = Localize.GetString("res_cand_Error");
            cand_profile_createprofile_errorMsgLabel.Text = Localize.GetString("res_cand_bothname");
            cand_profile_createprofile_errorImg.IsVisible = true;
        }
    }
}
