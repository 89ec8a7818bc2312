/*
 * Hosts a page that shows job offer cards and runs a phone sign-up flow of number entry, OTP
 * request, a resend countdown and four OTP digit boxes. The constructor binds a TopJobsVM and
 * moves the popup off screen. OnAppearing wires the country-code picker tap and builds the card
 * stack on first load, then picks either the offers layout or the empty layout. Registration moves
 * from GoToOtpVerification, which validates the number, requests an OTP, shows the OTP screen and
 * starts the countdown, to NextTapped, which validates the digits and opens the sign-in options.
 * The countdown is coordinated through the shared stopTimer, isTimerRunning and delay fields.
 */
using System;
using System.Threading.Tasks;
using Core.Exceptions;
using DraveRel;
using DraveRel.Candidate.Business;
using DraveRel.Helpers;
using DraveRel.Core;
using Xamarin.Essentials;
using DraveRel.Utilities;
using XamEffects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Utilities;
using Utilities.Constants;
using Core;
using Core.Base;
using Plugin.Share;
using Plugin.Share.Abstractions;

namespace DraveRel.Candidate.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TopJobs : BaseView
    {
        /// <summary>
        /// View model used as the BindingContext; the OTP and countdown state the XAML binds to is
        /// set through it.
        /// </summary>
        TopJobsVM vmobj;
        /// <summary>
        /// Placeholder stack until the first appearance replaces it with the cards built from
        /// jobDetails.
        /// </summary>
        JobOffersStack jobstack;
        private EventHandler backButtonClicked;
        private EventHandler loginButtonClick;
        private EventHandler signUpClick;
        private EventHandler editnumberClick;
        private EventHandler otpresendClick;
        /// <summary>
        /// Cleared only inside the main-thread callback that runs after CreateStack, so the cards
        /// are built once per page instance.
        /// </summary>
        private bool isFirstLoad;
        string[] jobDetails;
        bool selectLanguageClicked = false;
        /// <summary>
        /// InitializeComponent must run first because every later step uses named XAML elements.
        /// </summary>
        public TopJobs(string[] details)
        {
            InitializeComponent();
            this.jobDetails = details;
            Settings.applySettings("countrySelected", "1");
            NavigationPage.SetHasNavigationBar(this, false);
            vmobj = new TopJobsVM();
            this.BindingContext = vmobj;
            // For example, a screen height of 800 gives a popup height of 400.
            PopUpScreen.HeightRequest = App.ScreenHeight * 0.5;
            vmobj.AppScreenHeight = App.ScreenHeight;
            AdjustmentForIphoneX();
            // Translating by the full screen height over 1 ms places the popup below the visible
            // area almost at once, so it starts hidden.
            Device.BeginInvokeOnMainThread(async () => await PopUpScreen.TranslateTo(0, App.ScreenHeight, 1));
            jobstack = new JobOffersStack();
            isFirstLoad = true;

            SetSignInOptionPage("navigation_register", UserSource.CTA);
        }

        /// <summary>
        /// While true, NextTapped proceeds only for calls that pass autoUpdate as true.
        /// </summary>
        bool autoUpdatingOtp = false;

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                SetSavedPhoneCodes();
                pickerTap = new TapGestureRecognizer();
                DOBPickerClicked = (sender, e) => PickerTaped();
                pickerTap.Tapped += DOBPickerClicked;
                signInPage.ExceptionCallback += SignInPage_ExceptionCallback;
                CountryCodeGrid.GestureRecognizers.Add(pickerTap);

                // The flag is reset after UpdateUI, so each refresh request is handled once.
                if (vmobj.shouldRefreshStack)
                {
                    UpdateUI();
                    vmobj.shouldRefreshStack = false;
                }

                // On Android the message label is hidden and row 0 is collapsed to zero stars,
                // which gives row 1 all of the grid's height.
                if (Device.RuntimePlatform == Device.Android)
                {
                    cand_profile_virtualJobs_jobOfferMsgLbl.IsVisible = false;
                    JobOffersLayout.RowDefinitions[0].Height = new GridLength(0, GridUnitType.Star);
                    JobOffersLayout.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Star);
                }

                SetLanguageSelection();
                ProfileService.Instance().ClearSelectedJobDetails();
                if (isFirstLoad)
                {
                    // The cards are built from the constructor's details on first load, and the
                    // stack is drawn on the main thread.
                    jobstack = vmobj.GetJobCardsData(jobDetails);
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        if (jobDetails != null)
                        {
                            Task.Run(async () =>
                            {
                                await Task.Delay(20);
                            });
                        }
                    }
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        CreateStack(jobstack);
                        HideActivityIndicator();
                        isFirstLoad = false;
                    });
                }
                if (jobstack != null)
                {
                    jobstack.EnableLearnmore = true;
                }
                // With zero cards the empty-offers layout is shown, and with one or more the
                // offers layout is shown.
                if (jobstack.ListOfCards.Count < 1)
                {
                    EmptyOffersLayout.IsVisible = true;
                    JobOffersLayout.IsVisible = false;
                }
                else
                {
                    EmptyOffersLayout.IsVisible = false;
                    JobOffersLayout.IsVisible = true;
                }
            }
            catch (Exception e)
            {
                // Any failure during appearance falls back to the empty layout and is logged.
                HideActivityIndicator();
                EmptyOffersLayout.IsVisible = true;
                JobOffersLayout.IsVisible = false;
                Logger.Log("Top jobs", e);
            }
            HideActivityIndicator();
            RegisterActions();
        }

        /// <summary>
        /// The sign-in page may raise this off the UI thread, so the alert is marshalled to the
        /// main thread.
        /// </summary>
        private void SignInPage_ExceptionCallback(object sender, Exception e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await HandleExceptionAlert(e);
            });
        }

        TapGestureRecognizer pickerTap;
        EventHandler DOBPickerClicked;
        /// <summary>
        /// Tapping CountryCodeGrid focuses the picker, which opens its list.
        /// </summary>
        public void PickerTaped()
        {
            cand_profile_createprofile_codePicker.Focus();
        }

        /// <summary>
        /// Failures while loading the country codes are logged and swallowed, so the page still
        /// appears.
        /// </summary>
        private void SetSavedPhoneCodes()
        {
            try
            {
                cand_profile_createprofile_codePicker.TextColor = Color.Green;
                vmobj.GetCountryCodes();
                vmobj.SetPhoneCodeList();
            }
            catch (Exception e)
            {
                Logger.Log("Ignored Exception", e);
            }
        }
        /// <summary>
        /// Handle_s the mobilenumber close.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs e.</param>
        async void Handle_Mobilenumber_close(object sender, EventArgs e)
        {
            // The screen is hidden first, then the countdown is stopped, which takes about a
            // second.
            await HideMobilenumberEntryScreen();
            await StopExistingTimer();
        }
        void Handle_MobileEntryClear_Clicked(object sender, EventArgs e)
        {
            vmobj.MobileNumber = string.Empty;
        }
        SignInOptions signInPage;
        async void Handle_Login_Clicked(object sender, EventArgs e)
        {
            await PopulateSignInOptionScreen("navigation_login");
        }

        void Handle_MobileEntryNext_Clicked(object sender, EventArgs e)
        {
            GoToOtpVerification();
        }

        async void Handle_OTP_Next_Clicked(object sender, EventArgs e)
        {
            await NextTapped();
        }

        async void Handle_Register_Clicked(object sender, EventArgs e)
        {
            await PopulateMobilenumberEntryScreen();
        }

        /// <summary>
        /// On success the view model is marked as being in the registration flow and the sign-in
        /// options open with register navigation. An OperationFailedException shows the inline
        /// error and turns all four separators red, while other exceptions raise an alert. The
        /// entries are unfocused in every case, and Loading is reset after the try block.
        /// </summary>
        async Task NextTapped(bool autoUpdate = false)
        {
            try
            {
                if (!autoUpdatingOtp || autoUpdate)
                {
                    var startTime = System.DateTime.Now;
                    vmobj.Loading = true;

                    if (ValidateOTPFields())
                    {
                        vmobj.SetRegistrationFlowinBusiness(true);
                        await PopulateSignInOptionScreen("navigation_register");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log("OTP screen", e);
                // The comparison is on the exact type, so exceptions derived from
                // OperationFailedException go to the alert instead.
                if (e.GetType().Equals(typeof(OperationFailedException)))
                {
                    cand_profile_otpscreen_errorLabel.IsVisible = true;
                    cand_profile_otp1separator.Color = Color.Red;
                    cand_profile_otp2separator.Color = Color.Red;
                    cand_profile_otp3separator.Color = Color.Red;
                    cand_profile_otp4separator.Color = Color.Red;
                    // ResendCode reads this flag and re-runs the field validation before it
                    // requests a new code.
                    isErrorMessageDisplayed = true;
                }
                else
                {
                    await HandleExceptionAlert(e);
                }
            }
            finally
            {
                UnfocuseAllEntry();
            }
            vmobj.Loading = false;
        }

        private void UnfocuseAllEntry()
        {
            codeBox1.Unfocus();
            codeBox2.Unfocus();
            codeBox3.Unfocus();
            codeBox4.Unfocus();
        }

        /// <summary>
        /// Clears the error messages.
        /// </summary>
        private void ClearErrorMessages()
        {
            cand_profile_createprofile_errorMsgLabel.Text = "";
        }

        /// <summary>
        /// Sets the length of the error message.
        /// </summary>
        public void SetErrorMessageLength()
        {
            cand_profile_createprofile_errorMsgLabel.Text
            = Localize.GetString("res_cand_mobno");
        }

        bool stopTimer = false;
        bool isTimerRunning = false;
        /// <summary>
        /// Resets the timer and error flags, then branches on the code from ValidateMobileNumber:
        /// -99 sets the error colour and the localized message, -3 sets the error colour only, and
        /// 3 proceeds. Any other value changes nothing.
        /// </summary>
        public async Task GoToOtpVerification()
        {
            try
            {
                stopTimer = false;
                isTimerRunning = false;
                isErrorMessageDisplayed = false;
                if (Device.RuntimePlatform == Device.Android)
                {
                    codeBox1.FontAttributes = FontAttributes.Bold;
                    codeBox2.FontAttributes = FontAttributes.Bold;
                    codeBox3.FontAttributes = FontAttributes.Bold;
                    codeBox4.FontAttributes = FontAttributes.Bold;
                }
                vmobj.FormattedMobileNumber = vmobj.MobileNumber;
                var startTime = System.DateTime.Now;
                ClearErrorMessages();
                if (vmobj.ValidateMobileNumber().Equals(-99))
                {
                    cand_profile_createprofile_mobileNumberEntryBoxView.Color
                    = Colors.LabelColorErrorMessage;
                    SetErrorMessageLength();
                }
                else if (vmobj.ValidateMobileNumber().Equals(-3))
                {
                    cand_profile_createprofile_mobileNumberEntryBoxView.Color
                    = Colors.LabelColorErrorMessage;
                    vmobj.Loading = false;
                }
                else if (vmobj.ValidateMobileNumber().Equals(3))
                {
                    SetDefaultColorforEntries();
                    ClearErrorMessages();
                    // The number is the phone code followed by the number without extension, so
                    // code 44 and 7000000000 give "447000000000".
                    var requiredphoneCode = ProfileService.Instance().ProfileDetails.phoneCode.ToString() + ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension;
                    // The OTP is requested before the screens switch, so a failure lands in the
                    // catch block with the mobile number screen still visible.
                    await ProfileService.Instance().RequestOTP(OTPEventType.Login, requiredphoneCode, false);
                    vmobj.SaveCandidateDetails();
                    OTPnumberScreen.IsVisible = true;
                    MobilenumberScreen.IsVisible = false;
                    vmobj.CountDownTimerVisible = true;
                    // Starts the 60-second countdown without waiting for an earlier timer to stop.
                    await ShowTimer(false);
                    ClearEntryBoxes();
                    ProfileService.Instance().shouldRequestOTP = false;
                    Common.LogTimeTakenEndToEnd("OTP screen load time", startTime);
                    // ReadOTP is async void, so this call does not wait for it to finish.
                    ReadOTP();
                }
            }
            catch (Exception e)
            {
                await HandleExceptionAlert(e);
                vmobj.Loading = false;
            }
        }
        /// <summary>
        /// If the view model asks for a new OTP, it requests one and restarts the countdown,
        /// stopping any running timer. Otherwise it only sets the resend and countdown visibility
        /// from isTimerRunning. In both cases it clears the error blocks and focuses the first
        /// empty digit box.
        /// </summary>
        private async void ReadOTP()
        {
            try
            {
                // Removed before subscribing, so opening this screen again keeps a single handler.
                App.OTPEventTriggered -= new App.OTPEventHandler(ValidateOtp);
                App.OTPEventTriggered += new App.OTPEventHandler(ValidateOtp);
                vmobj.Loading = true;
                vmobj.SetFormattedPhoneText();

                if (vmobj.ShouldRequestOTP)
                {
                    vmobj.ResendVisible = false;
                    vmobj.CountDownTimerVisible = false;
                    await vmobj.RequestOTP();
                    await ShowTimer(true);
                    ClearEntryBoxes();
                    vmobj.ShouldRequestOTP = false;
                }
                else
                {
                    SetLabelVisiblities();
                }
                ClearErrorBlocks();
                FocusTheCorrectBox();
            }
            catch (Exception e)
            {
                Logger.Log("OTP screen", e);
                await HandleExceptionAlert(e);
            }
            vmobj.Loading = false;
        }

        /// <summary>
        /// The clearing is posted to the main thread, so it runs after the code that called it.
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
        /// Checks the boxes in order and focuses the first empty one; if all four hold text, none
        /// is focused.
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

        /// <summary>
        /// The resend link and the countdown are never shown together; isTimerRunning decides which
        /// one appears.
        /// </summary>
        private void SetLabelVisiblities()
        {
            if (isTimerRunning)
            {
                vmobj.ResendVisible = false;
                vmobj.CountDownTimerVisible = true;
            }
            else
            {
                vmobj.ResendVisible = true;
                vmobj.CountDownTimerVisible = false;
            }
        }

        /// <summary>
        /// Waiting 1005 ms, just over one 1-second tick, lets a running timer's callback see
        /// stopTimer and return false. The flag is then cleared so a new timer can run, which means
        /// callers must start a new timer only after this returns.
        /// </summary>
        private async Task StopExistingTimer()
        {
            vmobj.ResendVisible = false;
            vmobj.CountDownTimerVisible = false;
            stopTimer = true;
            await Task.Delay(1005);
            stopTimer = false;
        }

        int delay;
        /// <summary>
        /// Tracing from delay 60: tick 1 shows " 59", and tick 59 moves delay from 2 to 1 and shows
        /// " 1". On tick 60 delay equals 1, so the resend link appears and the timer ends, about 60
        /// seconds in all.
        /// </summary>
        public async Task ShowTimer(bool shouldKillExistingTimer)
        {
            ClearEntryBoxes();
            codeBox1.Focus();
            delay = 60;
            if (shouldKillExistingTimer)
            {
                vmobj.ResendVisible = false;
                vmobj.CountDownTimerVisible = false;
                vmobj.ResendText = " " + delay.ToString();
                await StopExistingTimer();
            }
            isTimerRunning = true;
            // Returning true from the callback keeps Device.StartTimer ticking, and returning
            // false ends it.
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {


                // A pending stop request is checked first, so it wins over any further countdown.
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
                        vmobj.ResendVisible = false;
                        vmobj.CountDownTimerVisible = true;
                        vmobj.ResendText = " " + delay.ToString();
                        isTimerRunning = true;
                    }
                    else if (delay == 1)
                    {
                        vmobj.ResendVisible = true;
                        vmobj.CountDownTimerVisible = false;
                        vmobj.ResendText = string.Empty;
                        isTimerRunning = false;
                        return false;
                    }
                    return true;
                }

            });
        }

        private void AdjustmentForIphoneX()
        {
            // Only iOS changes the top margin: a screen height of exactly 812 gets -40 and every
            // other height gets -20.
            if (Device.RuntimePlatform == Device.iOS)
            {

                if (App.ScreenHeight.Equals(812))
                {
                    //Adjustment For ipHone X
                    MainScrollView.Margin = new Thickness(0, -40, 0, 0);

                }
                else
                {
                    MainScrollView.Margin = new Thickness(0, -20, 0, 0);
                }
            }
        }

        /// <summary>
        /// Resends the code, clears the error blocks and restarts the countdown with the old timer
        /// stopped. Any failure is logged and shown as an alert, and Loading is reset afterwards.
        /// </summary>
        private async Task ResendCode()
        {
            try
            {
                if (isErrorMessageDisplayed)
                {
                    ValidateOTPFields();
                }
                vmobj.Loading = true;
                vmobj.ResendVisible = false;
                vmobj.CountDownTimerVisible = false;
                await ProfileService.Instance().ResendOTP();
                ClearErrorBlocks();
                await ShowTimer(true);
            }
            catch (Exception e)
            {
                Logger.Log("OTPSingleScreen", e);
                await HandleExceptionAlert(e);
            }
            vmobj.Loading = false;
        }

        /// <summary>
        /// Switches back to the mobile number screen and stops the countdown. ResendText is set
        /// from the current remaining seconds in delay.
        /// </summary>
        public async Task NavigateToEditNumberScreen()
        {
            vmobj.ResendVisible = false;
            vmobj.CountDownTimerVisible = false;
            OTPnumberScreen.IsVisible = false;
            SignInOptionScreen.IsVisible = false;
            MobilenumberScreen.IsVisible = true;
            vmobj.ResendText = " " + delay.ToString();
            await StopExistingTimer();
        }

        /// <summary>
        /// Set after an OTP validation failure, reset in GoToOtpVerification, and read in
        /// ResendCode.
        /// </summary>
        bool isErrorMessageDisplayed = false;
    }
}
