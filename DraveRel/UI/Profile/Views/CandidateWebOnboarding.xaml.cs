/*
 * Code-behind for a Xamarin.Forms page where a candidate sets a new password and can open the
 * terms and privacy pages. The constructor binds a fresh view model and asks it for consent
 * documents for the configured candidate type. OnAppearing clears the form and subscribes the
 * entry handlers, and OnDisappearing removes them, so the two must stay paired. On submit,
 * ResetNewPassword checks that both passwords are filled and equal. GoToOTPChangePwd then calls
 * the view model's ChangePassword, requests a password-reset OTP for the deep-link phone number
 * and pushes the OTP screen.
 */
using System;
using System.Diagnostics;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core.CustomControls;
using DraveRel.UI.Profile.ViewModels;
using System.Threading.Tasks;
using DraveRel.Candidate.UI.CandidateSettings.Views;
using Core;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Core;

namespace DraveRel.UI.Profile.Views
{
    public partial class CandidateWebOnboarding : global::Core.Base.BaseView
    {
        /// <summary>
        /// The view model is created once per page and set as BindingContext; ValidatePasswords
        /// reads NewPassword and ConfirmNewPassword from it rather than from the entries.
        /// </summary>
        CandidateWebOnboardingVM vm;

        public CandidateWebOnboarding()
        {
            HeadingValue = Localize.GetString("res_can_login_welcome_screen_msg_new");
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            vm = new CandidateWebOnboardingVM();
            BindingContext = vm;
            // The localized title is a format string, and the configured candidate name fills its
            // placeholder.
            cand_webonboarding_name.Text = string.Format(Localize.GetString("res_cand_OnboardingTitle"), Configuration.GetConfigValue("candidateName"));
            // A failure loading consent documents is logged and swallowed, so the page is still
            // built and shown.
            try
            {
                vm.GetConsentDocuments(Configuration.GetConfigValue("candidateType"));
            }
            catch (Exception ex)
            {
                Logger.Log("CandidatWebOnBoarding LoadDocuments", ex, AppLogLevel.Error, ErrorInducedIn.UI);
            }

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so returning from the terms, privacy or OTP pages shows
            // empty entries and re-enables the two links that were disabled when tapped.
            ResetFields();
            // Each appearance adds one subscription per event, which OnDisappearing removes;
            // without that removal the handlers would stack and run several times per keystroke.
            SetClickandTapEvents();
        }


        public void ResetFields()
        {
            cand_webOnboarding_PswdEntry.Text = "";
            cand_webOnboarding_confirmPswdEntry.Text = "";
            cand_webOnboarding_resetPwd_errorLabel.Text = "";
            cand_webOnboarding_newPwd_BoxView1.Color = ResourceManager.Instance.GetColor("zircon");
            cand_webOnboarding_confirmPwd_BoxView1.Color = ResourceManager.Instance.GetColor("zircon");
            can_webonboardingTandC.IsEnabled = true;
            can_webonboardingPP.IsEnabled = true;


        }
        public void SetClickandTapEvents()
        {
            cand_webOnboarding_PswdEntry.Completed += FocusNext;
            cand_webOnboarding_PswdEntry.TextChanged += NewPasswordTextChanged;
            cand_webOnboarding_confirmPswdEntry.TextChanged += ConfirmPasswordTextChanged;
        }

        /// <summary>
        /// Responsible to call service and change password 
        /// </summary>
        public async void ResetNewPassword(object sender, EventArgs e)
        {
            try
            {
                // The error label and underline colours are reset before validation, so only the
                // outcome of this attempt is shown.
                cand_webOnboarding_resetPwd_errorLabel.IsVisible = true;
                (cand_webOnboarding_resetPwd_errorLabel).Text = "";
                (cand_webOnboarding_confirmPwd_BoxView1).IsVisible = true;
                cand_webOnboarding_newPwd_BoxView1.IsVisible = true;
                (cand_webOnboarding_confirmPwd_BoxView1).Color = ResourceManager.Instance.GetColor("zircon");
                (cand_webOnboarding_newPwd_BoxView1).Color = ResourceManager.Instance.GetColor("zircon");
                // For example, "abc" and "abd" show the mismatch error, while an empty confirm
                // entry shows the empty-password error; neither navigates.
                if (ValidatePasswords())
                {
                    await GoToOTPChangePwd();
                }
            }
            catch (Exception ex)
            {
                // This also catches exceptions from GoToOTPChangePwd outside its own try, such as
                // a missing deep-link phone number.
                Logger.Log("CandidatWebOnBoarding ResetNewPassword", ex, AppLogLevel.Error, ErrorInducedIn.UI);
                await HandleExceptionAlert(ex);
                // Passing true re-enables the submit grid and stops the spinner that
                // GoToOTPChangePwd started.
                EnableDisableActivityIndicator(true);
            }
        }



