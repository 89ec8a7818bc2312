/*
 * Offers email, Google and LinkedIn entry points for sign-in or sign-up, and routes a social
 * provider's result to either login or registration. A provider result goes through
 * GoToSocialSignIn, which stores the access token and posts a "SocialSuccess" or "SocialFailure"
 * message on MessagingCenter; SocialCallback subscribes this page to both while IsPageVisible is
 * true. A success message is checked against App.IsAuthenticationInProgress, then ValidateEmail
 * asks the view model whether the email exists and LoginOrSignUp picks ValidateUserAndLogin or
 * SignUpAsync. Subscriptions are dropped before navigating away, and ReRegisterSocialCallbackEvent
 * is handed to the next pages so raising it subscribes this page again. The
 * App.IsAuthenticationInProgress flag is shared global state that the login and sign-up paths
 * clear when they finish or fail.
 */
using System;
using System.Threading.Tasks;
using Core;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Converter;
using DraveRel.Core;
using DraveRel.Core.AuthenticationClient;
using DraveRel.Core.AuthenticationClient.Interface;
using DraveRel.Core.CustomControls;
using DraveRel.Core.DependencyServices;
using DraveRel.Helpers;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.Utilities;
using Xamarin.Forms;


namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class SignInOptions: BaseView
    {

        /// <summary>
        /// Raised on the main thread with failures from the social flow. RegisterEvents attaches
        /// SignInOptions_ExceptionCallback only while this property is null, so repeated visibility
        /// changes do not stack the handler, and UnregisterSocialCallback detaches it again.
        /// </summary>
        public EventHandler<Exception> ExceptionCallback { get; set; }
        /// <summary>
        /// Write-only: setting true subscribes to the social messages and hooks the re-register
        /// handler, and setting false removes both.
        /// </summary>
        public bool IsPageVisible { set { RegisterEvents(value); } }
        private SignInWithEmailVM vm;
        /// <summary>
        /// Holds ReRegisterSocialCallback while the page is visible and is passed to CreateProfile,
        /// SignInWithEmail and App.SetMasterDetailPage; raising it runs SocialCallback again to
        /// restore subscriptions removed before navigating.
        /// </summary>
        EventHandler ReRegisterSocialCallbackEvent;


        /// <summary>
        /// Set only by EnableOrDisableLoginWithEmail: false for a recruiter source, true otherwise.
        /// </summary>
        bool isLoginWithEmailBtnEnabled = true;
        string fromPage = string.Empty;
        /// <summary>
        /// True when the page was opened with UserSource.RECRUITER; it changes back-button handling
        /// and the email-login flag.
        /// </summary>
        bool userSource;
        /// <summary>
        /// Counts region-switch retries in ValidateUserAndLogin; reset to 0 on success and when
        /// retries run out.
        /// </summary>
        int retryCount = 0;
        /// <summary>
        /// The page argument only selects the wording, and "navigation_register" gives sign-up
        /// text. The view model is created and bound before SetUpPage because SetUpPage writes its
        /// labels into vm.
        /// </summary>
        public SignInOptions(string page, UserSource user = UserSource.CANDIDATE)
        {
            InitializeComponent();


            vm = new SignInWithEmailVM();
            BindingContext = vm;
            fromPage = page;
            SetUpPage(page);
            Settings.applySettings("progress", string.Empty);
            NavigationPage.SetHasNavigationBar(this, false);
            userSource = user.Equals(UserSource.RECRUITER);
            EnableOrDisableLoginWithEmail();
            // Turns off the master-detail swipe gesture while this page exists; the null check
            // covers the case where no master-detail page has been created.
            if (App.mdpage != null)
            {
                App.mdpage.IsGestureEnabled = false;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        void SignInOptions_ExceptionCallback(object sender, Exception e)
        {
            // Shows the alert on the UI thread, because ExceptionCallback is invoked from async
            // continuations.
            Device.BeginInvokeOnMainThread(async () => await HandleExceptionAlert(e));
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        void RegisterEvents(bool isVisible)
        {
            if (isVisible)
            {
                SocialCallback();
                if (ExceptionCallback == null)
                {
                    ExceptionCallback += SignInOptions_ExceptionCallback;
                }
                ReRegisterSocialCallbackEvent += ReRegisterSocialCallback;
            }
            else
            {
                // Removal mirrors the += in the visible branch, so each show and hide pair leaves
                // the event with the same handlers.
                ReRegisterSocialCallbackEvent -= ReRegisterSocialCallback;
                UnregisterSocialCallback();
            }
        }
        void ReRegisterSocialCallback(object sender, EventArgs e)
        {
            SocialCallback();
        }

        async Task GoBack()
        {
            // Controls are reset before popping, and the subscriptions are removed only after the
            // back navigation has completed.
            vm.ResetControls();

            await NavigateBackToPreviousPage();
            UnregisterSocialCallback();
        }

        protected override bool OnBackButtonPressed()
        {
            UnregisterSocialCallback();
            // For a recruiter source, back goes to the root of the stack, and returning true stops
            // the default single-page pop.
            if (userSource)
            {
                Navigation.PopToRootAsync();
                return true;
            }
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Timer callback for GoToEmailPage. Returning false stops the Device timer after one run,
        /// so the click guard lifts once, one second after it was set.
        /// </summary>
        bool ResetButtonClickFlag()
        {
            ProfileService.ButtonClickFlag = false;
            return false;
        }

        async void Handle_Clicked(System.Object sender, System.EventArgs e)
        {
            await GoBack();
        }


        public void SocialCallback()
        {
            // App.IsAuthenticationInProgress gates this handler: a second "SocialSuccess" that
            // arrives while one is being processed is dropped. The flag set here is cleared later
            // by ValidateEmail, SignUpAsync or ValidateUserAndLogin.
            MessagingCenter.Subscribe<CandidateProfileDetails>(this, "SocialSuccess", async (profileDetails) =>
            {
                try
                {
                    if (!App.IsAuthenticationInProgress)
                    {
                        ShowHideIndicators(true);
                        App.IsAuthenticationInProgress = true;
                        await ValidateEmail(profileDetails);
                    }
                }
                catch (Exception e)
                {
                    ShowHideIndicators(false);
                    Device.BeginInvokeOnMainThread(() => { ExceptionCallback?.Invoke(this, e); });
                }
            });


            // The payload string selects the message. "SocialEmailFailure", which GoToSocialSignIn
            // sends when the email is missing, shows the email sign-up error, "SocialFailure"
            // shows the general error, and any other value shows nothing. If the connectivity
            // check throws, no alert is shown and the exception goes to ExceptionCallback.
            MessagingCenter.Subscribe<string>(this, "SocialFailure", async (failure) =>
            {
                ShowHideIndicators(false);

            try
            {
                Common.CheckInternetIsAvailable();
                if (failure.Equals("SocialEmailFailure"))
                {
                    await DisplaySocialErrorAsync(Localize.GetString("res_cand_social_renderer_emailsignuperror"));
                    return;

                }
                else if (failure.Equals("SocialFailure"))
                {
                    await DisplaySocialErrorAsync(Localize.GetString("res_can_social_faliure"));
                    return;
                }

            }
                catch (Exception e)
                {
                    Device.BeginInvokeOnMainThread(() => { ExceptionCallback?.Invoke(this, e); });
                }

            });

        }

        /// <summary>
        /// Removes both MessagingCenter subscriptions and the exception handler. It is called
        /// before each navigation away from this page so that pages further on do not trigger this
        /// page's handlers.
        /// </summary>
        public void UnregisterSocialCallback()
        {
            MessagingCenter.Unsubscribe<CandidateProfileDetails>(this, "SocialSuccess");
            MessagingCenter.Unsubscribe<string>(this, "SocialFailure");

            if(ExceptionCallback != null)
            {
                ExceptionCallback -= SignInOptions_ExceptionCallback;
            }

        }

        /// <summary>
        /// If the email fails vm.IsValidEmail, the spinner and flag are cleared and the user is
        /// told. An exception is logged and, after the try block, shown as an alert on the main
        /// thread.
        /// </summary>
        private async Task ValidateEmail(CandidateProfileDetails profileDetails)
        {
            Exception exception = null;
            try
            {
                if (vm.IsValidEmail(profileDetails.Email))
                {
                    vm.Email = profileDetails.Email;
                    bool isEmailExisting = await vm.CheckEmailExist();
                    await LoginOrSignUp(isEmailExisting, profileDetails);
                }
                else
                {
                    ShowHideIndicators(false);
                    App.IsAuthenticationInProgress = false;
                    await DisplaySocialErrorAsync(Localize.GetString("res_cand_social_renderer_emailsignuperror"));
                    // This path clears App.IsAuthenticationInProgress so later social results are
                    // handled.
                    Core.Logger.Log("SignInOptions", "Email validation failed for the emailid: " + profileDetails.Email, AppLogLevel.WARNING, ErrorInducedIn.SERVER);

                }
            }
            catch (Exception ex)
            {
                exception = ex;
                Logger.Log("SignInOptions.cs ValidateEmail error", ex, AppLogLevel.WARNING, ErrorInducedIn.APP);
                ShowHideIndicators(false);
                App.IsAuthenticationInProgress = false;
            }
            if (exception != null)
            {
                Device.BeginInvokeOnMainThread(async () => await HandleExceptionAlert(exception));
            }

        }       

        /// <summary>
        /// True sends the user to login and false to profile creation; profileDetails is passed
        /// through unchanged.
        /// </summary>
        public async Task LoginOrSignUp(bool IsEmailExisting, CandidateProfileDetails profileDetails)
        {
            if (IsEmailExisting)
            {
                await ValidateUserAndLogin(profileDetails);
            }
            else
            {
                await SignUpAsync(profileDetails);
            }
        }

        /// <summary>
        /// Before leaving, this unsubscribes, hides the spinner and clears the authentication flag,
        /// because the flow continues on CreateProfile with the re-register event.
        /// </summary>
        async Task SignUpAsync(CandidateProfileDetails profileDetails)
        {
            vm.SignUpSocial(profileDetails);
            UnregisterSocialCallback();
            ShowHideIndicators(false);
            App.IsAuthenticationInProgress = false;
            // Not awaited, so navigation goes ahead without waiting for registration tracking to
            // finish.
            Task.Run(async () =>
            {
                await vm.TrackUserForegistration(RegistrationTrackPageEvents.SIGN_IN_OPTION_CREATE_PERSONAL_PROFILE);
            });


            try
            {
                // After a deep link, CreateProfile replaces the master-detail page instead of
                // being pushed onto the current stack.
                if (DeepLinkPage.deepLinkClicked)
                {
                    App.SetMasterDetailPage(typeof(CreateProfile), ReRegisterSocialCallbackEvent);
                }
                else
                {
                    // If pushing on the MainPage's navigation throws, the catch logs the error and
                    // retries with this page's own Navigation.
                    await Application.Current.MainPage.Navigation.PushAsync(new CreateProfile(ReRegisterSocialCallbackEvent));
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Signup Exception", ex, AppLogLevel.WARNING, ErrorInducedIn.APP);
                if (DeepLinkPage.deepLinkClicked)
                {
                    App.SetMasterDetailPage(typeof(CreateProfile), ReRegisterSocialCallbackEvent);
                }
                else
                {
                    await Navigation.PushAsync(new CreateProfile(ReRegisterSocialCallbackEvent));
                }
            }

        }

        /// <summary>
        /// Steps run in order: server login check, forced match to a pending job, the logged-in
        /// setting, push notifications, then loading data and the dashboard. The flag,
        /// subscriptions and spinner are cleared only after that last call returns.
        /// </summary>
        public async Task ValidateUserAndLogin(CandidateProfileDetails profileDetails)
        {

            try
            {
                await vm.ValidateSocialLogin(profileDetails.Email);
                await vm.ForceMatchTempJobIfLoggingInFromParticularJob();
                retryCount = 0;
                Settings.applySettings("isAlreadyLoggedIn", "1");
                DependencyService.Get<INotificationDependancy>().EnablePushNotifications("SignInOptions.ValidateUserAndLogin");
                await vm.LoadServerDataAndNavigateToDashBoard();
                App.IsAuthenticationInProgress = false;
                UnregisterSocialCallback();
                ShowHideIndicators(false);
            }
            catch (InvalidRegionException e)
            {
                Logger.Log("ValidateUserAndLogin", e, AppLogLevel.WARNING, ErrorInducedIn.APP);
                // At most two region switches: first call plus retries at count 0 and 1. A third
                // region failure hides the spinner, clears the progress flag and reports the error.
                if (retryCount < 2)
                {
                    // The region error carries a LoginResponse whose ISO country code points
                    // DataService at that country's server before the recursive retry. For
                    // example, count 0 becomes 1 after the first switch and 2 after the second.
                    var logInResponse = (LoginResponse)e.CountryDetails;
                    var isocountryCode = logInResponse.isocountryCode;
                    DataService.Instance().SetServerDomainForCountry(isocountryCode);
                    retryCount++;
                    await ValidateUserAndLogin(profileDetails);
                }
                else
                {
                    retryCount = 0;
                    ShowHideIndicators(false);
                    App.IsAuthenticationInProgress = false;
                    Device.BeginInvokeOnMainThread(() => { ExceptionCallback?.Invoke(this, e); });
                }
            }
            catch (Exception ex)
            {
                // Any other failure hides the spinner, reports the error through ExceptionCallback
                // and clears the authentication flag; retryCount is left as it was.
                ShowHideIndicators(false);
                Device.BeginInvokeOnMainThread(() => { ExceptionCallback?.Invoke(this, ex); });
                Logger.Log("LogInWithEmail ValidateUserAndLogin error", "App In background: " + App.IsAppInBackground + ex, AppLogLevel.WARNING, ErrorInducedIn.APP);
                App.IsAuthenticationInProgress = false;
            }

        }
        /// <summary>
        /// The title and OK button use localized resource keys, and the task completes when the
        /// alert is dismissed.
        /// </summary>
        async Task DisplaySocialErrorAsync(String message)
        {
            await Application.Current.MainPage.DisplayAlert(
                                            Localize.GetString("res_can_50_alert_jobOffers_uploadID_error"), message,
                                            Localize.GetString("res_can_50_alert_jobOffers_uploadID_ok"));
        }
        void EnableOrDisableLoginWithEmail()
        {

            if (userSource)
            {
                if (isLoginWithEmailBtnEnabled)
                {
                    isLoginWithEmailBtnEnabled = false;
                }
            }
            else
            {
                isLoginWithEmailBtnEnabled = true;

            }
        }

        /// <summary>
        /// Equals is called on page, so page must not be null; any value other than
        /// "navigation_register" gets the login wording.
        /// </summary>
        void SetUpPage(string page)
        {
            if (page.Equals("navigation_register"))
            {
                vm.LoginHeading = Localize.GetString("res_can_signup_btn");
                vm.SigninMessage = Localize.GetString("res_can_signup_content_message");
                vm.SigninFacebookBtn = Localize.GetString("res_can_signup_facebook_btn");
                vm.SigninGoogle = Localize.GetString("res_can_signup_google");
                vm.SigninLinkedin = Localize.GetString("res_can_signup_linkedin");
                vm.SigninEmail = Localize.GetString("res_can_signup_email");
            }
            else
            {
                vm.LoginHeading = Localize.GetString("res_can_login_heading");
                vm.SigninMessage = Localize.GetString("res_can_signin_message");
                vm.SigninFacebookBtn = Localize.GetString("res_can_signin_facebook_btn");
                vm.SigninGoogle = Localize.GetString("res_can_signin_google");
                vm.SigninLinkedin = Localize.GetString("res_can_signin_linkedin");
                vm.SigninEmail = Localize.GetString("res_can_signin_email");
            }
        }

        void SignInEmail_Tapped(System.Object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Removes any social account stored under App.AppName and clears the Apple sign-in
                // flag before the email flow starts.
                SecureStorageAccountStore.RemoveAccount(App.AppName);
                App.UserIsUsingAppleSignin = false;
                await GoToEmailPage();
            });
        }

        /// <summary>
        /// Taps are debounced through the shared ProfileService.ButtonClickFlag: the first tap sets
        /// it and starts the one-second reset timer, and taps inside that second return at once.
        /// </summary>
        public async Task GoToEmailPage()
        {
            if (ProfileService.ButtonClickFlag)
            {
                return;
            }
            ProfileService.ButtonClickFlag = true;
            Device.StartTimer(new TimeSpan(0, 0, 1), ResetButtonClickFlag);
            var signinMode = Configuration.GetConfigValue("dynamicLinkSource");

            UnregisterSocialCallback();
            // The configured "dynamicLinkSource" picks the page: "firebase" opens
            // ChangePasswordWithLink, and any other value opens SignInWithEmail with the
            // re-register event.
            if (signinMode.Equals("firebase"))
            {
                try
                {
                    await Application.Current.MainPage.Navigation.PushAsync(new ChangePasswordWithLink());
                }
                catch (Exception ex)
                {
                    Logger.Log("Ignored Exception", ex, AppLogLevel.WARNING, ErrorInducedIn.APP);
                    await Navigation.PushAsync(new ChangePasswordWithLink());
                }
            }
            else
            {
                try
                {
                    await Application.Current.MainPage.Navigation.PushAsync(new SignInWithEmail(true, ReRegisterSocialCallbackEvent));
                }
                catch (Exception ex)
                {
                    Logger.Log("Ignored Exception", ex, AppLogLevel.WARNING, ErrorInducedIn.APP);
                    await Navigation.PushAsync(new SignInWithEmail(true, ReRegisterSocialCallbackEvent));
                }
            }
        }

        /// <summary>
        /// Google and LinkedIn differ only in the ISocialSignIn instance and the provider name,
        /// which StartSocialSession stores as the "SocialAccountUsername" setting.
        /// </summary>
        void SignInGoogle_Tapped(System.Object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                SecureStorageAccountStore.RemoveAccount(App.AppName);
                App.UserIsUsingAppleSignin = false;
                await GoToSocialSignIn(new GoogleSignIn(), "google");
            });

        }

        void LinkedINSignIn_Tapped(System.Object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                SecureStorageAccountStore.RemoveAccount(App.AppName);
                App.UserIsUsingAppleSignin = false;
                await GoToSocialSignIn(new LinkedInSignIn(), "LinkedIn");
            });
        }

        void FacebookSignIn_Tapped(System.Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Missing names are only logged; the result depends on the email alone. For example, an
        /// empty last name with an email present returns true. An email of only spaces also returns
        /// true here and is left to vm.IsValidEmail in ValidateEmail.
        /// </summary>
        bool IsSignInDataValid(CandidateProfileDetails profileUser)
        {
            if (string.IsNullOrWhiteSpace(profileUser.FirstName) || string.IsNullOrWhiteSpace(profileUser.LastName) || string.IsNullOrWhiteSpace(profileUser.Email))
            {
                Logger.Log("Social Sign In Details Missing", "Social profile properties missing", AppLogLevel.INFO, ErrorInducedIn.SOCIAL_LOGIN);
            }
            return !String.IsNullOrEmpty(profileUser.Email);

        }

        /// <summary>
        /// The provider name and access token are saved under App.AppName before "SocialSuccess" is
        /// sent, and that message reaches this page's own handler while SocialCallback's
        /// subscription is active.
        /// </summary>
        async Task StartSocialSession(CandidateProfileDetails profileUser, string accessToken, string provider)
        {
            Settings.applySettings("SocialAccountUsername", provider);
            await SecureStorageAccountStore.SaveAsync(new AuthAccount(provider)
            {
                Properties = {
                    { "access_token", accessToken },
                }
            }, App.AppName);
            MessagingCenter.Send<CandidateProfileDetails>(profileUser, "SocialSuccess");
        }

        /// <summary>
        /// When the provider returns no data, App.BacktoLogin is invoked. When the converted
        /// profile has no email, "SocialEmailFailure" is sent as a "SocialFailure" message for the
        /// failure handler to show.
        /// </summary>
        public async Task GoToSocialSignIn(ISocialSignIn socialSignIn, string provider)
        {
            SocialUserData socialUserData = await socialSignIn.GetSignInData();
            if (socialUserData != null)
            {
                CandidateProfileDetails profileUser = SocialDataConverter.SocialUserToCandidateProfile(socialUserData);
                if (IsSignInDataValid(profileUser))
                {
                    await StartSocialSession(profileUser, socialUserData.AccessToken, provider);
                }
                else
                {
                    MessagingCenter.Send("SocialEmailFailure", "SocialFailure");
                }
            }
            else
            {
                App.BacktoLogin.Invoke();
            }


        }

        /// <summary>
        /// The change to vm.IsLoadingVisible is sent to the main thread, so callers on background
        /// continuations can use this method directly.
        /// </summary>
        public void ShowHideIndicators(bool IsVisible)
        {
            Device.BeginInvokeOnMainThread(() =>
           {
               vm.IsLoadingVisible = IsVisible;
           });
        }
    }
}
