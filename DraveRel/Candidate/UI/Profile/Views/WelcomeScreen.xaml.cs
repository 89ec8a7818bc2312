/*
 * Code-behind for the welcome page. It offers login and registration entry points and slides
 * either a sign-in options panel or a mobile-number popup up from below the screen. It then runs a
 * four-box one-time-code form: requesting and resending codes, a 60-second resend countdown,
 * filling the boxes from an SMS event, and verifying the code. All bound UI state goes through the
 * WelcomeScreenVM instance, while private flags coordinate the countdown timer and verification
 * between event handlers. Every constructor must run InitializeComponent, then Initilize, then
 * SetSignInOptionPage, because each step uses what the previous one created or placed.
 */
namespace DraveRel.Candidate.UI.Profile.Views
{
    using global::Core;
    using global::Core.Exceptions;
    using global::Core.DependencyServices;
    using System;
    using System.Threading.Tasks;
    using Utilities;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using DraveRel.Core;
    using DraveRel.Helpers;
    using DraveRel.Candidate.Business;
    using DraveRel.Core.CustomControl;
    using DraveRel.Candidate.UI.Profile.ViewModels;
    using DraveRel.Core.CustomControls;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelcomeScreen : global::Core.Base.BaseView
    {
        /// <summary>
        /// Created and bound in Initilize, so any member that touches it must run after
        /// construction; Loading, ResendVisible, CountDownTimerVisible and ResendText on it drive
        /// the spinner and the resend area.
        /// </summary>
        private WelcomeScreenVM vm = null;
        /// <summary>
        /// Looked up in the page resources on every read; the "as" cast yields null if that entry
        /// is not a Style.
        /// </summary>
        private Style _otpStyle
        {
            get { return Resources["OTPBoxView"] as Style; }
        }
        /// <summary>
        /// Applied to the four separators when verification fails with OperationFailedException.
        /// </summary>
        private Style _otpErrorStyle
        {
            get { return Resources["OTPErrorBoxView"] as Style; }
        }

        /// <summary>
        /// Set once an inline code error is shown; while true, each box edit and each resend runs
        /// ValidateOTPFields again.
        /// </summary>
        private bool isErrorMessageDisplayed = false;
        /// <summary>
        /// Seconds left on the resend countdown; ShowTimer sets it to 60 and each timer tick lowers
        /// it by one.
        /// </summary>
        private int delay = 60;
        /// <summary>
        /// Stop signal polled by the timer callback; StopExistingTimer holds it true for just over
        /// one tick.
        /// </summary>
        private bool stopTimer = false;
        /// <summary>
        /// Read by SetLabelVisiblities to choose between the countdown and the resend link when the
        /// code form is shown again.
        /// </summary>
        private bool isTimerRunning = false;
        /// <summary>
        /// True while a code delivered by SMS is being verified; NextTapped ignores manual calls
        /// during that time.
        /// </summary>
        private bool autoUpdatingOtp = false;
        private TapGestureRecognizer pickerTap = null;
        private EventHandler DOBPickerClicked = null;
        /// <summary>
        /// Its ExceptionCallback is subscribed only while the page is on screen, and the
        /// subscription is added and removed in matching OnAppearing and OnDisappearing calls.
        /// </summary>
        private SignInOptions signInPage;

        public WelcomeScreen()
        {
            InitializeComponent();
            Initilize();
            SetSignInOptionPage("navigation_login");

            // On screens shorter than 600 units, both welcome texts get smaller fonts.
            if (App.ScreenHeight < 600)
            {
                welcome_text.FontSize = 22;
                welcome_description_text.FontSize = 12;
            }
        }

        public WelcomeScreen(string popupPage, UserSource user = UserSource.Evvatra)
        {
            // The base-class flag is set before InitializeComponent, so this variant does not
            // register for the screenshot event.
            this.IsToregisterForScreenshotEvent = false;
            InitializeComponent();
            Initilize();
            SetSignInOptionPage(popupPage, user);
            // A constructor cannot await, so the slide-in animation is queued on the main thread
            // and runs after construction returns.
            MainThread.BeginInvokeOnMainThread(async () => {
                await PopulateSignInOptionScreen(popupPage);
            });
        }


#pragma warning disable CS0108

        private string currentCountryCode = string.Empty;

        /// <summary>
        /// The view model must exist and be bound before WelcomeScreenInit, which calls
        /// vm.WelcomeInit. On Android, this also starts listening for SMS codes.
        /// </summary>
        private void Initilize()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            vm = new WelcomeScreenVM();
            BindingContext = vm;
            vm.GetUserProfilesForCommunityView();
            vm.AppScreenHeight = App.ScreenHeight;
            if (Device.RuntimePlatform == "Android")
            {
                DependencyService.Get<IListenToSmsRetriever>().ListenToSmsRetriever();
            }
            WelcomeScreenInit();
        }

