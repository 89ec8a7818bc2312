/*
 * Runs a sign-up-by-email page that keeps the typed email in a view model. The constructor builds
 * and binds that view model, then wires grid taps, entry completion, unfocus and button handlers.
 * Completing each entry moves focus from email to password to confirm, and completing the confirm
 * field submits. GoToCreateProfile locks the inputs, has the view model validate, and checks
 * whether the email is already registered. It then either signs up and opens country selection or
 * colours the three underline box views and fills the error labels for the returned code.
 * OnAppearing reads the entry back from the view model's Email, and GoBack writes it there.
 */
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.UI.Theming;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Utilities;
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpWithEmail : global::Core.Base.BaseView
    {
        /// <summary>
        /// Created once per page instance in the constructor and shared by the bindings and every
        /// handler here, so its Email persists for as long as this page object is reused.
        /// </summary>
        SignUpWithEmailVM vm;
        public SignUpWithEmail()
        {
            InitializeComponent();
            // The page supplies its own back button, which routes through GoBack.
            NavigationPage.SetHasNavigationBar(this, false);
            this.vm = new SignUpWithEmailVM();
            BindingContext = vm;
            // Handlers are attached here rather than in OnAppearing, so reappearing does not stack
            // duplicate subscriptions.
            this.SetClickandTapEvents();
            // Only on Android is the error message label given a uniform negative margin; other
            // platforms keep the margin set in XAML.
            if(Device.RuntimePlatform == "Android")
            {
                cand_profile_signup_errorMsg.Margin = -3;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Restores whatever email the view model holds, for example one stored by GoBack.
            cand_profile_signup_emailEntry.Text = this.vm.Email;
            // Only a null email counts as empty here: an empty string takes the else branch and
            // unfocuses the entries instead of focusing the email field.
            if (this.vm.Email == null)
            {
                cand_profile_signup_emailEntry.Focus();
            }
            else
            {
                this.unfocusControls();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            cand_profile_signup_signupBtn.Clicked -= async (sender, e) => await this.GoToCreateProfile();
            cand_profile_signup_backBtn.Clicked -= async (sender, e) => await this.GoBack();
        }

        /// <summary>
        /// Each field's grid gets its own recognizer, so a tap anywhere in that grid focuses its
        /// entry.
        /// </summary>
        public void SetClickandTapEvents()
        {
            var emailStackTapped = new TapGestureRecognizer();
            var passwordStackTapped = new TapGestureRecognizer();
            var confirmPasswordStackTapped = new TapGestureRecognizer();
            emailStackTapped.Tapped += async (sender, e) => { this.cand_profile_signup_emailEntry.Focus(); };
            this.cand_profile_signup_emailGrid.GestureRecognizers.Add(emailStackTapped);
            passwordStackTapped.Tapped += async (sender, e) => { this.cand_profile_signup_pswdEntry.Focus(); };
            this.cand_profile_signup_pswdGrid.GestureRecognizers.Add(passwordStackTapped);
            confirmPasswordStackTapped.Tapped += async (sender, e) => { this.cand_profile_signup_confirmPwdEntry.Focus(); };
            this.cand_profile_signup_confirmPswdGrid.GestureRecognizers.Add(confirmPasswordStackTapped);
            this.cand_profile_signup_emailEntry.Completed += (sender, e) =>
            {
                cand_profile_signup_pswdEntry.Focus();
            };

            // Finishing the password enables the button whatever the email holds;
            // GoToCreateProfile still validates every field before anything is submitted.
            this.cand_profile_signup_pswdEntry.Completed += (sender, e) =>
            {
                this.cand_profile_signup_signupBtn.IsEnabled = true;
                this.cand_profile_signup_confirmPwdEntry.Focus();
            };

            // Pressing return on the confirm field submits directly, taking the same path as the
            // sign-up button.
            this.cand_profile_signup_confirmPwdEntry.Completed += async (sender, e) =>
            {
                this.cand_profile_signup_signupBtn.IsEnabled = true;
                await this.GoToCreateProfile();
            };

            // Each entry losing focus re-evaluates the button from vm.Email, so leaving a password
            // field can disable the button again when no email is set.
            cand_profile_signup_emailEntry.Unfocused += (sender, e) =>
            {
                CheckEnableOrDisableSignUpButton();
            };

            cand_profile_signup_pswdEntry.Unfocused += (sender, e) =>
            {
                CheckEnableOrDisableSignUpButton();
            };

            cand_profile_signup_confirmPwdEntry.Unfocused += (sender, e) =>
            {
                CheckEnableOrDisableSignUpButton();
            };

            cand_profile_signup_signupBtn.Clicked += async (sender, e) => await this.GoToCreateProfile();
            cand_profile_signup_backBtn.Clicked += async (sender, e) => await this.GoBack();
        }

        /// <summary>
        /// Copies the entry text into vm.Email before navigating back, keeping the view model's
        /// email in step with what was typed.
        /// </summary>
        public async Task GoBack()
        {
            this.vm.Email = cand_profile_signup_emailEntry.Text;
            await NavigateBackToPreviousPage();
        }

        /* 
         * GoToCreateProfile
         * method triggered/called onclick of the Sign Up button, Methods calls the view Model ValidateEntryFields()
         * method & based on the validations returned from that method the corresponding validation message is displayed to the User
         * if all the entries are valid and the email is not registered yet, the user is signed up and taken to the country selection.
         */
        public async Task GoToCreateProfile()
        {
            // Inputs are locked first so a second tap or Completed event cannot start another run
            // while the awaits below are pending; they are unlocked at the end of the method.
            DisableSignupandBackButtons();
            unfocusControls();
            ShowActivityIndicator();
            // The view model returns an int that is compared against the
            // ErrorCodeMapper.ErrorCodes values; only Success proceeds to the existence check.
            int errorCode = vm.ValidateEntryFields();
            bool emailExists = false;
            if (errorCode.Equals((int) ErrorCodeMapper.ErrorCodes.Success))
            {
                try
                {
                    // Reached only after local validation passes, so the existence lookup never
                    // runs for input that failed validation.
                    emailExists = await vm.CheckEmailExist();
                    if (errorCode.Equals((int) ErrorCodeMapper.ErrorCodes.Success) && !emailExists)
                    {
                        //Setup Validation Boxviews
                        cand_profile_signup_emailBoxView.Color = ResourceManager.Instance.GetColor("zircon");
                        cand_profile_signup_pswdBoxView.Color = ResourceManager.Instance.GetColor("zircon");
                        cand_profile_signup_confirmPwdBoxView.Color = ResourceManager.Instance.GetColor("zircon");
                        //Setup Validation Labels and Images
                        cand_profile_signup_errorLabel.Text = "";
                        cand_profile_signup_errorMsg.Text = "";
                        cand_profile_signup_errorImage.IsVisible = false;

                        try
                        {
                            // Blanks the SocialAccountUsername configuration value before this
                            // email sign-up.
                            Configuration.UpdateConfigValue("SocialAccountUsername", string.Empty);
                            // SignUp is called without awaiting, then SelectCountry is pushed.
                            this.vm.SignUp();

                            await NavigateToNextPage(new SelectCountry());
                        }
                        catch (Exception emailException)
                        {
                            Logger.Log("SignUpWithEmail", emailException);
                            // Passing true makes the alert return the user's choice: true repeats
                            // the sign-up and goes on to SelectCountry, false navigates back.
                            var selectOption = await HandleExceptionAlert(emailException, true);
                            if (selectOption)
                            {
                                this.vm.SignUp();

                                await NavigateToNextPage(new SelectCountry());
                            }
                            else
                            {
                                await NavigateBackToPreviousPage();
                            }
                        }
                    }
                    else
                    {
                        // Email already registered: the email underline turns red, the two
                        // password underlines green, and both labels show the existing-id message.
                        cand_profile_signup_emailBoxView.Color = Colors.LabelColorErrorMessage;
                        cand_profile_signup_pswdBoxView.Color = Colors.SeperatorGreenColor;
                        cand_profile_signup_confirmPwdBoxView.Color = Colors.SeperatorGreenColor;
                        cand_profile_signup_errorLabel.Text = Localize.GetString("res_cand_email_existing_id_error");
                        cand_profile_signup_errorMsg.Text = Localize.GetString("res_cand_email_existing_id_error");
                        cand_profile_signup_errorImage.IsVisible = true;
                    }
                }
                catch (Exception emailException)
                {
                    Logger.Log("SignUpWithEmail", emailException);
                    await HandleExceptionAlert(emailException);
                }
            }
            else
            {
                // Every failure code sets all three underline colours (red for the faulty fields,
                // green for the others), both label texts, and shows the error image. For
                // ValidatePswdLengthError, the password and confirm underlines turn red, the email
                // underline green, the label reads invalid password and the message gives the
                // length text.
                if (errorCode.Equals((int) ErrorCodeMapper.ErrorCodes.ValidateAllFieldsError))
                {
                    cand_profile_signup_emailBoxView.Color = Colors.LabelColorErrorMessage;
                    cand_profile_signup_pswdBoxView.Color = Colors.LabelColorErrorMessage;
                    cand_profile_signup_confirmPwdBoxView.Color = Colors.LabelColorErrorMessage;
                    cand_profile_signup_errorLabel.Text = Localize.GetString("res_cand_signup_validationAllFields");
                    cand_profile_signup_errorMsg.Text = Localize.GetString("res_cand_signup_validationAllFields");
                    cand_profile_signup_errorImage.IsVisible = true;
                }
                else if (errorCode.Equals((int) ErrorCodeMapper.ErrorCodes.ValidatePswdError))
                {
                    // Password error leaves the email green; the label keeps the generic
                    // all-fields text while the message asks for a password.
                    cand_profile_signup_emailBoxView.Color = Colors.SeperatorGreenColor;
                    cand_profile_signup_pswdBoxView.Color = Colors.LabelColorErrorMessage;
                    cand_profile_signup_confirmPwdBoxView.Color = Colors.LabelColorErrorMessage;
                    cand_profile_signup_errorLabel.Text = Localize.GetString("res_cand_signup_validationAllFields");
                    cand_profile_signup_errorMsg.Text = Localize.GetString("res_cand_signUp_errormsg_enter_password");
                    cand_profile_signup_errorImage.IsVisible = true;
                }
                else if (errorCode.Equals((int) ErrorCodeMapper.ErrorCodes.ValidateEmailFormatError))
                {
                    cand_profile_signup_emailBoxView.Color = Colors.LabelColorErrorMessage;
                    cand_profile_signup_pswdBoxView.Color = Colors.SeperatorGreenColor;
                    cand_profile_signup_confirmPwdBoxView.Color = Colors.SeperatorGreenColor;
                    cand_profile_signup_errorLabel.Text = Localize.GetString("res_cand_email_format_error");
                    cand_profile_signup_errorMsg.Text = Localize.GetString("res_cand_email_format_error");
                    cand_profile_signup_errorImage.IsVisible = true;
                }
                else if (errorCode.Equals((int) ErrorCodeMapper.ErrorCodes.ValidatePswdEmptyError))
                {
                    // Empty password: the password fields are red, and both labels use the same
                    // resource key.
                    cand_profile_signup_pswdBoxView.Color = Colors.LabelColorErrorMessage;
                    cand_profile_signup_confirmPwdBoxView.Color = Colors.LabelColorErrorMessage;
                    cand_profile_signup_emailBoxView.Color = Colors.SeperatorGreenColor;
                    cand_profile_signup_errorLabel.Text = Localize.GetString("res_cand_profile_forgotpwd_1");
                    cand_profile_signup_errorMsg.Text = Localize.GetString("res_cand_profile_forgotpwd_1");
                    cand_profile_signup_errorImage.IsVisible = true;
                }
                else if (errorCode.Equals((int) ErrorCodeMapper.ErrorCodes.ValidatePswdLengthError))
                {
                    cand_profile_signup_pswdBoxView.Color =
                        Colors.LabelColorErrorMessage;
                    cand_profile_signup_confirmPwdBoxView.Color =
                        Colors.LabelColorErrorMessage;
                    cand_profile_signup_emailBoxView.Color =
                        Colors.SeperatorGreenColor;
                    cand_profile_signup_errorLabel.Text =
                        Localize.GetString("res_cand_profile_invalidpwd");
                    cand_profile_signup_errorMsg.Text =
                        Localize.GetString("res_cand_profile_invalidpwdlen");
                    cand_profile_signup_errorImage.IsVisible = true;
                }
                else if (errorCode.Equals((int) ErrorCodeMapper.ErrorCodes.ValidateReconfirmPswdError))
                {
                    // Mismatched confirmation marks both password fields red with the
                    // invalid-password text.
                    cand_profile_signup_pswdBoxView.Color = Colors.LabelColorErrorMessage;
                    cand_profile_signup_confirmPwdBoxView.Color = Colors.LabelColorErrorMessage;
                    cand_profile_signup_emailBoxView.Color = Colors.SeperatorGreenColor;
                    cand_profile_signup_errorLabel.Text = Localize.GetString("res_cand_profile_invalidpwd");
                    cand_profile_signup_errorMsg.Text = Localize.GetString("res_cand_profile_invalidpwd");
                    cand_profile_signup_errorImage.IsVisible = true;
                }
                else
                {
                    // Any code not matched above is shown with the existing-email message and a
                    // red email underline.
                    cand_profile_signup_emailBoxView.Color = Colors.LabelColorErrorMessage;
                    cand_profile_signup_pswdBoxView.Color = Colors.SeperatorGreenColor;
                    cand_profile_signup_confirmPwdBoxView.Color = Colors.SeperatorGreenColor;
                    cand_profile_signup_errorLabel.Text =
                        Localize.GetString("res_cand_email_existing_id_error");
                    cand_profile_signup_errorMsg.Text =
                        Localize.GetString("res_cand_email_existing_id_error");
                    cand_profile_signup_errorImage.IsVisible = true;
                }
            }

            // Every branch, including the caught exceptions and the navigation paths, falls
            // through to here, restoring the inputs and stopping the indicator.
            EnableSignupandBackButtons();
            HideActivityIndicator();
        }

        /// <summary>
        /// The button state depends only on vm.Email: "" or null disables it, and any other text
        /// enables it, whatever the password fields hold.
        /// </summary>
        public void CheckEnableOrDisableSignUpButton()
        {
            // The sign-up button is enabled once an email has been entered
            if (!String.IsNullOrEmpty(this.vm.Email))
            {
                cand_profile_signup_signupBtn.IsEnabled = true;
            }
            else
            {
                cand_profile_signup_signupBtn.IsEnabled = false;
            }
        }

        /// <summary>
        /// Sets IsEnabled and IsRunning together; HideActivityIndicator reverses both.
        /// </summary>
        public void ShowActivityIndicator()
        {
            cand_profile_signup_activityInd.IsEnabled = true;
            cand_profile_signup_activityInd.IsRunning = true;
        }

        public void HideActivityIndicator()
        {
            cand_profile_signup_activityInd.IsEnabled = false;
            cand_profile_signup_activityInd.IsRunning = false;
        }

        /// <summary>
        /// Besides the two buttons, it also re-enables the three entries that
        /// DisableSignupandBackButtons locks.
        /// </summary>
        public void EnableSignupandBackButtons()
        {
            cand_profile_signup_signupBtn.IsEnabled = true;
            cand_profile_signup_backBtn.IsEnabled = true;
            cand_profile_signup_pswdEntry.IsEnabled = true;
            cand_profile_signup_emailEntry.IsEnabled = true;
            cand_profile_signup_confirmPwdEntry.IsEnabled = true;
        }

        /// <summary>
        /// Locks both buttons and all three entries, so no field can change while a submission is
        /// in progress.
        /// </summary>
        public void DisableSignupandBackButtons()
        {
            cand_profile_signup_signupBtn.IsEnabled = false;
            cand_profile_signup_backBtn.IsEnabled = false;
            cand_profile_signup_pswdEntry.IsEnabled = false;
            cand_profile_signup_emailEntry.IsEnabled = false;
            cand_profile_signup_confirmPwdEntry.IsEnabled = false;
        }

        /// <summary>
        /// Used before submitting, so no keyboard stays open over the results, and on appearing
        /// when an email is already present.
        /// </summary>
        public void unfocusControls()
        {
            cand_profile_signup_emailEntry.Unfocus();
            cand_profile_signup_pswdEntry.Unfocus();
            cand_profile_signup_confirmPwdEntry.Unfocus();
        }
    }
}