        /// <summary>
        /// Validates new password and confirm password
        /// </summary>
        /// <returns><c>true</c>, if passwords match with each other, <c>false</c> otherwise.</returns>
        public bool ValidatePasswords()
        {
            // The emptiness check comes first, so Equals is never called on a null NewPassword;
            // the comparison is ordinal and case-sensitive.
            if (!string.IsNullOrEmpty(vm.NewPassword) && !string.IsNullOrEmpty(vm.ConfirmNewPassword))
            {
                if (vm.NewPassword.Equals(vm.ConfirmNewPassword))
                {
                    return true;
                }
                else
                {
                    ShowErrorForPwdMismatch();
                    return false;
                }
            }
            else
            {
                ShowErrorForEmptyPwds();
                return false;
            }
        }

        /// <summary>
        /// Shows error for newpassword or confirmpassword entry and red line is shown below the respective entry box when password & confirm password does not match
        /// </summary>
        public void ShowErrorForPwdMismatch()
        {
            cand_webOnboarding_resetPwd_errorLabel.Text = Localize.GetString("res_cand_profile_forgotpwd_1");
            // The secondary message is cleared so that only one error text shows at a time.
            cand_webOnboarding_resetPwd_errorMsg.Text = "";
            cand_webOnboarding_confirmPwd_BoxView1.Color = Colors.LabelColorErrorMessage;
            cand_webOnboarding_newPwd_BoxView1.Color = Colors.LabelColorErrorMessage;
        }

        /// <summary>
        /// Shows error for newpassword or confirmpassword entry and red line is shown below the respective entry box when new password and confirmpassword entry remain empty
        /// </summary>
        public void ShowErrorForEmptyPwds()
        {
            cand_webOnboarding_resetPwd_errorLabel.Text = Localize.GetString("res_cand_profile_forgotpwd_2");
            cand_webOnboarding_resetPwd_errorMsg.Text = "";
            cand_webOnboarding_confirmPwd_BoxView1.Color = Colors.LabelColorErrorMessage;
            cand_webOnboarding_newPwd_BoxView1.Color = Colors.LabelColorErrorMessage;
        }

        public async Task GoToOTPChangePwd()
        {
            // Passing false disables the submit grid and starts the spinner while the requests
            // run.
            EnableDisableActivityIndicator(false);
            // ChangePassword is called before the OTP is requested; any failure inside it reaches
            // ResetNewPassword's catch, not the one below.
            vm.ChangePassword();
            // The phone number comes from the deep-link model held by ProfileService, not from
            // this page.
            var phoneNumber = ProfileService.Instance().ValidateDeepLinkModel.PhoneNumber.ToString();
            try
            {
               await ProfileService.Instance().RequestOTP(OTPEventType.PasswordReset, phoneNumber, false);
                // Controls are re-enabled before navigating, so they are usable if the user
                // returns to this page.
                EnableDisableActivityIndicator(true);
                await NavigateToNextPage(new OTPSingleScreen(false, false));
            }
            catch (Exception ex)
            {
                EnableDisableActivityIndicator(true);
                Logger.Log("CandidateWebOnBoarding GoToOTPChangePwd", ex, AppLogLevel.Debug, ErrorInducedIn.UI);
                await HandleExceptionAlert(ex);
            }
        }

