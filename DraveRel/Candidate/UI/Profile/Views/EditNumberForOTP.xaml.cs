/*
 * Lets a user edit a phone number and country code, validate it, save it through the view model
 * and flag the profile service to request an OTP. The constructor creates the view model and, on
 * iOS only, fills the country code picker early. OnAppearing attaches the bar button and picker
 * tap handlers and reloads the codes on every platform, and OnDisappearing detaches the button
 * handlers. Both the save button and the back path end in SaveNewNumber or NavigatePopout.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Core.Base;
using DraveRel.Core;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.UI.Theming;
using DraveRel.Utilities;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class EditNumberForOTP : BaseView
    {
        EditNumberVM vm;
        TapGestureRecognizer pickerTap;
        /// <summary>
        /// The handlers are kept in fields so OnDisappearing can remove the same delegate instances
        /// that SetGestures attached.
        /// </summary>
        EventHandler backAction;
        EventHandler saveAction;

        public EditNumberForOTP()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = vm = new EditNumberVM();
            SetSavedDetails();
            // Headings of 20 or more characters get a smaller font: 12 when the screen height is
            // under 600, otherwise 14; for example, a 25-character heading on a 560-high screen
            // gets 12.
            if (HeadingValue.Length >= 20)
            {
                if (App.ScreenHeight < 600)
                {
                    HeadingFontSizeValue = 12;
                }
                else
                {
                    HeadingFontSizeValue = 14;
                }
            }
        }

        void SetSavedDetails()
        {
            try
            {
                // Exceptions while filling the picker here are logged and swallowed so the page
                // can still be built.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    vm.GetDataFromBusiness();
                    cand_profile_editnumber_codePicker.TextColor = Color.Transparent;
                    cand_profile_editnumber_codePicker.ItemsSource = vm.countryCodes;
                    vm.SetSelectedPhoneCodeIndex();
                }
            }
            catch (Exception ignored)
            {
                Logger.Log("Ignored Exception", ignored);
            }
        }

        void SetGestures()
        {
            backAction = async (sender, e) => { await GoBack(); };

            LeftBarButton.Clicked += backAction;

            pickerTap = new TapGestureRecognizer();
            // One recognizer is shared by the drop-down image and the code label, so tapping
            // either one focuses the picker.
            pickerTap.Tapped += (sender, e) => { cand_profile_editnumber_codePicker.Focus(); };
            cand_profile_editnumber_dropDownImage.GestureRecognizers.Add(pickerTap);
            saveAction = async (sender, e) => { await SaveNewNumber(); };
            RightBarButton.Clicked += saveAction;
            CountryCodePickerTapped.GestureRecognizers.Add(pickerTap);
        }

        async Task SaveNewNumber()
        {
            try
            {

                if (ValidatePhoneNumber())
                {
                    // After validation passes, the page closes whether or not anything changed;
                    // only a changed number is saved and raises the OTP flag.
                    if (vm.CheckIfNumberUpdated())
                    {
                        vm.SaveNewNumber();
                        ProfileService.Instance().shouldRequestOTP = true;
                    }
                    await NavigatePopout();
                }
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
            }
        }

        bool ValidatePhoneNumber()
        {
            // The border is reset to its normal colour before each check, so a colour left by an
            // earlier error is cleared.
            cand_profile_editnumber_mobileNumberBoxView.Color = ResourceManager.Instance.GetColor("zircon");
            // Only -3 and -99 are treated as errors, each with its own message; any other value
            // passes.
            int flag = vm.ValidateMobileNumber();
            if (flag.Equals(-3))
            {
                cand_profile_editnumber_mobileNumberBoxView.Color = Colors.LabelColorErrorMessage;
                cand_profile_editnumber_errorLabel.IsVisible = true;
                cand_profile_editnumber_errorLabel.Text = Localize.GetString("res_can_profile_createprofile_editphoneError");
                return false;
            }
            if (flag.Equals(-99))
            {
                cand_profile_editnumber_mobileNumberBoxView.Color = Colors.LabelColorErrorMessage;
                cand_profile_editnumber_errorLabel.IsVisible = true;
                cand_profile_editnumber_errorLabel.Text = Localize.GetString("res_cand_mobno");
                return false;
            }
            return true;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            SetGestures();
            cand_profile_editnumber_codePicker.TextColor = Color.Transparent;
            try
            {
                // If loading the codes fails, the error is shown and the page closes.
                cand_profile_editnumber_mobileNumberEntry.Focus();
                vm.GetDataFromBusiness();
                cand_profile_editnumber_codePicker.ItemsSource = vm.countryCodes;
                vm.SetSelectedPhoneCodeIndex();
            }
            catch (Exception ex)
            {
                Logger.Log("EditNumberOTP", ex);
                await HandleExceptionAlert(ex);
                await NavigatePopout();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LeftBarButton.Clicked -= backAction;
            RightBarButton.Clicked -= saveAction;
            CountryCodePickerTapped.GestureRecognizers.Remove(pickerTap);
        }

        public async Task GoBack()
        {
            // An unchanged number closes the page without asking. A changed one prompts the user:
            // yes runs the normal save, which leaves the page open if validation fails, and no
            // closes the page without saving.
            if (vm.CheckIfNumberUpdated())
            {
                if (await DisplayAlert("", Localize.GetString("res_can_profile_createprofile_editphoneSavePrompt"),
                        Localize.GetString("res_can_profile_availability_applyall_alert_yes"),
                        Localize.GetString("res_can_profile_availability_applyall_alert_no")))
                {
                    await SaveNewNumber();
                }
                else
                {
                    await NavigatePopout();
                }
            }
            else
            {
                await NavigatePopout();
            }
        }
    }
}
