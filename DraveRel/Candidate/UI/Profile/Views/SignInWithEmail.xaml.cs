/*
 * Runs a sign-in page where a candidate enters an email and then, depending on what the view model
 * decides, either logs in with a password or starts registration with a password and a
 * confirmation. Button clicks and the Completed events of the entries feed into ManageClick, which
 * asks the view model for the next action and dispatches to login, registration or an email
 * lookup. Login locks the inputs, calls the view model, and maps each failure type to an alert
 * before unlocking them; a region mismatch switches the server domain and retries. Registration
 * validates the fields through the view model and maps each numeric result code to separator
 * colours and a localized message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core;
using Core.Base;
using Core.CustomControls;
using Core.DependencyServices;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Core.DependencyServices;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.UI.Profile.Views;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using Plugin.Share;
using Syncfusion.Licensing;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Colors = DraveRel.Utilities.Colors;
using Device = Xamarin.Forms.Device;

namespace DraveRel.Candidate.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignInWithEmail : BaseView
    {
        /// <summary>
        /// Created in the constructor and also set as the BindingContext, so the flags read here
        /// (IsPasswordVisible, IsConfirmPasswordVisible, IsLoadingVisible) are the same ones the
        /// XAML bindings see.
        /// </summary>
        SignInWithEmailVM vm;
        /// <summary>
        /// Set only when the constructor receives a non-null handler; GoBack calls
        /// TriggerSocialCallback before leaving the page.
        /// </summary>
        private EventHandler RegisterSocialCallback;
        private bool deviceBackenabled;
        private bool selectLanguageClicked;
        /// <summary>
        /// Counts consecutive region-mismatch retries in ValidateUserAndLogin; it is reset to 0
        /// only when ValidateLogin succeeds.
        /// </summary>
        private int retryCount = 0;


        /// <summary>
        /// InitializeComponent must run before SetClickandTapEvents, because the handlers attach to
        /// the controls the XAML creates, and the view model must exist before any of those
        /// handlers can fire.
        /// </summary>
        public SignInWithEmail(bool backButtonVisible = true, EventHandler RegisterSocialCallbacks = null)
        {
            InitializeComponent();
            if (RegisterSocialCallbacks != null)
            {
                this.RegisterSocialCallback = RegisterSocialCallbacks;
            }
            NavigationPage.SetHasNavigationBar(this, false);
            vm = new SignInWithEmailVM();
            BindingContext = vm;

            SetClickandTapEvents();

            deviceBackenabled = backButtonVisible;

            if (!backButtonVisible)
            {
                DisableBackButton();
            }
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The keyboard is opened only when there is no email yet; a prefilled email leaves
            // focus off so the user sees the page first.
            if (string.IsNullOrEmpty(this.can_profile_login_emailEntry.Text))
            {
                this.can_profile_login_emailEntry.Focus();
            }
            else
            {
                this.can_profile_login_emailEntry.Unfocus();
            }
            // These two handlers are added on every appearance and removed in OnDisappearing, so
            // each visible period has exactly one subscription; without the removal, returning to
            // the page would stack duplicates that run on every keystroke.
            this.can_profile_login_pswdEntry.TextChanged += Changed2;
            this.can_profile_login_confirmpswdEntry.TextChanged += Changed;
        }

        /// <summary>
        /// Handles typing in the confirm field: the login button follows the confirm validator's
        /// IsSubmitButtonEnable flag, and the confirm field's plain separator and error label are
        /// shown while the password field's error label is hidden.
        /// </summary>
        private void Changed(object sender, TextChangedEventArgs e)
        {
            if (confirmPasswordValidator.IsSubmitButtonEnable)
            {
                this.can_profile_login_logInBtn.IsEnabled = true;
            }
            else
            {
                this.can_profile_login_logInBtn.IsEnabled = false;
            }
            this.can_profile_login_errorMsg.IsVisible = false;
            this.can_profile_login_confirmpswdBoxView1.IsVisible = false;
            this.can_profile_login_confirmpswdBoxView.IsVisible = true;
            this.cand_profile_newPassword_errorLabel.IsVisible = false;
            this.cand_profile_confirmPassword_errorLabel.IsVisible = true;
        }

        /// <summary>
        /// Acts only when the password entry has at least one behavior attached; otherwise typing
        /// in the password field leaves the button state untouched. When it runs, it mirrors
        /// Changed but for the password field and its validator.
        /// </summary>
        private void Changed2(object sender, TextChangedEventArgs e)
        {
            if (can_profile_login_pswdEntry.Behaviors.Count > 0)
            {
                if (newPasswordValidator.IsSubmitButtonEnable)
                {
                    this.can_profile_login_logInBtn.IsEnabled = true;
                }
                else
                {
                    this.can_profile_login_logInBtn.IsEnabled = false;
                }
                this.can_profile_login_errorMsg.IsVisible = false;
                this.can_profile_login_pswdBoxView1.IsVisible = false;
                this.can_profile_login_pswdBoxView.IsVisible = true;
                this.cand_profile_confirmPassword_errorLabel.IsVisible = false;
                this.cand_profile_newPassword_errorLabel.IsVisible = true;
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            this.can_profile_login_pswdEntry.TextChanged -= Changed2;
            this.can_profile_login_confirmpswdEntry.TextChanged -= Changed;
        }

        /// <summary>
        /// Called once from the constructor; calling it again would subscribe every handler a
        /// second time, so each click or keystroke would run twice.
        /// </summary>
        public void SetClickandTapEvents()
        {
            this.can_profile_login_backBtn.Clicked += async (sender, e) =>
            {
                await GoBack();
            };
            // The login button and the confirm field's Completed event both go to ManageClick, so
            // pressing return on the last field is the same as tapping the button.
            this.can_profile_login_logInBtn.Clicked += (sender, e) =>
            {
                ManageClick();
            };
            this.can_profile_login_forgotPswdBtn.Clicked += async (sender, e) =>
            {
                await GoToForgetPassword();
            };
            this.can_profile_login_emailEntry.Completed += (sender, e) =>
            {
                EmailEntryCompletion();
            };
            this.can_profile_login_pswdEntry.Completed += (sender, e) =>
            {
                PasswordEntryCompletion();
            };
            this.can_profile_login_confirmpswdEntry.Completed += (sender, e) =>
            {
                ManageClick();
            };
            // Tapping anywhere on the field's grid focuses the entry, giving a larger touch target
            // than the entry itself.
            TapGestureRecognizer gesture1 = new TapGestureRecognizer();
            gesture1.Tapped += (s, e) =>
            {
                this.can_profile_login_emailEntry.Focus();
            };
            this.can_profile_login_emailGrid.GestureRecognizers.Add(gesture1);

            TapGestureRecognizer gesture2 = new TapGestureRecognizer();
            gesture2.Tapped += (s, e) =>
            {
                this.can_profile_login_pswdEntry.Focus();
            };
            this.can_profile_login_pswdGrid.GestureRecognizers.Add(gesture2);

            // These three handlers are added once and run alongside Changed and Changed2 on the
            // same entries; each keystroke clears the error text and resets all three separator
            // colours to the neutral colour.
            this.can_profile_login_emailEntry.TextChanged += (object sender, TextChangedEventArgs e) =>
            {
                ClearErrormessages();
                ErrorColorsUi(ResourceManager.Instance.GetColor("zircon"), ResourceManager.Instance.GetColor("zircon"), ResourceManager.Instance.GetColor("zircon"));
            };

            this.can_profile_login_pswdEntry.TextChanged += (object sender, TextChangedEventArgs e) =>
            {
                ClearErrormessages();
                ErrorColorsUi(ResourceManager.Instance.GetColor("zircon"), ResourceManager.Instance.GetColor("zircon"), ResourceManager.Instance.GetColor("zircon"));
            };
            this.can_profile_login_confirmpswdEntry.TextChanged += (object sender, TextChangedEventArgs e) =>
            {
                ClearErrormessages();
                ErrorColorsUi(ResourceManager.Instance.GetColor("zircon"), ResourceManager.Instance.GetColor("zircon"), ResourceManager.Instance.GetColor("zircon"));
            };

            this.cand_profile_signup_rightBtn.Clicked += RightBarButton_Clicked;
        }

        /// <summary>
        /// Being async void, it is not awaited by the event handlers that call it; a second tap
        /// while work runs is blocked only where the login button has been disabled first. The
        /// elapsed time is logged for the login and email-lookup paths but not for registration.
        /// </summary>
        private async void ManageClick()
        {
            DateTime startTime = DateTime.Now;
            switch (vm.LoginButtonClick())
            {
                case (NextAction.Login):
                    await ValidateUserAndLogin();
                    Common.LogTimeTakenEndToEnd("Login action", startTime);
                    break;
                case (NextAction.Register):
                    vm.SetRegistrationFlowinBusiness();
                    await GoToCreateProfile();
                    break;
                case (NextAction.ValidateEmail):
                    await ValidateEmail();
                    // The labels are re-read from Localize after the lookup, so they show whatever
                    // strings it returns once ValidateEmail has finished.
                    UpdateScreenTextAccordingToLanguage();
                    Common.LogTimeTakenEndToEnd("Email ID check with Multi Country look up", startTime);
                    break;
            }
        }
        public void UpdateScreenTextAccordingToLanguage()
        {
            can_profile_login_signupLabel.Text = Localize.GetString("res_can_login_title_top");
            can_profile_login_emailLabel.Text = Localize.GetString("res_can_profile_login_emailLabel");
            can_profile_login_forgotPswdBtn.Text = Localize.GetString("res_can_profile_login_forgotPswdBtn");
        }
        /// <summary>
        /// When the password field is showing, return moves on to it; when only the email is
        /// showing, return submits the email straight away with the login button disabled first.
        /// </summary>
        private void EmailEntryCompletion()
        {
            if (vm.IsPasswordVisible)
            {
                this.can_profile_login_pswdEntry.Focus();
            }
            else
            {
                can_profile_login_logInBtn.IsEnabled = false;
                ManageClick();
            }
        }

        /// <summary>
        /// Return moves to the confirm field only in the registration layout where both password
        /// fields are visible; in the login layout it submits.
        /// </summary>
        private void PasswordEntryCompletion()
        {
            if (vm.IsPasswordVisible && vm.IsConfirmPasswordVisible)
            {
                this.can_profile_login_confirmpswdEntry.Focus();
            }
            else
            {
                can_profile_login_logInBtn.IsEnabled = false;
                ManageClick();
            }
        }

        /// <summary>
        /// Removes the saved profile image file from disk before leaving the page.
        /// </summary>
        public async Task GoBack()
        {
            DependencyService.Get<IsaveToDisk>().DeleteFileFromDisk("profileimage.jpeg");
            TriggerSocialCallback();
            await NavigateBackToPreviousPage();
        }

        public async Task GoToForgetPassword()
        {
            await Navigation.PushAsync(new DeepLinkForgetPassword());
        }

        /// <summary>
        /// Checks email and password locally first; only when both pass does it lock the inputs and
        /// call the server. The catch blocks only record which failure occurred, and all handling
        /// happens in the switch after the try, so each case decides for itself whether to unlock
        /// the inputs.
        /// </summary>
        public async Task ValidateUserAndLogin()
        {
            Exception exception = null;
            DisplayBusyIndicator();
            bool isValidEmail = vm.IsValidEmail();
            bool isValidPassword = vm.IsValidPassword();
            if (isValidEmail)
            {
                if (isValidPassword)
                {
                    ChangeColorOnLoginSuccess();
                    ClearErrormessages();
                    can_profile_login_emailEntry.IsEnabled = false;
                    can_profile_login_pswdEntry.IsEnabled = false;
                    can_profile_login_forgotPswdBtn.IsEnabled = false;
                    // Stays 0 when the whole try block succeeds; the switch then matches no case
                    // and the method returns with the busy indicator still shown and the inputs
                    // disabled.
                    int exceptionType = 0;
                    try
                    {
                       await vm.ValidateLogin();
                        retryCount = 0;
                        // The logged-in flag is stored before the job match and dashboard load, so
                        // it is already set even if those later steps throw and end up in case 4.
                        Helpers.Settings.applySettings("isAlreadyLoggedIn", "1");                        
                        await vm.ForceMatchTempJobIfLoggingInFromParticularJob();
                        DependencyService.Get<INotificationDependancy>().EnablePushNotifications("SignInWithEmail.ValidateUserAndLogin");
                        await vm.LoadServerDataAndNavigateToDashBoard();
                        
                    }
                    catch (InvalidRegionException ex)
                    {  
                        exception = ex;
                        exceptionType = 1;
                    }
                    catch (AccountLockException ex)
                    {
                        exception = ex;
                        exceptionType = 2;
                    }
                    catch (InvalidCredentialsException ex)
                    {
                        exception = ex;
                        exceptionType = 3;
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                        exceptionType = 4;
                    }

                    switch (exceptionType)
                    {
                        case 1:
                            InvalidRegionException exception1 = (InvalidRegionException)exception;
                            // A region mismatch points the client at the server of the country
                            // named in the response and runs the whole login again, at most twice
                            // per run of failures. On the third mismatch in a row it stops, shows
                            // the error and re-enables the inputs, so the user can try again.
                            if (retryCount < 2)
                            {
                                ShowRedirectionAlert();
                                // The exception carries the server's response, whose ISO country
                                // code selects the server domain used by the next attempt.
                                string countryCode = ((LoginResponse)exception1.CountryDetails).isocountryCode;
                                DataService.Instance().SetServerDomainForCountry(countryCode);
                                retryCount++;
                                // The recursive call reads the same email and password from the
                                // view model and handles its own outcome in its own switch, so
                                // this frame just falls through to return.
                                await ValidateUserAndLogin();
                            }
                            else
                            {
                                HideRedirectionAlert();
                                await HandleExceptionAlert(exception1);
                                can_profile_login_emailEntry.IsEnabled = true;
                                can_profile_login_pswdEntry.IsEnabled = true;
                                can_profile_login_forgotPswdBtn.IsEnabled = true;
                                HideBusyIndicator();
                            }
                            break;
                        case 2:
                            AccountLockException exception2 = (AccountLockException)exception;
                            // HandleExceptionAlert's result decides whether to dial: when it
                            // returns true, the phone number configured for the current country is
                            // opened as a tel: URI.
                            if (await HandleExceptionAlert(exception2))
                            {
                                var phoneNumber = DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.CANDIDATE_LOGIN_STATUS_ACCOUNT_LOCK);
                                Device.OpenUri(new Uri("tel://" + phoneNumber));
                            }
                            can_profile_login_emailEntry.IsEnabled = true;
                            can_profile_login_pswdEntry.IsEnabled = true;
                            can_profile_login_forgotPswdBtn.IsEnabled = true;
                            HideBusyIndicator();
                            HideRedirectionAlert();
                            break;
                        case 3:
                            InvalidCredentialsException exception3 = (InvalidCredentialsException)exception;
                            await HandleExceptionAlert(exception3);
                            can_profile_login_emailEntry.IsEnabled = true;
                            can_profile_login_pswdEntry.IsEnabled = true;
                            can_profile_login_forgotPswdBtn.IsEnabled = true;
                            HideBusyIndicator();
                            HideRedirectionAlert();
                            break;
                        case 4:
                            // The log records whether the app was in the background along with the
                            // exception, for failures not covered by the three specific types.
                            Logger.Log("LogInWithEmail ValidateUserAndLogin error", "App In background: " + App.IsAppInBackground.ToString() + exception);
                            await HandleExceptionAlert(exception);
                            can_profile_login_emailEntry.IsEnabled = true;
                            can_profile_login_pswdEntry.IsEnabled = true;
                            can_profile_login_forgotPswdBtn.IsEnabled = true;
                            HideRedirectionAlert();
                            HideBusyIndicator();
                            break;
                    }
                    return;
                }

            }
            // Both separators turn red on any local validation failure. For example, an empty
            // email gives the invalid-email message, a non-empty but malformed one gives the
            // enter-valid-email message, and if the password is also invalid SetErrorMessage is
            // then called again with the invalid-credentials message.
            ChangeColorOnLoginFailure();
            if (!isValidEmail)
            {
                string emailValidationErrorText = string.IsNullOrEmpty(vm.Email) ? Localize.GetString("res_can_profile_login_invalidemail") : DraveRel.Localize.GetString("res_can_entervalidemail");
                SetErrorMessage(emailValidationErrorText);
                if (!isValidPassword)
                {
                    SetErrorMessage(Localize.GetString("res_can_profile_login_invalidcredentials"));
                }
            }
            else if (!isValidPassword)
            {
                SetErrorMessage(Localize.GetString("res_can_profile_login_invalidpassword"));
            }
            HideBusyIndicator();
        }

        private void ClearErrormessages()
        {
            can_profile_login_errorMsg.Text = "";
        }

        private void ChangeColorOnLoginSuccess()
        {
            this.can_profile_login_emailBoxView.Color = Colors.SeparatorInSuccessLogin;
            this.can_profile_login_pswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon") ;
        }
        private void ChangeColorOnLoginFailure()
        {
            this.can_profile_login_emailBoxView.Color = Colors.LabelColorErrorMessage;
            this.can_profile_login_pswdBoxView1.Color = Colors.LabelColorErrorMessage;
        }

        private void ShowRedirectionAlert()
        {
            this.can_profile_redirectionGrid.IsVisible = true;
        }
        private void HideRedirectionAlert()
        {
            this.can_profile_redirectionGrid.IsVisible = false;
        }

        /// <summary>
        /// Pairs with HideBusyIndicator; it disables the back and login buttons and raises
        /// IsLoadingVisible on the view model.
        /// </summary>
        private void DisplayBusyIndicator()
        {
            this.can_profile_login_backBtn.IsEnabled = false;
            this.can_profile_login_logInBtn.IsEnabled = false;
            vm.IsLoadingVisible = true;
        }

        private void HideBusyIndicator()
        {
            // The login button is enabled here regardless of what the password validators last
            // decided in Changed or Changed2.
            this.can_profile_login_logInBtn.IsEnabled = true;
            this.can_profile_login_backBtn.IsEnabled = true;
            vm.IsLoadingVisible = false;
        }
        /// <summary>
        /// Resets the error labels and the password separators to a neutral state, then lets the
        /// view model validate all fields and maps its integer result to colours and a message.
        /// Only result 0 continues to sign-up and the profile page.
        /// </summary>
        public async Task GoToCreateProfile()
        {
            this.cand_profile_newPassword_errorLabel.IsVisible = false;
            this.cand_profile_confirmPassword_errorLabel.IsVisible = false;
            this.can_profile_login_errorMsg.IsVisible = true;
            can_profile_login_errorMsg.Text = "";
            this.can_profile_login_confirmpswdBoxView1.IsVisible = true;
            this.can_profile_login_pswdBoxView1.IsVisible = true;
            this.can_profile_login_confirmpswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
            this.can_profile_login_pswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");

            unfocusControls();
            DisplayBusyIndicator();
            // 0 means valid; -1, -10 and -2 are email or all-field failures that colour the first
            // separator red, while -9, -3, -8 and -7 are password failures that colour the first
            // separator green and the other two red. Any other value is treated as an email that
            // already exists.
            int result = vm.ValidateEntryFields();
            if (result.Equals(0))
            {
                try
                {
                    ErrorColorsUi(ResourceManager.Instance.GetColor("zircon"), ResourceManager.Instance.GetColor("zircon"), ResourceManager.Instance.GetColor("zircon"));
                    SetErrorMessage("");
                    try
                    {
                        // The stored social account username is cleared before sign-up, so this
                        // email registration does not carry a social account name.
                        Configuration.UpdateConfigValue("SocialAccountUsername", string.Empty);
                        vm.SignUp();                            
                        // Started with Task.Run and not awaited, so navigation does not wait for
                        // the tracking call, and a failure inside it does not reach the catch
                        // below.
                        Task.Run(async () => await vm.TrackUserForegistration(RegistrationTrackPageEvents.EmailPassword));
                        BaseView.LogAnalyticsEvents("email_password_screen", new Dictionary<string, string>() { { "email_id", ProfileService.Instance().GetEmail() } });
                        await NavigateToNextPage(new CreateProfile());
                    }
                    catch (Exception exception)
                    {
                        Logger.Log("SignUpWithEmail", exception);
                        // Passing true to HandleExceptionAlert lets its result choose the path:
                        // true retries SignUp and moves on to the profile page, returning before
                        // HideBusyIndicator at the end; false navigates back.
                        if (await HandleExceptionAlert(exception, true))
                        {
                            vm.SignUp();
                            await NavigateToNextPage(new CreateProfile());
                            return;
                        }
                        await NavigateBackToPreviousPage();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("SignUpWithEmail Create profile error", ex);
                    await HandleExceptionAlert(ex);
                }
            }
            else if (result.Equals(-1))
            {
                ErrorColorsUi(Colors.LabelColorErrorMessage, Colors.LabelColorErrorMessage, Colors.LabelColorErrorMessage);
                SetErrorMessage(Localize.GetString("res_cand_signup_validationAllFields"));
            }
            else if (result.Equals(-10))
            {
                ErrorColorsUi(Colors.LabelColorErrorMessage, ResourceManager.Instance.GetColor("zircon"), ResourceManager.Instance.GetColor("zircon"));
                SetErrorMessage(Localize.GetString("res_cand_email_format_error"));
            }
            else if (result.Equals(-2))
            {
                ErrorColorsUi(Colors.LabelColorErrorMessage, ResourceManager.Instance.GetColor("zircon"), ResourceManager.Instance.GetColor("zircon"));
                SetErrorMessage(Localize.GetString("res_can_entervalidemail"));
            }
            else if (result.Equals(-9))
            {
                ErrorColorsUi(Colors.SeperatorGreenColor, Colors.LabelColorErrorMessage, Colors.LabelColorErrorMessage);
                SetErrorMessage(Localize.GetString("res_cand_signUp_errormsg_enter_password"));
            }
            else if (result.Equals(-3))
            {
                ErrorColorsUi(Colors.SeperatorGreenColor, Colors.LabelColorErrorMessage, Colors.LabelColorErrorMessage);
                SetErrorMessage(Localize.GetString("res_cand_profile_forgotpwd_1"));
            }
            else if (result.Equals(-8))
            {
                ErrorColorsUi(Colors.SeperatorGreenColor, Colors.LabelColorErrorMessage, Colors.LabelColorErrorMessage);
                SetErrorMessage(Localize.GetString("res_cand_profile_invalidpwdlen"));
            }
            else if (result.Equals(-7))
            {
                ErrorColorsUi(Colors.SeperatorGreenColor, Colors.LabelColorErrorMessage, Colors.LabelColorErrorMessage);
                SetErrorMessage(Localize.GetString("res_cand_profile_invalidpwd"));
            }
            else
            {
                // Reached for any result code not listed above; the email separator turns red and
                // the two password separators green.
                ErrorColorsUi(Colors.LabelColorErrorMessage, Colors.SeperatorGreenColor, Colors.SeperatorGreenColor);
                SetErrorMessage(Localize.GetString("res_cand_email_existing_id_error"));
            }
            // Runs for every validation outcome and after the sign-up path unless the retry branch
            // returned early.
            HideBusyIndicator();
        }


    }
}