        /// <summary>
        /// Confirms the password text changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void ConfirmPasswordTextChanged(object sender, TextChangedEventArgs e)
        {
            // Only this entry's validator decides whether the submit grid is enabled, so whichever
            // entry changed last sets the button state.
            if (confirmPasswordValidator.IsSubmitButtonEnable)
                cand_webonBoardPassword_btnGrid.IsEnabled = true;
            else
                cand_webonBoardPassword_btnGrid.IsEnabled = false;
            // Typing clears any submit-time error and restores the neutral underline colour on
            // both entries.
            cand_webOnboarding_resetPwd_errorLabel.IsVisible = false;
            cand_webOnboarding_resetPwd_errorLabel.Text = "";
            (cand_webOnboarding_confirmPwd_BoxView1).Color = ResourceManager.Instance.GetColor("zircon");
            (cand_webOnboarding_newPwd_BoxView1).Color = ResourceManager.Instance.GetColor("zircon");
            // The error underline is swapped for the plain one, and only this entry's validator
            // label is shown, hiding the other entry's label.
            cand_webOnboarding_confirmPwd_BoxView1.IsVisible = false;
            cand_webOnboarding_confirmPswd_BoxView0.IsVisible = true;
            cand_webOnboarding_newPassword_errorLabel.IsVisible = false;
            cand_webOnboarding_confirmPassword_errorLabel.IsVisible = true;
        }
        /// <summary>
        /// Password changed text changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void NewPasswordTextChanged(object sender, TextChangedEventArgs e)
        {
            // Mirrors ConfirmPasswordTextChanged, but uses the new-password validator to set the
            // submit grid state.
            if (newPasswordValidator.IsSubmitButtonEnable)
                cand_webonBoardPassword_btnGrid.IsEnabled = true;
            else
                cand_webonBoardPassword_btnGrid.IsEnabled = false;
            cand_webOnboarding_resetPwd_errorLabel.IsVisible = false;
            cand_webOnboarding_resetPwd_errorLabel.Text = "";
            (cand_webOnboarding_confirmPwd_BoxView1).Color = ResourceManager.Instance.GetColor("zircon");
            (cand_webOnboarding_newPwd_BoxView1).Color = ResourceManager.Instance.GetColor("zircon");
            // Swaps to the plain underline under the new-password entry and shows only its
            // validator label.
            cand_webOnboarding_newPwd_BoxView1.IsVisible = false;
            cand_webOnboarding_newPswd_BoxView0.IsVisible = true;
            cand_webOnboarding_confirmPassword_errorLabel.IsVisible = false;
            cand_webOnboarding_newPassword_errorLabel.IsVisible = true;
        }
        /// <summary>
        /// Focuses the next.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void FocusNext(object sender, EventArgs e)
        {
            // Pressing return in the password entry moves focus to the confirm entry.
            cand_webOnboarding_confirmPswdEntry.Focus();
        }

        /// <summary>
        /// One flag drives both controls in opposite directions: true means the button is usable
        /// and the spinner is stopped, and false means the reverse.
        /// </summary>
        public void EnableDisableActivityIndicator(bool enable)
        {

            cand_webonBoardPassword_btnGrid.IsEnabled = enable;
            cand_webOnboarding_resetPwd_activityInd.IsRunning = !enable;
            cand_webOnboarding_resetPwd_activityInd.IsEnabled = !enable;
        }

        private async void GoToTermsAndConditions(object sender, EventArgs e)
        {

            // The link is disabled before the await so that a second quick tap cannot push a
            // duplicate page; ResetFields re-enables it when this page reappears.
            if (can_webonboardingTandC.IsEnabled)
            {
                can_webonboardingTandC.IsEnabled = false;
                await NavigateToNextPage(new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.CandidateTCFromWebOnBoarding));
            }
        }
        private async void GoToPrivacyPolicy(object sender, EventArgs e)
        {

            // Same guard as the terms link, so a second tap cannot push a duplicate privacy page.
            if (can_webonboardingPP.IsEnabled)
            {
                can_webonboardingPP.IsEnabled = false;
                await NavigateToNextPage(new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.CandidatePPFromWebOnBoarding));
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back press, so the user cannot leave this page
            // that way.
            return true;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // These removals must match the subscriptions in SetClickandTapEvents one for one.
            cand_webOnboarding_PswdEntry.Completed -= FocusNext;
            cand_webOnboarding_PswdEntry.TextChanged -= NewPasswordTextChanged;
            cand_webOnboarding_confirmPswdEntry.TextChanged -= ConfirmPasswordTextChanged;
        }

    }
}
