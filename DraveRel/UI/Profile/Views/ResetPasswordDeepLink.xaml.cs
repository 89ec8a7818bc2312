/*
 * Handles the reset-password screen opened from a deep link: the user types a new password twice,
 * and the page validates it and then asks the view model to reset it. After that it requests a
 * reset OTP for the phone number held by the profile service and moves to the OTP screen.
 * OnAppearing wires the handlers, clears the fields and attaches TextChanged handlers.
 * OnDisappearing removes the gesture recognizers and TextChanged handlers, while the entry flag
 * keeps the submit, Completed and back Clicked handlers from being added more than once. A
 * language picker is shown only when the view model returns at least one supported language.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.Utilities;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.Profile.Views;
using System.Text.RegularExpressions;
using DraveRel.UI.Theming;
using Core.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveRel.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResetPasswordDeepLink : BaseView
    {
        /// <summary>
        /// The view model is the binding context, so NewPassword and ConfirmNewPassword read in
        /// ResetNewPassword come from the two entries through XAML bindings.
        /// </summary>
        ResetPasswordDeepLinkVM vm;
        /// <summary>
        /// These are recreated on every appearance so OnDisappearing can remove exactly the
        /// instances that OnAppearing added.
        /// </summary>
        TapGestureRecognizer tapOnBackButton, tapOnNewPswd, tapOnConfirmPswd;
        /// <summary>
        /// selectLanguageClicked stops repeated clicks from refocusing the picker while it is open,
        /// and UnfocusedItem clears it. entryHandlersAttached lets the one-time handlers in
        /// SetClickandTapEvents be attached only on the first appearance.
        /// </summary>
        bool selectLanguageClicked, entryHandlersAttached;

        public ResetPasswordDeepLink()
        {
            InitializeComponent();
            vm = new ResetPasswordDeepLinkVM();
            BindingContext = vm;
            NavigationPage.SetHasNavigationBar(this, false);


            // Only Android gets a fixed back-button height of 35; other platforms keep the XAML
            // value.
            if (Device.RuntimePlatform.Equals("Android"))
            {
                cand_profile_resetPassword_backBtn.HeightRequest = 35;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            SetClickandTapEvents();
            // Clearing the entries happens before the TextChanged handlers are attached below, so
            // emptying them does not run the validation handlers.
            ResetFields();
            // This also enables the submit button, whatever the validators report, until the first
            // keystroke updates it.
            DisableActivityIndicator();
            cand_profile_resetPassword_PswdEntry.TextChanged += Changed2;
            cand_profile_resetPassword_confirmPswdEntry.TextChanged += Changed;
            SetLanguageSelection();
        }

        /// <summary>
        /// Runs on confirm-password edits. The submit button follows the confirm validator, the
        /// global error and the red highlight are cleared, and the confirm field's inline error
        /// label is shown while the new-password one is hidden.
        /// </summary>
        void Changed(object sender, TextChangedEventArgs e)
        {
            if (confirmPasswordValidator.IsSubmitButtonEnable)
            {
                cand_profile_resetPassword_submitBtn.IsEnabled = true;
            }
            else
            {
                cand_profile_resetPassword_submitBtn.IsEnabled = false;
            }

            cand_profile_resetPassword_errorLabel.IsVisible = false;
            cand_profile_resetPassword_errorLabel.Text = "";
            // Both highlight lines go back to the neutral color so an earlier mismatch error does
            // not stay red while the user retypes.
            cand_profile_resetPassword_confirmPswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_resetPassword_PswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_resetPassword_confirmPswdBoxView1.IsVisible = false;
            cand_profile_resetPassword_confirmPswdBoxView.IsVisible = true;

            cand_profile_newPassword_errorLabel.IsVisible = false;
            cand_profile_confirmPassword_errorLabel.IsVisible = true;
        }

        /// <summary>
        /// Mirror of Changed for the new-password entry: the submit button follows the new-password
        /// validator, and only that field's inline error label is made visible.
        /// </summary>
        void Changed2(object sender, TextChangedEventArgs e)
        {
            if (newPasswordValidator.IsSubmitButtonEnable)
            {
                cand_profile_resetPassword_submitBtn.IsEnabled = true;
            }
            else
            {
                cand_profile_resetPassword_submitBtn.IsEnabled = false;
            }

            cand_profile_resetPassword_errorLabel.IsVisible = false;
            cand_profile_resetPassword_errorLabel.Text = "";
            cand_profile_resetPassword_confirmPswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_resetPassword_PswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_resetPassword_PswdBoxView1.IsVisible = false;
            cand_profile_resetPassword_PswdBoxView.IsVisible = true;

            cand_profile_confirmPassword_errorLabel.IsVisible = false;
            cand_profile_newPassword_errorLabel.IsVisible = true;
        }

        /// <summary>
        /// Removes exactly the recognizer instances created in SetClickandTapEvents, plus both
        /// TextChanged handlers. Without this, each new appearance would stack another handler on
        /// the same controls.
        /// </summary>
        protected override void OnDisappearing()
        {
            cand_profile_resetPassword_backBtn.GestureRecognizers.Remove(tapOnBackButton);
            cand_profile_resetPassword_newPswdGrid.GestureRecognizers.Remove(tapOnNewPswd);
            cand_profile_resetPassword_confirmNewPswdGrid.GestureRecognizers.Remove(tapOnConfirmPswd);

            cand_profile_resetPassword_PswdEntry.TextChanged -= Changed2;
            cand_profile_resetPassword_confirmPswdEntry.TextChanged -= Changed;
            base.OnDisappearing();

        }

        public void SetClickandTapEvents()
        {
            tapOnBackButton = new TapGestureRecognizer();
            tapOnNewPswd = new TapGestureRecognizer();
            tapOnConfirmPswd = new TapGestureRecognizer();
            tapOnBackButton.Tapped += (sender, e) => { GoBack(); };
            cand_profile_resetPassword_backBtn.GestureRecognizers.Add(tapOnBackButton);
            tapOnNewPswd.Tapped += (sender, e) => { cand_profile_resetPassword_PswdEntry.Focus(); };
            cand_profile_resetPassword_newPswdGrid.GestureRecognizers.Add(tapOnNewPswd);
            tapOnConfirmPswd.Tapped += (sender, e) => { cand_profile_resetPassword_confirmPswdEntry.Focus(); };
            cand_profile_resetPassword_confirmNewPswdGrid.GestureRecognizers.Add(tapOnConfirmPswd);
            // This Completed handler sits before the guard, so it is added on every call; pressing
            // return in the first field moves focus to the confirm field.
            cand_profile_resetPassword_PswdEntry.Completed += (sender, e) => { cand_profile_resetPassword_confirmPswdEntry.Focus(); };

            // Submit, confirm-field Completed and back Clicked are never unsubscribed, so
            // attaching them again on a later appearance would run ResetNewPassword or GoBack
            // several times per action.
            if (entryHandlersAttached)
                return;
            entryHandlersAttached = true;
            cand_profile_resetPassword_confirmPswdEntry.Completed += async (sender, e) =>
            {

                await ResetNewPassword();
            };
            cand_profile_resetPassword_submitBtn.Clicked += async (sender, e) =>
            {
                await ResetNewPassword();
            };
            cand_profile_resetPassword_backBtn.Clicked += (sender, e) =>
            {
                GoBack();
            };
        }

        /// <summary>
        /// Disabling submit while the request runs blocks a second tap from starting another reset.
        /// </summary>
        public void EnableActivityIndicator()
        {
            cand_profile_resetPassword_submitBtn.IsEnabled = false;
            cand_profile_resetPassword_activityInd.IsRunning = true;
            cand_profile_resetPassword_activityInd.IsEnabled = true;
        }

        public void DisableActivityIndicator()
        {
            cand_profile_resetPassword_submitBtn.IsEnabled = true;
            cand_profile_resetPassword_activityInd.IsRunning = false;
            cand_profile_resetPassword_activityInd.IsEnabled = false;
        }

        public async void GoBack()
        {
            DraveRel.Utilities.Configuration.UpdateConfigValue("dynamicLinkSource", string.Empty);// To maintain flow if app is killed at ResetPassword deepLink
            await NavigateToNextPage(new WelcomeScreen());
        }

        /// <summary>
        /// Checks run in this order: both fields non-empty, both equal, length at least 6, then at
        /// least one digit and one uppercase letter. Each failure puts its own localized message in
        /// the error label, marks the fields red and returns without calling the view model. For
        /// example, "Abc1" fails on length, "abcdef1" fails the pattern, and "abcD1f" passes.
        /// </summary>
        public async Task ResetNewPassword()
        {
            try
            {
                // The error label and the highlight lines are shown and reset to neutral before
                // validation, so only the current attempt's error is displayed.
                cand_profile_resetPassword_errorLabel.IsVisible = true;

                cand_profile_resetPassword_errorLabel.Text = "";
                cand_profile_resetPassword_confirmPswdBoxView1.IsVisible = true;
                cand_profile_resetPassword_PswdBoxView1.IsVisible = true;

                cand_profile_resetPassword_confirmPswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
                cand_profile_resetPassword_PswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");

                if (!string.IsNullOrEmpty(vm.NewPassword) && !string.IsNullOrEmpty(vm.ConfirmNewPassword))
                {
                    if (vm.NewPassword.Equals(vm.ConfirmNewPassword))
                    {
                        // The exact-match check above runs first, so "Ab1" typed in both fields
                        // reaches this length branch, while "Ab1" against "Ab2" gets the mismatch
                        // message.
                        if (vm.NewPassword.Length < 6)
                        {
                            cand_profile_resetPassword_errorLabel.Text = Localize.GetString("res_cand_profile_invalidpwdlen");
                            cand_profile_resetPassword_errorMsg.Text = "";
                            cand_profile_resetPassword_confirmPswdBoxView.Color = Colors.LabelColorErrorMessage;
                            cand_profile_resetPassword_PswdBoxView.Color = Colors.LabelColorErrorMessage;
                            return;
                        }

                        else if (Regex.IsMatch(vm.NewPassword, @"^(.*[0-9].*[A-Z].*)|(.*[A-Z].*[0-9].*)$"))
                        {

                            // The reset call is made without awaiting. The OTP is then requested
                            // for the phone number held from the validated deep link, and the page
                            // moves to the OTP screen.
                            EnableActivityIndicator();
                            vm.ResetPassword();
                            string phoneNumber = ProfileService.Instance().ValidateDeepLinkModel.PhoneNumber.ToString();
                            ProfileService.Instance().RequestOTP(OTPEventType.ResetPassword, phoneNumber); 
                            DisableActivityIndicator();
                            await NavigateToNextPage(new OTPSingleScreen(false,false));
                        }
                        else
                        {
                            cand_profile_resetPassword_errorLabel.Text = Localize.GetString("res_cand_profile_invalidpwd");
                            cand_profile_resetPassword_errorMsg.Text = "";
                            cand_profile_resetPassword_confirmPswdBoxView1.Color = Colors.LabelColorErrorMessage;
                            cand_profile_resetPassword_PswdBoxView1.Color = Colors.LabelColorErrorMessage;
                            return;
                        }

                    }
                    else
                    {
                        cand_profile_resetPassword_errorLabel.Text = Localize.GetString("res_cand_profile_forgotpwd_1");
                        cand_profile_resetPassword_errorMsg.Text = "";
                        cand_profile_resetPassword_confirmPswdBoxView1.Color = Colors.LabelColorErrorMessage;
                        cand_profile_resetPassword_PswdBoxView1.Color = Colors.LabelColorErrorMessage;
                        return;

                    }
                }
                else
                {
                    cand_profile_resetPassword_errorLabel.Text = Localize.GetString("res_cand_profile_forgotpwd_2");
                    cand_profile_resetPassword_errorMsg.Text = "";
                    cand_profile_resetPassword_confirmPswdBoxView1.Color = Colors.LabelColorErrorMessage;
                    cand_profile_resetPassword_PswdBoxView1.Color = Colors.LabelColorErrorMessage;
                    return;

                }
            }
            catch (Exception exe)
            {
                // Any exception is logged at Fatal level and shown in an alert. The activity
                // indicator is then turned off, which also re-enables submit for a retry.
                Logger.Log("ChangePassword", exe, AppLogLevel.Fatal, ErrorInducedIn.Application);
                await HandleExceptionAlert(exe, false, ErrorInducedIn.Application);
                DisableActivityIndicator();

            }
        }

        /// <summary>
        /// Clears both entries and the global error message and puts both highlight lines back to
        /// the neutral color. Visibility of the box views and error labels is left as it is.
        /// </summary>
        public void ResetFields()
        {
            cand_profile_resetPassword_PswdEntry.Text = "";
            cand_profile_resetPassword_confirmPswdEntry.Text = "";

            cand_profile_resetPassword_errorLabel.Text = "";
            cand_profile_resetPassword_PswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_resetPassword_confirmPswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
        }

        void SetLanguageSelection()
        {
            try
            {
                // A null list changes nothing, so the button keeps its XAML visibility. An empty
                // list hides the language button and its image.
                var items = vm.GetSupportedLanguages();
                if (items != null)
                {
                    if (items.Count >= 1)
                    {
                        cand_profile_changePassword_languageBtnImage.IsVisible = true;
                        cand_profile_changePassword_languageBtn.IsVisible = true;
                        cand_supportLanguages.ItemsSource = items;
                        // The click handler is added here on each appearance where languages
                        // exist, and it is not removed in OnDisappearing.
                        cand_profile_changePassword_languageBtn.Clicked += RightBarButton_Clicked;
                    }
                    else
                    {
                        cand_profile_changePassword_languageBtnImage.IsVisible = false;
                        cand_profile_changePassword_languageBtn.IsVisible = false;
                    }
                }
            }
            catch (Exception exe)
            {

                Logger.Log("SetLanguageSelection", exe, AppLogLevel.Error, ErrorInducedIn.View);
            }


        }
        /// <summary>
        /// When the language picker loses focus, its selected index is passed to the view model and
        /// the flag is cleared so the button can open the picker again. SetPage is then called on
        /// the view model.
        /// </summary>
        void UnfocusedItem(object sender, FocusEventArgs e)
        {
            vm.SetLanguage(((sender as MyPicker)).SelectedIndex);
            selectLanguageClicked = false;
            
            vm.SetPage();
        }

        void RightBarButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (!selectLanguageClicked)
                {
                    // Focusing the picker is what opens its selection UI. The flag blocks further
                    // clicks until UnfocusedItem runs.
                    cand_supportLanguages.Focus();
                    selectLanguageClicked = true;
                }
            }
            catch (Exception exe)
            {
                // The flag is also set on failure, so later clicks do nothing until the picker
                // loses focus and UnfocusedItem resets it.
                selectLanguageClicked = true;
                Logger.Log("RightBarButton_Clicked", exe, AppLogLevel.Error, ErrorInducedIn.View);

            }
        }
    }
}
