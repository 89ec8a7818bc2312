/*
 * Runs a screen where the user types a four-digit one-time code into four boxes and then verifies
 * it. The constructor sets up the layout and the view model and may start the timer. OnAppearing
 * subscribes ValidateOtp to App.OTPEventTriggered and asks for a new code when vm.ShouldRequestOTP
 * is set. NextTapped verifies the code and then chooses the next page from ProfileService's
 * EventType. A code that arrives through the app event fills the boxes in ValidateOtp, which calls
 * NextTapped(true); the autoUpdatingOtp flag makes continue-button taps do nothing while that
 * runs. When App.UserIsUsingAppleSignin or App.EditsArePersonalOrBank is set, the boxes are
 * skipped and OnAppearing goes straight to NextTapped.
 */
using System;
using Core;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.UI.Profile.Views;
using Xamarin.Forms;
using DraveRel.Candidate.UI.DashBoard.Views;
using Core.DependencyServices;
using Core.Exceptions;
using DraveRel.Candidate.UI.Profile.ViewModels;
using System.Threading.Tasks;
using DraveRel.Utilities;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class OTPSingleScreen : BaseView
    {

        private int delay;
        OTPSingleScreenVM vm;
        private bool stopTimer = false;
        /// <summary>
        /// Read by SetLabelVisiblities to choose between showing the resend button and showing the
        /// countdown.
        /// </summary>
        bool isTimerRunning = false;
        /// <summary>
        /// Set to true when an OperationFailedException is shown inline under the code boxes.
        /// </summary>
        bool isErrorMessageDisplayed = false;
        /// <summary>
        /// True while ValidateOtp is submitting an auto-filled code. NextTapped ignores calls made
        /// without autoUpdate while it is set.
        /// </summary>
        private bool autoUpdatingOtp = false;


        public OTPSingleScreen(bool isEditNumberEnabled = false, bool isDirectDepositOtp = false)
        {
            InitializeComponent();
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

            // BindingContext and vm are the same instance, so the visibility and loading flags set
            // through vm reach the bindings.
            BindingContext = vm = new OTPSingleScreenVM();
            vm.ResendVisible = false;
            vm.CountDownTimerVisible = true;
            cand_profile_otpscreen_editnumberBtn.IsVisible = isEditNumberEnabled;

            vm.IsDirectDeposit = isDirectDepositOtp;

            // On small iOS screens (height under 600), row 5 shrinks and row 10 grows. This runs
            // before the merge below, so that merge adds to the adjusted row 5.
            if (Device.RuntimePlatform == Device.iOS && App.ScreenHeight < 600)
            {
                parentGrid.RowDefinitions[5].Height = new GridLength(0.1, GridUnitType.Star);
                parentGrid.RowDefinitions[10].Height = new GridLength(0.327, GridUnitType.Star);
            }

            if (Device.RuntimePlatform == Device.Android)
            {
                codeBox1.FontAttributes = FontAttributes.Bold;
                codeBox2.FontAttributes = FontAttributes.Bold;
                codeBox3.FontAttributes = FontAttributes.Bold;
                codeBox4.FontAttributes = FontAttributes.Bold;
                DependencyService.Get<IListenToSmsRetriever>().ListenToSmsRetriever();
            }

            // Reads IsVisible as set from isEditNumberEnabled just above. When the edit-number
            // button is hidden, row 7's star share is folded into row 5, so the total proportion
            // stays the same. For example, row 5 at 0.1 and row 7 at 0.05 become 0.15 and 0.
            if (!cand_profile_otpscreen_editnumberBtn.IsVisible)
            {
                parentGrid.RowDefinitions[5].Height = new GridLength(parentGrid.RowDefinitions[5].Height.Value + parentGrid.RowDefinitions[7].Height.Value, GridUnitType.Star);
                parentGrid.RowDefinitions[7].Height = new GridLength(0, GridUnitType.Star);
            }

            SetGestures();

            // Runs on a background task that isn't awaited, so the constructor returns at once and
            // any exception from ShowTimer isn't seen here. Skipped on the two paths that
            // OnAppearing sends straight to verification.
            if (!App.UserIsUsingAppleSignin && !App.EditsArePersonalOrBank)
            {
                Task.Run(async () =>
                {
                    await ShowTimer(false);
                });
            }
        }

        /// <summary>
        /// Called once from the constructor, so each button gets one handler. The handlers are
        /// async lambdas on events, so nothing waits for them.
        /// </summary>
        private void SetGestures()
        {
            cand_profile_otpscreen_backBtn.Clicked += async (a, b) =>
            {
                await GoBack();
            };

            cand_profile_otpscreen_resendBtn.Clicked += async (a, b) =>
            {
                await ResendCode();
            };

            cand_profile_otpscreen_continueBtn.Clicked += async (a, b) =>
            {
                await NextTapped();
            };

            cand_profile_otpscreen_editnumberBtn.Clicked += async (a, b) =>
            {
                await NavigateToEditNumberScreen();
            };
        }

        private void ClearEntryBoxes()
        {
            // The text changes are posted to the main thread, so this can be called from any
            // thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                codeBox1.Text = "";
                codeBox2.Text = "";
                codeBox3.Text = "";
                codeBox4.Text = "";
            });
        }

        protected override async void OnAppearing()
        {
            try
            {
                // Verification runs without code entry or field checks, and base.OnAppearing and
                // the event subscription are skipped. NextTapped resets Loading itself.
                if (App.UserIsUsingAppleSignin || App.EditsArePersonalOrBank)
                {
                    await NextTapped(true);
                    return;
                }
                base.OnAppearing();

                // Mobile verification marks the registration as coming from login.
                if (ProfileService.Instance().EventType == OTPEventType.Mobile)
                {
                    ProfileService.Instance().RegistrationFromLogin = true;
                }

                // Subscribed on each appearance and removed in OnDisappearing, so handlers don't
                // pile up across visits.
                App.OTPEventTriggered += ValidateOtp;

                // A failure to focus is only logged, so the rest of the setup still runs.
                try
                {
                    OTPCodeBoxFocus(codeBox1);
                }
                catch (Exception ex)
                {
                    Logger.Log("OTP permisssion", ex);
                }

                vm.Loading = true;
                vm.SetFormattedPhoneText();

                // Both labels are hidden while the request is in flight. The flag is cleared
                // afterwards, so a later appearance restores the label state instead of asking for
                // another code.
                if (vm.ShouldRequestOTP)
                {
                    vm.ResendVisible = false;
                    vm.CountDownTimerVisible = false;

                    await vm.RequestOTP();
                    await ShowTimer(true);
                    ClearEntryBoxes();
                    vm.ShouldRequestOTP = false;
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

            // Reached after success or after a caught failure, so the loading indicator doesn't
            // stay on.
            vm.Loading = false;
        }

        /// <summary>
        /// Handler for App.OTPEventTriggered. It is async void, so every path resets
        /// autoUpdatingOtp itself, including the outer catch.
        /// </summary>
        private async void ValidateOtp(OtpEventargs e)
        {
            try
            {
                // Prevents OTP screen loading message to display twice
                autoUpdatingOtp = true;

                // Only a four-character code fills the boxes, one character each; "4821" gives
                // "4", "8", "2", "1". Any other value leaves the boxes as they are, but
                // NextTapped(true) still runs.
                if (!string.IsNullOrEmpty(e.Otp) && e.Otp.Length == 4)
                {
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
                catch (Exception ex)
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

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            UnregisterEvent();
        }

        public void UnregisterEvent()
        {
            App.OTPEventTriggered -= ValidateOtp;
            // Setting the event to null after removing this handler drops every subscriber, not
            // only this page.
            App.OTPEventTriggered = null;
        }

        /// <summary>
        /// Focuses the first empty box in order 1 to 4; if all four are filled, nothing gets focus.
        /// Only an empty string counts as empty, so a null Text is passed over.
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
        /// Exactly one of the resend button and the countdown is visible after this runs.
        /// </summary>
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

        private async Task NextTapped(bool autoUpdate = false)
        {
            try
            {
                // A manual tap is ignored while an auto-filled code is being submitted;
                // auto-filled calls always pass.
                if (!autoUpdatingOtp || autoUpdate)
                {
                    var startTime = DateTime.Now;

                    vm.Loading = true;

                    // The Apple sign-in and personal/bank edit paths skip ValidateOTPFields. If
                    // validation fails otherwise, nothing is sent and only the time is logged.
                    if (App.UserIsUsingAppleSignin  || App.EditsArePersonalOrBank || ValidateOTPFields())
                    {
                        switch (ProfileService.Instance().EventType)
                        {
                            case OTPEventType.Mobile:
                                // If verification throws, nothing after it runs; the catch blocks
                                // below show the error.
                                await ProfileService.Instance().VerifyOTP(vm.OTPCode);

                                // The welcome message is sent in the background without waiting,
                                // so a failure there doesn't block navigation.
                                Task.Run(async () => { await ProfileService.Instance().SendWelcomeMessage(); });

                                await NavigateToNextPage(new HomeAddress());

                                // Removes the page just below the top of the stack when there are
                                // more than two pages. For example, a stack of [A, OTP,
                                // HomeAddress] has Count 3, so index 1 is removed. When
                                // HomeAddress was pushed on top of this screen, Back from it skips
                                // this screen.
                                if (Navigation.NavigationStack != null)
                                {
                                    if (Navigation.NavigationStack.Count > 2)
                                        Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                                }

                                // Role and language data are requested in the background once
                                // mobile verification succeeds.
                                PregetTheRoles();

                                break;

                            case OTPEventType.EditPersonalDetail:

                                await vm.SavePersonalDetails();
                                // Cleared so that a later OnAppearing doesn't verify again
                                // automatically.
                                App.EditsArePersonalOrBank = false;
                                await NavigateToNextPage(new CandidateProfilePage());
                                
                                break;

                            case OTPEventType.ForgotPassword:

                                // dynamicLinkSource picks the flow. Each link branch empties it at
                                // the end, so the same link isn't handled twice. "pwdreset" logs
                                // out and then logs in again with the email and new password held
                                // in ValidateDeepLinkModel.
                                if (Configuration.GetConfigValue("dynamicLinkSource").Equals("pwdreset"))
                                {
                                    await vm.SaveOtpChangePasswordWithLink();
                                    await DisplayAlert(Localize.GetString("res_cand_changePassword_Success"), Localize.GetString("res_cand_changePassword_successMessage"), "OK");
                                    await ProfileService.Instance().LogOut(false);

                                    await ProfileService.Instance().CandidateLogin(ProfileService.Instance().ValidateDeepLinkModel.EmailId, ProfileService.Instance().ValidateDeepLinkModel.NewPassword);
                                    Helpers.Settings.applySettings("isAlreadyLoggedIn", "1");
                                    await GoToDashBoardHomeWithLink();
                                    Configuration.UpdateConfigValue("dynamicLinkSource", string.Empty);
                                }
                                else if (Configuration.GetConfigValue("dynamicLinkSource").Equals("candidateonboarding"))
                                {
                                    await vm.SaveOtpChangePasswordWithLink();
                                    Helpers.Settings.applySettings("isAlreadyLoggedIn", "1");
                                    await CheckAndNavigateToNotification();
                                    Configuration.UpdateConfigValue("dynamicLinkSource", string.Empty);
                                }
                                else if (Configuration.GetConfigValue("dynamicLinkSource").Equals("workerwebregistration"))
                                {
                                    await vm.SaveOtpChangePasswordWithLink();
                                    await ProfileService.Instance().CandidateLogin(ProfileService.Instance().ValidateDeepLinkModel.EmailId, ProfileService.Instance().ValidateDeepLinkModel.NewPassword);
                                    Helpers.Settings.applySettings("isAlreadyLoggedIn", "1");
                                    await CheckAndNavigateToNotification();
                                    Configuration.UpdateConfigValue("dynamicLinkSource", string.Empty);
                                }
                                else
                                {
                                    await vm.SaveOtpChangePassword();
                                    await DisplayAlert(Localize.GetString("res_cand_changePassword_Success"), Localize.GetString("res_cand_changePassword_successMessage"), "OK");
                                    await NavigateToNextPage(new DraveRel.Candidate.UI.CandidateSettings.Views.CandidateSettings());
                                }

                                break;

                            case OTPEventType.EditPaymentDetail:

                                await vm.SaveOtpPaymentDetails();
                                App.EditsArePersonalOrBank = false;
                                
                                // For direct deposit, the page below the top is removed (same rule
                                // as above) and the user returns to the previous page instead of
                                // the profile page.
                                if (vm.IsDirectDeposit)
                                {
                                    if (Navigation.NavigationStack != null)
                                    {
                                        if (Navigation.NavigationStack.Count > 2)
                                            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                                    }

                                    await NavigateBackToPreviousPage();

                                    break;
                                }

                                await NavigateToNextPage(new CandidateProfilePage());

                                break;

                            case OTPEventType.EditPassword:

                                // EditPassword only acts for the "forgotpassword" link source; for
                                // any other source, no step in this case runs.
                                if (Configuration.GetConfigValue("dynamicLinkSource").Equals("forgotpassword"))
                                {
                                    await vm.SaveOtpResetPasswordWithLink(Configuration.GetConfigValue("deepLinkEmail"));
                                    await DisplayAlert(Localize.GetString("res_cand_changePassword_Success"), Localize.GetString("res_cand_changePassword_successMessage"), "OK");
                                    await NavigateToNextPage(new SignInWithEmail());
                                    Configuration.UpdateConfigValue("dynamicLinkSource", string.Empty);
                                }
                                break;
                        }
                    }
                    // Logged only when the guard let the call through, including when validation
                    // failed.
                    Common.LogTimeTakenEndToEnd("OTP verification time", startTime);

                }
            }
            catch (PasswordMismatchException ex)
            {
                // A password mismatch is reported in an alert, and then the screen navigates back.
                await DisplayAlert(Localize.GetString("res_cand_Error"), ex.Message, "OK");
                await GoBack();
            }
            catch (Exception e)
            {
                Logger.Log("OTP screen", e);
                // The exact type is compared, so a subclass of OperationFailedException gets the
                // alert instead of the inline error. The inline error puts the message under the
                // boxes and turns all four separators red.
                if (e.GetType() == typeof(OperationFailedException))
                {
                    cand_profile_otpscreen_errorLabel.Text = e.Message;
                    cand_profile_otpscreen_errorLabel.IsVisible = true;
                    cand_profile_otp1separator.Color = Color.Red;
                    cand_profile_otp2separator.Color = Color.Red;
                    cand_profile_otp3separator.Color = Color.Red;
                    cand_profile_otp4separator.Color = Color.Red;

                    isErrorMessageDisplayed = true;
                }
                else
                {
                    await HandleExceptionAlert(e);

                }
            }
            finally
            {
                // Runs whether or not an exception was caught, so no box keeps focus after an
                // attempt.
                UnfocusAllEntries();
            }
            // Reached unless a catch block itself throws.
            vm.Loading = false;
        }

        private void UnfocusAllEntries()
        {
            codeBox1.Unfocus();
            codeBox2.Unfocus();
            codeBox3.Unfocus();
            codeBox4.Unfocus();
        }




        public async Task CheckAndNavigateToNotification()
        {
            // On Android, a device with notifications off is sent to the opt-in page after loading
            // data; otherwise push is enabled and the dashboard opens. On iOS the same split
            // depends on whether the status is ShowDontAllow.
            if (Device.RuntimePlatform == Device.Android)
            {
                if (!DependencyService.Get<INotificationDependancy>().CheckNotificationStatusInDevice())
                    await GetDashboardDataGoToNotifictn();
                else
                    await EnableNotifctnGoToDashboard();
            }
            else //ios
            {
                var clickedPermitNotNow = await DependencyService.Get<INotificationDependancy>().CheckNotificationStatusIniOS();

                if (clickedPermitNotNow == NotificationStatusType.ShowDontAllow)
                    await GetDashboardDataGoToNotifictn();
                else
                    await EnableNotifctnGoToDashboard();
            }

            // Runs on both platforms after the navigation completes.
            vm.ClearConsentDocsfromCache();
        }

        public async Task GetDashboardDataGoToNotifictn()
        {
            // The profile is fetched only when IsProfileObjectValid fails, and this happens before
            // navigating to NotificationOptIn.
            if (!IsProfileObjectValid())
                await ProfileService.Instance().GetProfileDetails();
            LoadDashBoardDataForDL();
            await NavigateToNextPage(new NotificationOptIn());
        }

        public async Task EnableNotifctnGoToDashboard()
        {
            // The caller is passed as the string "OTPSingleScreen.EnableNotifctnGoToDashboard".
            DependencyService.Get<INotificationDependancy>().EnablePushNotifications($"{nameof(OTPSingleScreen)}.{nameof(EnableNotifctnGoToDashboard)}");
            await GoToDashBoardHomeWithLink();
        }

        private void PregetTheRoles()
        {
            try
            {
                // The two requests run as separate background tasks that aren't awaited, and each
                // logs its own failure. The outer catch only covers starting them.
                Task.Run(async () =>
                {
                    try
                    {
                        await DataService.Instance().GetCategoryRole(false);
                    }
                    catch (Exception e)
                    {
                        Logger.Log("SplashScreen:- Master Data", e);
                    }
                });

                Task.Run(async () =>
                {
                    try
                    {
                        await DataService.Instance().GetMasterLanguageDetails(true);
                    }
                    catch (Exception e)
                    {
                        Logger.Log("SplashScreen:- Master Data", e);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log($"{nameof(OTPSingleScreen)}_{nameof(PregetTheRoles)}", $"Suppressing this error {ex}");
            }

        }

        /// <summary>
        /// Failures are logged and swallowed, so callers carry on; for example, the link branches
        /// still clear dynamicLinkSource.
        /// </summary>
        public async Task GoToDashBoardHomeWithLink()
        {
            try
            {
                if (!IsProfileObjectValid())
                    await ProfileService.Instance().GetProfileDetails();

                LoadDashBoardDataForDL();

                App.ActiveDashBoard();
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(OTPSingleScreen), ex);
            }
        }

        private bool IsProfileObjectValid()
        {

            // A missing profile or an empty FirstName counts as invalid, which makes callers fetch
            // the profile details again.
            if (ProfileService.Instance().ProfileDetails == null || string.IsNullOrEmpty(ProfileService.Instance().ProfileDetails.FirstName))
            {
                return false;
            }
            return true;
        }
    }
}