        /// <summary>
        /// Parks the sign-in panel one full screen height below its resting place, so a later
        /// TranslateTo(0, 0) slides it up. The email button is enabled only for the Evvatra user
        /// source.
        /// </summary>
        private void SetSignInOptionPage(string page, UserSource user = UserSource.Evvatra)
        {
            SocialSignInView.TranslationY = App.ScreenHeight;
            SocialSignInView.EmailButtonEnabled = user.Equals(UserSource.Evvatra);
            SocialSignInView.IsVisible = false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            vm.SetPage();
            if (this.signInPage != null)
            {
                this.signInPage.ExceptionCallback += SignInPage_ExceptionCallback;
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            if (this.signInPage != null)
            {
                this.signInPage.ExceptionCallback -= SignInPage_ExceptionCallback;
            }
        }

        /// <summary>
        /// The callback may be raised off the UI thread, so the alert is shown from the main
        /// thread.
        /// </summary>
        private void SignInPage_ExceptionCallback(object sender, Exception e)
        {
            Device.BeginInvokeOnMainThread(async () => {
                await HandleExceptionAlert(e, false);
            });
        }

        private void WelcomeScreenInit()
        {
            cand_joinEvvatra_btn.IsEnabled = true;
            cand_loginBtn.IsEnabled = true;

            // Country code saved earlier; NextTapped compares it with the country picked in the
            // number entry.
            currentCountryCode = Settings.getSettings("selectedCountryCode");

            // Initilize runs once per page, so each of these lambdas is attached only once.
            cand_profile_otpscreen_editnumberBtn.Clicked                                            += async (object sender, EventArgs e) => await NavigateToEditNumberScreen();
            cand_profile_otpscreen_resendBtn.Clicked                                                += async (object sender, EventArgs e) => await ResendCode();
            vm.WelcomeInit();
        }


        /// <summary>
        /// Hides both resend labels while the request is in flight, then ShowTimer(true) restarts
        /// the 60-second count. Loading is cleared after the catch, so the spinner stops on success
        /// and on failure.
        /// </summary>
        private async Task ResendCode()
        {
            try
            {
                if (isErrorMessageDisplayed)
                {
                    ValidateOTPFields();
                }

                vm.Loading = true;

                vm.ResendVisible = false;
                vm.CountDownTimerVisible = false;

                await ProfileService.Instance().ResendOTP();

                ClearErrorBlocks();
                ShowTimer(true);
            }

            catch (Exception ex)
            {
                Core.Logger.Log("OTPSingleScreen", ex);
                await HandleExceptionAlert(ex);
            }

            vm.Loading = false;
        }


        #region MobileNumber Screens

        /// <summary>
        /// The popup is made visible before it animates so that the slide to its resting place, 500
        /// ms linear, can be seen.
        /// </summary>
        private async Task PopulateMobilenumberEntryScreen()
        {
            MobilenumberScreen.IsVisible = true;
            PopUpScreen.IsVisible = true;
            await PopUpScreen.TranslateTo(0, 0, 500, Easing.Linear);
        }

        /// <summary>
        /// Only "navigation_login" and "navigation_register" are handled; any other value leaves
        /// the screen unchanged.
        /// </summary>
        private async Task PopulateSignInOptionScreen(string page)
        {
            if (page == "navigation_login")
            {
                MobilenumberScreen.IsVisible = false;
                SocialSignInView.Title = Localize.GetString("res_cand_signin_login");
                SocialSignInView.EmailTitle = Localize.GetString("res_cand_signin_login_email");
                SocialSignInView.SocialTitle = Localize.GetString("res_cand_signin_login_social");
                SocialSignInView.IsVisible = true;
                await SocialSignInView.TranslateTo(0, 0, 500, Easing.Linear);
            }
            else if (page == "navigation_register")
            {
                await PopulateMobilenumberEntryScreen();
            }
        }

        /// <summary>
        /// Slides the sign-in panel back below the screen, then hides it. The number form is made
        /// visible again so the next opening starts there and not at the code boxes. Both loading
        /// flags are cleared.
        /// </summary>
        public async Task HideMobileNumberEntryScreen()
        {
            await SocialSignInView.TranslateTo(0, App.ScreenHeight, 500, Easing.Linear);
            SocialSignInView.IsVisible = false;
            PopUpScreen.IsVisible = false;
            MobilenumberScreen.IsVisible = true;

            OTPnumberScreen.IsVisible = false;
            if (this.signInPage != null) {
                this.signInPage.IsPageVisible = false;
            }
            
            vm.Loading = false;
            vm.MobileNumberLoading = false;
        }

        private async Task NavigateToEditNumberScreen()
        {
            vm.ResendVisible = false;
            vm.CountDownTimerVisible = false;

            OTPnumberScreen.IsVisible = false;
            MobilenumberScreen.IsVisible = true;
            // Uses the current value, so a countdown stopped at 42 shows " 42" until ShowTimer
            // resets it to 60.
            vm.ResendText = " " + delay.ToString();

            // Awaited last, so the form switch is visible at once while the timer is stopped in
            // the background.
            await StopExistingTimer();
        }

        /// <summary>
        /// Closes the popup first, then stops any countdown so it does not keep updating hidden
        /// labels.
        /// </summary>
        private async void Handle_Mobilenumber_close(object sender, EventArgs e)
        {
            await HideMobileNumberEntryScreen();
            await StopExistingTimer();
        }

        /// <summary>
        /// Both entry buttons stay disabled while the panel animates, which blocks double taps, and
        /// are re-enabled on success and on failure.
        /// </summary>
        private async void Handle_Login_Clicked(object sender, EventArgs e)
        {
            try
            {
                cand_joinEvvatra_btn.IsEnabled = false;
                cand_loginBtn.IsEnabled = false;
                vm.SetRegistrationFlowInBusiness(false);
                await PopulateSignInOptionScreen("navigation_login");
                cand_joinEvvatra_btn.IsEnabled = true;
                cand_loginBtn.IsEnabled = true;
            }
            catch (Exception ex)
            {
                cand_joinEvvatra_btn.IsEnabled = true;
                cand_loginBtn.IsEnabled = true;
                Core.Logger.Log("Clicked Login WelcomeScreen", ex, AppLogLevel.Error, ErrorInducedIn.Server);
            }
        }

        private async void Handle_OTP_Next_Clicked(object sender, EventArgs e)
        {
            await NextTapped();
        }

        private void Handle_Register_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Clears the stored account for this app and the Apple sign-in flag before the
                // registration flow starts.
                SecureStorageAccountStore.RemoveAccount(App.AppName);
                App.UserIsUsingAppleSignin = false;
                cand_joinEvvatra_btn.IsEnabled = false;
                cand_loginBtn.IsEnabled = false;
                vm.SetRegistrationFlowInBusiness(true);
                // The popup call is queued and not awaited, so the buttons are re-enabled right
                // after queuing, not after the animation.
                MainThread.InvokeOnMainThreadAsync(() => {
                    return PopulateMobilenumberEntryScreen();
                });
                cand_joinEvvatra_btn.IsEnabled = true;
                cand_loginBtn.IsEnabled = true;
            }
            catch (Exception ex)
            {
                cand_joinEvvatra_btn.IsEnabled = true;
                cand_loginBtn.IsEnabled = true;
                Core.Logger.Log("Clicked Join Evvatra WelcomeScreen", ex, AppLogLevel.Error, ErrorInducedIn.Server);
            }

        }


        private async Task NextTapped(bool autoUpdate = false)
        {
            try
            {
                // Skips the work only when an SMS-driven verification is in progress and this call
                // is a manual tap; every other combination of the two flags runs it.
                if (!(autoUpdatingOtp && !autoUpdate))
                {                  
                    // Start time for the end-to-end timing logged after verification.
                    DateTime span = System.DateTime.Now;

                    vm.Loading = true;
                    if (ValidateOTPFields())
                    {

                        // Only the registration event type verifies and navigates here; for any
                        // other type, a valid code just closes the popup.
                        if (ProfileService.Instance().EventType == OTPEventType.Registration)
                        {
                            await ProfileService.Instance().VerifyOTP(vm.OtpCode);
                            await DataService.Instance().GetAllCompliances(true);
                            // The temporary address is saved only when the picked country differs
                            // from the saved country code.
                            if (Entry_MobileNumber.SelectedContry != null && !currentCountryCode.Equals(Entry_MobileNumber.SelectedContry.CountryCode))
                            {
                                ProfileService.Instance().SaveTempAddressForRegisteration(new Models.FormattedAddress() { Country = Entry_MobileNumber.SelectedContry.CountryName, CountryCode = Entry_MobileNumber.SelectedContry.CountryCode });
                            }

                        
                            #pragma warning disable

                            // Tracking and the welcome message run on the thread pool without
                            // being awaited, so navigation does not wait for them and their
                            // exceptions never reach the catch below.
                            Task.Run(async () => {
                                await vm.TrackUserForRegistration();
                            });

                            Task.Run(async () => {
                                await ProfileService.Instance().SendWelcomeMessage();
                            });

                            await NavigateToNextPage(new CommunityMapRegistrationBegin(EventFlow.FirstTimeRegistration));

                            #pragma warning restore
                            
                            await HideMobileNumberEntryScreen();
                            // After the new page is pushed, the entry second from the top is
                            // removed when the stack holds more than two pages.
                            if(Navigation.NavigationStack != null && Navigation.NavigationStack.Count > 2)
                            {
                                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                            }
                        }
                    
                        await HideMobileNumberEntryScreen();
                        
                    }
                    Common.LogTimeTakenEndToEnd("OTP verification time", span);
                }
            }

            catch (Exception ex)
            {
                Core.Logger.Log("OTP screen", ex);

                // An exact type match, so subclasses of OperationFailedException fall through to
                // the general alert.
                if (ex.GetType() == typeof(OperationFailedException))
                {
                    // Shows the message inline and marks all four separators, then sets the flag
                    // so later edits re-validate.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        cand_profile_otpscreen_errorLabel.Text = ex.Message;
                        cand_profile_otpscreen_errorLabel.IsVisible = true;
                        cand_profile_otp1separator.Style = _otpErrorStyle;
                        cand_profile_otp2separator.Style = _otpErrorStyle;
                        cand_profile_otp3separator.Style = _otpErrorStyle;
                        cand_profile_otp4separator.Style = _otpErrorStyle;

                        isErrorMessageDisplayed = true; ;
                    });
                }
                else
                    await HandleExceptionAlert(ex);
            }

            finally
            {
                // Runs on every outcome, so the keyboard is dismissed even after an error.
                UnfocuseAllEntry();
            }

            vm.Loading = false;
        }

        private void UnfocuseAllEntry()
        {
            codeBox1.Unfocus();
            codeBox2.Unfocus();
            codeBox3.Unfocus();
            codeBox4.Unfocus();
        }

        /// <summary>
        /// Prepares the code form. A code is requested only when vm.ShouldRequestOtp is set, and
        /// the flag is then cleared so that coming back to the form does not send another.
        /// Otherwise the resend area is restored from isTimerRunning.
        /// </summary>
        private async void ReadOTP()
        {
            try
            {

                // Removed before subscribing, so repeated calls keep a single handler on the event.
                App.OTPEventTriggered -= ValidateOtp;
                App.OTPEventTriggered += ValidateOtp;

                vm.Loading = true;
                vm.SetFormattedPhoneText();
                if (vm.ShouldRequestOtp)
                {

                    vm.ResendVisible = false;
                    vm.CountDownTimerVisible = false;

                    await vm.RequestOtp();
                    ShowTimer(true);

                    ClearEntryBoxes();
                    vm.ShouldRequestOtp = false;
                }
                else {
                    SetLabelVisiblities();
                }

                ClearErrorBlocks();
                FocusTheCorrectBox();

            }
            catch (Exception ex)
            {
                Core.Logger.Log("OTP screen", ex);
                await HandleExceptionAlert(ex);
            }

            vm.Loading = false;
        }

        /// <summary>
        /// Posted to the main thread, so the clearing may land after the caller has moved on, for
        /// example after ShowTimer focuses codeBox1.
        /// </summary>
        private void ClearEntryBoxes()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                codeBox1.Text = "";
                codeBox2.Text = "";
                codeBox3.Text = "";
                codeBox4.Text = "";
            });


        }

        /// <summary>
        /// Focuses the first box whose text is exactly empty; a null text does not match, and when
        /// all four are filled nothing is focused.
        /// </summary>
        private void FocusTheCorrectBox()
        {

            if (codeBox1.Text == "")
            {
                codeBox1.Focus();
            }
            else if (codeBox2.Text == "")
            {
                codeBox2.Focus();
            }
            else if (codeBox3.Text == "")
            {
                codeBox3.Focus();
            }
            else if (codeBox4.Text == "")
            {
                codeBox4.Focus();
            }
        }

        private void SetLabelVisiblities()
        {
            if (isTimerRunning)
            {
                vm.ResendVisible = false;
                vm.CountDownTimerVisible = true;
            }
            else
            {
                vm.ResendVisible = true;
                vm.CountDownTimerVisible = false;
            }
        }


        /// <summary>
        /// The timer ticks once a second, so holding stopTimer for 1005 ms lets a running timer's
        /// next tick see it and stop. The flag is then cleared so a new timer can run.
        /// </summary>
        private async Task StopExistingTimer()
        {

            vm.ResendVisible = false;
            vm.CountDownTimerVisible = false;

            stopTimer = true;
            await Task.Delay(1005);
            stopTimer = false;

        }


        /// <summary>
        /// Restarts the countdown at 60 and ticks once per second. Trace: the ticks show 59 down to
        /// 1, and on the 60th tick, with delay at 1, the resend link appears and the timer stops.
        /// </summary>
        public void ShowTimer(bool shouldKillExistingTimer)
        {

            ClearEntryBoxes();
            codeBox1.Focus();

            delay = 60;                     //Resend code timer

            if (shouldKillExistingTimer)
            {
                vm.ResendVisible = false;
                vm.CountDownTimerVisible = false;

                vm.ResendText = " " + delay.ToString();
            }

            isTimerRunning = true;
            // The callback's return value decides whether the timer fires again: false ends it,
            // true keeps it running.
            Device.StartTimer(TimeSpan.FromSeconds(1), (Func<bool>)(() =>
            {
                if (stopTimer)
                {
                    isTimerRunning = false;
                    return false;
                }
                else
                {
                    if (delay > 1)
                    {
                        delay--;

                        vm.ResendVisible = false;
                        vm.CountDownTimerVisible = true;

                        vm.ResendText = " " + delay.ToString();
                        isTimerRunning = true;
                    }
                    else if (delay == 1)
                    {
                        vm.ResendVisible = true;
                        vm.CountDownTimerVisible = false;

                        vm.ResendText = string.Empty; ;
                        isTimerRunning = false;

                        return false;
                    }

                    return true;
                }


            }));
        }

        /// <summary>
        /// Handler for App.OTPEventTriggered. A code of exactly four characters is split one
        /// character per box. Verification is then attempted whatever the length, using what the
        /// boxes hold, and the flag is reset on every path.
        /// </summary>
        private async void ValidateOtp(OtpEventargs e)
        {
            try
            {
                // Set first so manual Next taps are ignored by NextTapped while this verification
                // runs.
                autoUpdatingOtp = true;
                if ((!string.IsNullOrEmpty(e.Otp)) && (e.Otp.Length == 4))
                {
                    // Each assignment raises the box's TextChanged handler, so setting the digits
                    // also moves the focus along as a typed entry would.
                    codeBox1.Text = string.Empty;
                    codeBox2.Text = string.Empty;
                    codeBox3.Text = string.Empty;
                    codeBox4.Text = string.Empty;

                    codeBox1.Text = e.Otp.Substring(0, 1);
                    codeBox2.Text = e.Otp.Substring(1, 1);
                    codeBox3.Text = e.Otp.Substring(2, 1);
                    codeBox4.Text = e.Otp.Substring(3, 1);

                }
                try
                {
                    await NextTapped(true);
                    autoUpdatingOtp = false;
                }
                catch(Exception ex)
                {
                    autoUpdatingOtp = false;
                    Logger.Log("otpScreen Auto load", ex);
                }
            }

            catch (Exception)
            {
                autoUpdatingOtp = false;
            }
        }

        /// <summary>
        /// With one character, the box is cleared if ValidateRegex rejects it, and focus moves on
        /// when box two is empty. With more, only the first character is kept; pasting "1234"
        /// leaves "1" and focuses box two. With an empty or null text, OTPCodeBoxFocus is called
        /// for box one.
        /// </summary>
        public void TextChangeBoxOne(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (isErrorMessageDisplayed)
                {
                    ValidateOTPFields();
                }

                if ((codeBox1.Text != null) && (codeBox1.Text.Length == 1))
                {

                    if (!ValidateRegex(codeBox1.Text))
                    {
                        // Setting the text raises this handler again, which then takes the empty
                        // branch.
                        codeBox1.Text = "";
                    }

                    if (codeBox2.Text != null && codeBox2.Text.Length == 0)
                    {
                        codeBox2.Focus();
                    }

                }
                else if ((codeBox1.Text != null) && (codeBox1.Text.Length > 1))
                {
                    codeBox1.Text = codeBox1.Text.Substring(0, 1);

                    codeBox2.Focus();
                }
                else
                {
                    OTPCodeBoxFocus(codeBox1);
                }

            }

            catch (Exception ex)
            {
                Logger.Log("OTP screen BoxOne", ex);
            }
        }

        /// <summary>
        /// Same rules as box one. When box two is emptied, for example by backspace, the cursor is
        /// placed after box one's single character and box one gets the focus.
        /// </summary>
        public void TextChangeBoxTwo(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (isErrorMessageDisplayed)
                {
                    ValidateOTPFields();
                }

                if ((codeBox2.Text != null) && (codeBox2.Text.Length == 1))
                {

                    if (!ValidateRegex(codeBox2.Text))
                    {
                        codeBox2.Text = "";
                    }

                    if (codeBox3.Text != null && codeBox3.Text.Length == 0)
                    {
                        codeBox3.Focus();

                    }
                }
                else if ((codeBox2.Text != null) && (codeBox2.Text.Length > 1))
                {
                    codeBox2.Text = codeBox2.Text.Substring(0, 1);
                    codeBox3.Focus();
                }
                else
                {
                    codeBox1.CursorPosition = 1;
                    OTPCodeBoxFocus(codeBox1);
                }
            }

            catch (Exception ex)
            {
                Logger.Log("OTP screen BoxTwo", ex);
            }
        }
    }
        #endregion
}
