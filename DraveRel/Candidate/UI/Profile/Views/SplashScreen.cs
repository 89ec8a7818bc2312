/*
 * Runs the candidate app's startup screen. A one-shot logo animation plays while a thread-pool
 * task opens the local database, loads cached and master data and checks the stored login.
 * Navigation depends on two flags, _AppdataLoaded and _animationCompletionStatus. The animation's
 * finish, the data-loaded event or an eight-second fallback timer sets one of them and, once both
 * are set, calls NavigationToNextPage. That method reads a pending push-notification type or
 * dynamic-link source from configuration. It then routes through NavigationFlows to the dashboard,
 * a specific page, one of the deep-link validators or the welcome screen. Most steps catch and log
 * their own errors, so one failed load does not stop startup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Core.Base;
using Core.SQLite.Providers;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Xamarin.Essentials;
using System.Linq.Expressions;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.UI.Chat.Views;
using DraveRel.Candidate.UI.DashBoard.Views;
using DraveRel.Candidate.UI.JobOffers.Views;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.Helpers;
using DraveRel.UI.JobOffers.Views;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Utilities;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Core.CustomControls;
using DraveRel.UI.Profile.Views;
using DraveRel.UI;
using DraveRel.Candidate.UI.CandidateSettings.Views;
using Lottie.Forms;
using DraveRel.UI.CandidateSettings.Views;
using Color = Xamarin.Forms.Color;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class SplashScreen : BaseView
    {
        /// <summary>
        /// View model bound as the page's BindingContext. It loads the multi-country configuration
        /// and carries out the logout and validation calls made for deep links.
        /// </summary>
        private SplashScreenVM _vm;
        /// <summary>
        /// Text describing the platform application state, added to the login-check log when the
        /// server token is missing. GetAppState fills it on the main thread, so isLoggedIn logs
        /// whatever that callback has written by the time it runs.
        /// </summary>
        private string AppState = string.Empty;
        public static string completeDeepLink;

        /// <summary>
        /// True from OnAppearing until the back button is pressed. The dashboard, deep-link and
        /// push-notification branches check it and do nothing when it is false, so routing decided
        /// before the page appears is dropped.
        /// </summary>
        bool isCurrentPage;
        /// <summary>
        /// Set when the startup loads in InitApp have finished, by both the data-loaded handler and
        /// InitApp itself. The animation-finish and fallback handlers read it to decide whether to
        /// navigate yet.
        /// </summary>
        bool _AppdataLoaded;
        /// <summary>
        /// Set when the animation reports that it finished or when the eight-second fallback fires.
        /// The data-loaded handler reads it.
        /// </summary>
        bool _animationCompletionStatus;

        /// <summary>
        /// Raised once by InitApp after its awaited loads and handled by
        /// ApplicationDataLoadCompleted.
        /// </summary>
        EventHandler _AppdataLoadedEvent;
        /// <summary>
        /// Raised by TriggerFallBack eight seconds after InitApp ends, so navigation still happens
        /// if the animation never reports finishing. FallBackNavigation handles it.
        /// </summary>
        EventHandler _FallBackEventForAnimation;

        AnimationView _animationView;

        /// <summary>
        /// Builds the page and starts InitApp on the thread pool without awaiting it, so the
        /// constructor returns while loading runs.
        /// </summary>
        public SplashScreen()
        {
            IsToregisterForScreenshotEvent = false;
            InitializeComponent();
            // CreateAnimationControl must follow InitializeComponent because it adds the animation
            // to splashAnimation, a control created from the XAML.
            CreateAnimationControl();
            BackgroundColor = Color.Green;
            NavigationPage.SetHasNavigationBar(this, false);
            _vm = new SplashScreenVM();
            this.BindingContext = _vm;
            // The animation container spans the full screen width and a third of its height, so a
            // screen 900 units tall gives it 300.
            splashAnimation.WidthRequest = App.ScreenWidth;
            splashAnimation.HeightRequest = App.ScreenHeight / 3;
            _animationCompletionStatus = false;
            // Both handlers are attached before InitApp starts, so the event InitApp raises after
            // loading finds its handler unless the page has already disappeared.
            _FallBackEventForAnimation += FallBackNavigation;
            _AppdataLoadedEvent += ApplicationDataLoadCompleted;
            // Not awaited: InitApp runs at the same time as the page appearing and the animation
            // playing.
            Task.Run(() =>
            {
                InitApp();
            });
        }

        /// <summary>
        /// Creates the logo animation in code and adds it to the splashAnimation layout.
        /// </summary>
        public void CreateAnimationControl()
        {
            // With looping off, the animation plays once and raises OnFinish a single time, which
            // Handle_OnFinish uses as the signal that the splash may end.
            _animationView = new AnimationView
            {
                Animation = "EvvatraLogo.json",
                Loop = false
            };
            _animationView.OnFinish += Handle_OnFinish;

            _animationView.VerticalOptions = LayoutOptions.FillAndExpand;
            _animationView.HorizontalOptions = LayoutOptions.FillAndExpand;
            // AutoPlay starts the animation as soon as it is attached, with no explicit play call.
            _animationView.AutoPlay = true;

            // AutomationId lets UI automation find the control by this fixed string.
            _animationView.AutomationId = "anmvw_SplashScreen_EvvatraLogo";

            splashAnimation.Children.Add(_animationView);
        }

        /// <summary>
        /// Marks the page as current, turns off gestures on App.mdpage when one exists, starts the
        /// progress bar and records the app state.
        /// </summary>
        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                isCurrentPage = true;
                if (App.mdpage != null)
                    App.mdpage.IsGestureEnabled = false;

                // The bar animates linearly to 0.8 over 2500 milliseconds, and the navigation
                // handlers later take it to 0.95 just before leaving. It is not awaited, so
                // OnAppearing carries on while the bar moves.
                Device.BeginInvokeOnMainThread(async () =>
                    {
                        await SetProgress(.8, 2500);
                    });

                GetAppState();
            }
            catch (Exception ex)
            {
                Logger.Log("OnDisappearing", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
            }
        }

        /// <summary>
        /// With both handlers detached, neither the data-loaded event nor the eight-second fallback
        /// can start another navigation from this page once it is gone.
        /// </summary>
        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();
                _AppdataLoadedEvent -= ApplicationDataLoadCompleted;
                _FallBackEventForAnimation -= FallBackNavigation;
            }
            catch (Exception ex)
            {
                Logger.Log("OnDisappearing", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
            }

        }

        /// <summary>
        /// Runs on a thread-pool thread started by the constructor. It awaits the startup loads in
        /// order, starts LoadData in the background, raises the data-loaded event, marks loading as
        /// done and starts the fallback timer.
        /// </summary>
        protected async void InitApp()
        {
            try
            {
                bool IsFirstLaunchForCurrentVersion = VersionTracking.IsFirstLaunchForCurrentVersion;
                bool IsFirstLaunchForCurrentBuild = VersionTracking.IsFirstLaunchForCurrentBuild;
                // On the first launch of a new version or build, the SecureStorage entry
                // TimesRequestedLocationPermissions is removed, so code that reads it finds no
                // stored value after an upgrade.
                if (IsFirstLaunchForCurrentVersion || IsFirstLaunchForCurrentBuild)
                {
                    SecureStorage.Remove("TimesRequestedLocationPermissions");
                }

                _AppdataLoaded = false;
                // The database connection is opened before any of the cache and service loads that
                // follow.
                await SetupChatDataBase();

                // The gesture change is sent to the main thread because this method runs off it.
                if (App.mdpage != null)
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        App.mdpage.IsGestureEnabled = false;
                    });

                // Multi-country configuration (plus notification registration when logged in)
                // loads first, then the cached profile, then enrollment lead sources. Each is
                // awaited, so the next starts only when the previous returns, and each catches its
                // own errors.
                await LoadMasterData();
                await GetProfileDataFromCache();
                await LoadEnrollmentLeadSourcesMasterData();
                // A user who is not logged in and has no stored RegUniqueId gets a registration
                // tracking ID from the platform account service. isLoggedIn runs first, and when
                // it returns false because credentials are missing, it has already reset the login
                // flag.
                if (await isLoggedIn() == false && string.IsNullOrEmpty(Settings.getSettings("RegUniqueId")))
                {
                    await DependencyService.Get<ISaveAccount>().SetRegistrationTrackingID();
                }
                // LoadData is started but not awaited, so the data-loaded event below fires while
                // its cache loads and server refreshes are still running. The splash waits only
                // for the loads above.
                Task.Run(async () =>
                {
                    try
                    {
                        await LoadData();

                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Splashscreen LoadData", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                    }
                });

                // Raised synchronously, so ApplicationDataLoadCompleted runs here on this
                // background thread and may begin navigation if the animation has already
                // finished.
                _AppdataLoadedEvent?.Invoke(this, new EventArgs());
            }
            catch (Exception ex)
            {
                Logger.Log("LoadApplicationData", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
            }
            // Set again outside the try, so it is true even when a step above threw and the event
            // was never raised. The fallback timer starts in both cases, so the splash can still
            // leave after a failed load.
            _AppdataLoaded = true;
            TriggerFallBack();
        }

        /// <summary>
        /// Waits 8000 milliseconds and then raises the fallback event. Because it is async void,
        /// InitApp does not wait for the delay.
        /// </summary>
        private async void TriggerFallBack()
        {
            try
            {
                await Task.Delay(8000);
                _FallBackEventForAnimation?.Invoke(this, new EventArgs());
            }
            catch (Exception ex)
            {
                Logger.Log("TriggerFallBack", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
            }
        }

        /// <summary>
        /// Runs when the animation finishes and marks it complete. If loading is done, it detaches
        /// both handlers so neither the data-loaded event nor the fallback can navigate again,
        /// moves the bar to 0.95 over 800 ms and navigates on the main thread. If loading is not
        /// done, ApplicationDataLoadCompleted navigates once it sees this flag.
        /// </summary>
        async void Handle_OnFinish(object sender, EventArgs e)
        {
            try
            {
                _animationCompletionStatus = true;
                if (_AppdataLoaded)
                {
                    _AppdataLoadedEvent -= ApplicationDataLoadCompleted;
                    _FallBackEventForAnimation -= FallBackNavigation;
                    await SetProgress(.95, 800);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await NavigationToNextPage();
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Handle_OnFinish Evvatra animation", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
            }
        }

        /// <summary>
        /// Handles the data-loaded event. It navigates only if the animation or the fallback has
        /// already finished; otherwise the later of those two does so. It does not detach the
        /// handlers, so they stay attached until OnDisappearing.
        /// </summary>
        async void ApplicationDataLoadCompleted(object sender, EventArgs e)
        {
            try
            {

                _AppdataLoaded = true;
                if (_animationCompletionStatus)
                {
                    // The bar moves to 0.95 over 500 milliseconds here, against 800 in the other
                    // two handlers.
                    await SetProgress(.95, 500);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await NavigationToNextPage();
                       
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Log("AppllicationDataLoadCompleted", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
            }
        }

        /// <summary>
        /// Runs eight seconds after InitApp ends and treats the animation as finished even if
        /// OnFinish never fired. _AppdataLoaded is already true before the timer starts, so this
        /// handler always reaches the navigation branch.
        /// </summary>
        async void FallBackNavigation(object sender, EventArgs e)
        {
            try
            {
                _animationCompletionStatus = true;
                if (_AppdataLoaded)
                {
                    await SetProgress(.95, 800);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await NavigationToNextPage();
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Handle_OnFinish Evvatra animation", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
            }
        }

        /// <summary>
        /// Clearing isCurrentPage makes the checked navigation branches skip routing if startup
        /// finishes after the user backs out.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            isCurrentPage = false;
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Animates the progress bar from its current value to the given fraction, from 0 to 1,
        /// over the given milliseconds. Errors are logged and swallowed, so the navigation that
        /// follows still runs.
        /// </summary>
        async Task SetProgress(double progress, uint duration)
        {
            try
            {
                await can_profile_splashScreen_progressBar.ProgressTo(progress, duration, Easing.Linear);
            }
            catch (Exception ex)
            {
                Logger.Log("SetProgress", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
            }
        }

        /// <summary>
        /// Reads the pending push-notification type and dynamic-link source from configuration,
        /// then routes through NavigationFlows. Any exception from there is logged, reported to App
        /// Center with both values as properties, and replaced by a fallback route.
        /// </summary>
        public async Task NavigationToNextPage()
        {
            string type = Configuration.GetConfigValue("pushNotificationType");
            string linksource = Configuration.GetConfigValue("dynamicLinkSource");
            try
            {
                // On iOS, when a deep link has just been clicked, routing waits two seconds. The
                // flag is then cleared so later calls do not wait.
                if (DeepLinkPage.deepLinkClicked && Device.RuntimePlatform == "iOS")
                {
                    await Task.Delay(2000);
                }

                DeepLinkPage.deepLinkClicked = false;
                await NavigationFlows(linksource, type);
            }
            catch (Exception ex)
            {
                Logger.Log("SplashScreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.NAVIGATION);
                var properties = new Dictionary<string, string>
                {
                    { "DynamicLink", linksource },
                    { "NotificationType", type }
                };

                Crashes.TrackError(ex, properties);
                // With no stored candidateId, or a link from the password-reset, forgot-password
                // or worker-registration flows, the fallback goes to the welcome screen; otherwise
                // it goes to the dashboard. For example, a logged-in user whose topjobs link
                // failed lands on the dashboard.
                if (string.IsNullOrEmpty(Settings.getSettings("candidateId")) || linksource == "pwdreset" || linksource == "forgotpassword" || linksource == "workerwebregistration")
                {
                    App.SetWelcome();
                    return;
                }
                App.ActiveDashBoard();
            }
        }

        /// <summary>
        /// Chooses the next screen. For a logged-in user, a push-notification type wins over a link
        /// source, and with neither the dashboard opens. For anyone else, only the link sources
        /// listed below have their own flow; every other case clears stored state and shows the
        /// welcome screen. Errors are logged and rethrown to NavigationToNextPage.
        /// </summary>
        public async Task NavigationFlows(string linkSource, string type)
        {
            try
            {
                if (await isLoggedIn())
                {
                    // On the first launch of a new version, the profile is refetched (only the
                    // profile flag is passed), a missing country code defaults to US, and master
                    // data and LoadData are reloaded and awaited before routing.
                    if (VersionTracking.IsFirstLaunchForCurrentVersion)
                    {
                        try
                        {
                            await ClearSpecificCachedFilesForUpgrade(false, false, true, false, false, false);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("Cache delete failed", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                        }

                        if (string.IsNullOrWhiteSpace(Settings.getSettings("selectedCountryCode")))
                        {
                            Settings.applySettings("selectedCountryCode", "US");
                        }
                        await DataRefreshOnAppUpgrade();
                    }

                    if (!string.IsNullOrEmpty(type))
                        await DecideNavigationByPushNotification(type);
                    else if (!string.IsNullOrEmpty(linkSource))
                        await DecideNavigationByDeepLink(linkSource);
                    else
                    {
                        try
                        {
                            if (isCurrentPage)
                                App.ActiveDashBoard();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("SplashScreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                        }

                    }
                }
                else
                {
                    // Without a login, the password-reset, forgot-password, onboarding,
                    // worker-registration and referral links each go to their own validator, which
                    // does its work on the main thread. A topjobs link is routed through
                    // DecideNavigationByDeepLink.
                    if (linkSource == "pwdreset")
                        ValidateDeepLink();
                    else if (linkSource == "forgotpassword")
                        ValidateDeepLinkResetPassword();
                    else if (linkSource == "candidateonboarding")
                        ValidateDeeplinkForCandidateOnboarding();
                    else if (linkSource == "workerwebregistration")
                        ValidateDeeplinkForWorkerWebRegistration();
                    else if (linkSource == "topjobs")
                        await DecideNavigationByDeepLink(linkSource);
                    else if (linkSource == "candidatereferralactionname")
                        ValidateDeepLinkForReferral();
                    else
                    {
                        // Every other case resets the app by clearing configuration, settings and
                        // the enrollment source selection. utm_source is read before the clear and
                        // restored afterwards only while the page is current; otherwise it is
                        // cleared with the rest.
                        var candidateSource = string.Empty;
                        if (isCurrentPage)
                        {
                            candidateSource = Configuration.GetConfigValue("utm_source");
                        }

                        Configuration.ClearConfigurationValue();
                        Settings.ClearAppSettings();
                        ProfileService.Instance().ClearEnrollmentSourceSelection();
                        if (isCurrentPage)
                        {
                            if (!string.IsNullOrEmpty(candidateSource))
                                Configuration.UpdateConfigValue("utm_source", candidateSource);
                            App.SetWelcome();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                throw;
            }
        }

        /// <summary>
        /// Maps a lower-case dynamic-link source to a page. Several cases first load and await the
        /// data the page shows (profile, job offers, shifts, chats), so a failed load throws and no
        /// page is set. Unknown sources and "default" open the dashboard, and nothing happens when
        /// the page is not current.
        /// </summary>
        public async Task DecideNavigationByDeepLink(string deepLinkPage)
        {
            try
            {
                if (isCurrentPage)
                {
                    switch (deepLinkPage)
                    {
                        case "default":
                            App.ActiveDashBoard();
                            break;
                        case "profile":
                            await ProfileService.Instance().GetProfileDetails();
                            App.SetMasterDetailPage(typeof(CandidateProfilePage));
                            break;
                        // joboffers loads the dashboard offer set before opening JobMatches, while
                        // jobmatches further down opens it without loading.
                        case "joboffers":
                            await JobOfferService.Instance().GetCandidateJobOffersForDashboard(Settings.getSettings("candidateId"));
                            App.SetMasterDetailPage(typeof(JobMatches));
                            break;

                        // jobs and jobspending load the same offer list and differ only in which
                        // App navigation method they call afterwards.
                        case "jobs":
                            await JobOfferService.Instance().GetCandidateJobOffers(Settings.getSettings("candidateId"));

                            App.NavigateToHiredJobsOnDeepLink();

                            break;

                        case "jobspending":
                            await JobOfferService.Instance().GetCandidateJobOffers(Settings.getSettings("candidateId"));

                            App.NavigateToPendingJobsOnDeepLink();

                            break;
                        // Shifts are reloaded for the current local date and time before
                        // MyShiftPage is shown.
                        case "shifts":
                            await TimeSheetService.Instance().ReloadShiftsData(DateTime.Now);
                            App.SetMasterDetailPage(typeof(MyShiftPage));
                            break;
                        case "chats":
                            await ChatService.Instance().GetAllDialogsMessagesAndSave();
                            App.SetMasterDetailPage(typeof(ChatList));
                            break;
                        case "settings":
                            App.SetMasterDetailPage(typeof(CandidateSettings.Views.CandidateSettings));
                            break;
                        // These account-link sources can also arrive here from the logged-in path
                        // and go to the same validators as in NavigationFlows.
                        case "pwdreset":
                            ValidateDeepLink();
                            break;
                        // App.Jobdetails is passed to TopJobs as its navigation argument.
                        case "topjobs":
                            App.SetNavigationalPage(typeof(TopJobs), App.Jobdetails);
                            break;
                        case "forgotpassword":
                            ValidateDeepLinkResetPassword();
                            break;
                        case "candidateonboarding":
                            ValidateDeeplinkForCandidateOnboarding();
                            break;
                        case "workerwebregistration":
                            ValidateDeeplinkForWorkerWebRegistration();
                            break;
                        case "candidatereferralactionname":
                            ValidateDeepLinkForReferral();
                            break;
                        // The compliance page opens with EventFlow.CandidateDayOutHours as its
                        // flow argument.
                        case "candidateunresponsive":
                            App.SetMasterDetailPage(typeof(CandidateJobCompliance), EventFlow.CandidateDayOutHours);

                            break;
                        case "payslip":
                            App.SetMasterDetailPage(typeof(PaySlip));

                            break;
                        case "paymentdetails":
                            App.SetMasterDetailPage(typeof(DirectDepositSubmission));

                            break;
                        // interview, onboarding and i9onboarding pass their own name as the key to
                        // App.SetDeeplinkNavigationPagesAsync.
                        case "interview":
                            await App.SetDeeplinkNavigationPagesAsync("interview");
                            break;
                        case "jobmatches":
                            App.SetMasterDetailPage(typeof(JobMatches));
                            break;
                        case "onboarding":
                            await App.SetDeeplinkNavigationPagesAsync("onboarding");
                            break;
                        case "i9onboarding":
                            await App.SetDeeplinkNavigationPagesAsync("i9onboarding");
                            break;
                        case "shiftdeeplink":
                            App.NavigateToYouTracker();
                            break;
                        // rewardreferral and reward open the rewards page with true and false
                        // respectively.
                        case "rewardreferral":
                            App.NavigateToRewardsPage(true);
                            break;
                        case "reward":
                            App.NavigateToRewardsPage(false);
                            break;
                        case "support":
                            App.SetMasterDetailPage(typeof(SupportPage));
                            break;
                        default:
                            App.ActiveDashBoard();
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // On failure this logs and passes the error on to the caller, unlike
                // DecideNavigationByPushNotification, which falls back to the dashboard.
                Logger.Log("Failed to navigate to page from slideout", "XX");
                throw;
            }
        }

        /// <summary>
        /// Maps a push-notification type to a page. The names are case-sensitive PascalCase, unlike
        /// the lower-case link sources. Errors are logged and the dashboard opens here, so they
        /// never reach the fallback in NavigationToNextPage.
        /// </summary>
        public async Task DecideNavigationByPushNotification(string notificationType)
        {
            try
            {
                if (isCurrentPage)
                {
                    switch (notificationType)
                    {
                        case "Default":
                            App.ActiveDashBoard();
                            break;
                        // The four offer-related types share one branch: dashboard job offers for
                        // the stored candidateId are loaded, then the offers screen opens.
                        case "NewJobOffers":
                        case "CandidateLike":
                        case "ReserveOffers":
                        case "InterviewPassed":
                            await JobOfferService.Instance().GetCandidateJobOffersForDashboard(Settings.getSettings("candidateId"));

                            App.NavigateToJobOffersWhenPushNotificationArrived();

                            break;
                        case "ShiftStartHours":
                            await TimeSheetService.Instance().ReloadShiftsData(DateTime.Now);
                            App.SetMasterDetailPage(typeof(ActiveCandidateDashboard));
                            break;
                        case "ShiftEnd":
                            await TimeSheetService.Instance().ReloadShiftsData(DateTime.Now);
                            App.SetMasterDetailPage(typeof(MyShiftPage));
                            break;
                        // New messages are fetched from the server before the chat list is shown,
                        // whereas the chats deep link loads all dialogs and their messages.
                        case "ChatUnreadMessage":
                            await ChatService.Instance().GetAllNewMessagesFromServer();
                            App.SetMasterDetailPage(typeof(ChatList));
                            break;
                        case "CandidateVerified":
                            App.SetMasterDetailPage(typeof(ActiveCandidateDashboard));
                            break;
                        // Both interview results refresh the compliance screen without loading
                        // data here.
                        case "InterviewFailed":
                        case "InterviewPending":
                            App.RefreshComplianceScreenWhenPushNotificationArrived();
                            break;
                        case "TakeBreakReminder":
                            App.SetMasterDetailPage(typeof(EmploymentPaperwork));
                            break;
                        case "AdminBookCandidate":
                            App.NavigateToMyShiftsWhenPushNotificationArrived();
                            break;
                        default:
                            App.ActiveDashBoard();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("SplashScreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                App.ActiveDashBoard();
            }
        }

        /// <summary>
        /// Opens the local database connection. A failure is logged and not rethrown, so InitApp
        /// continues.
        /// </summary>
        public async Task SetupChatDataBase()
        {
            try
            {
                await Database.Instance().IntializeDataBaseConnection();
            }
            catch (Exception ex)
            {
                Logger.Log("Splash Screen", ex);
            }
        }

        /// <summary>
        /// Fetches job offers for the stored candidateId, logging and swallowing any failure.
        /// </summary>
        public async Task GetCandidateJobOffers()
        {
            try
            {
                await JobOfferService.Instance().GetCandidateJobOffers(Settings.getSettings("candidateId"));
            }
            catch (Exception ex)
            {
                Logger.Log("SplashScreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
            }
        }

        /// <summary>
        /// Loads the multi-country configuration through the view model, then registers for
        /// notifications when the login check passes. InitApp and DataRefreshOnAppUpgrade both call
        /// it, so a logged-in first launch after an upgrade runs it twice.
        /// </summary>
        public async Task LoadMasterData()
        {
            try
            {
                await _vm.LoadMultiCountryConfiguration();

                if (await isLoggedIn())
                    DeviceRegistrationForNotification();
            }
            catch (Exception ex)
            {
                Logger.Log("SplashScreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
            }
        }

        /// <summary>
        /// Clears selected caches after an upgrade. deleteAll removes every cache file through the
        /// platform service, ignores the other flags and has no local catch, so its errors reach
        /// the caller. Otherwise each flag is handled on its own in a separate try, so one failure
        /// does not skip the rest.
        /// </summary>
        public async Task ClearSpecificCachedFilesForUpgrade(bool deleteAll, bool countryCodes, bool profile, bool shift, bool offers, bool chat)
        {
            var cacheAgent = new CacheServiceAgent();
            if (deleteAll)
            {
                DependencyService.Get<IsaveToDisk>().DeleteCacheFiles();
            }
            else
            {
                if (countryCodes)
                {
                    try
                    {
                        cacheAgent.ClearCache("_Master.json");
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Upgrade clear countrycode", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                    }
                }
                // The profile flag deletes no file; it refetches profile details from the service.
                if (profile)
                {
                    try
                    {
                        await ProfileService.Instance().GetProfileDetails();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Upgrade service ProfileService", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                    }
                }
                if (shift)
                {
                    try
                    {
                        cacheAgent.ClearCache("AssignmentData.json");
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Upgrade clear ClearShiftsObject", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                    }
                }
                if (offers)
                {
                    try
                    {
                        cacheAgent.ClearCache("_joboffers.json");
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Upgrade clear ClearJobOffers", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                    }
                }
                if (chat)
                {
                    try
                    {
                        await ChatService.Instance().ClearChatCache();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Upgrade clear ClearJobOffers", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the cached profile only for a logged-in user, swallowing load errors. The
        /// isLoggedIn call is outside the try, so its exceptions reach InitApp.
        /// </summary>
        async Task GetProfileDataFromCache()
        {
            if (await isLoggedIn())
            {
                try
                {
                    await ProfileService.Instance().GetProfileDetailsCache();

                }
                catch (Exception ex)
                {
                    Logger.Log("SplashScreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                }

            }
        }

        /// <summary>
        /// Works in two phases for a logged-in user. First it loads the cached country codes,
        /// shifts, job offers, chats, languages and master data one after another, each in its own
        /// try so one failure does not stop the next. Then it starts four server refreshes on the
        /// thread pool and returns without waiting for them.
        /// </summary>
        public async Task LoadData()
        {
            var candidateId = Settings.getSettings("candidateId");

            if (await isLoggedIn())
            {
                try
                {
                    try
                    {
                        DataService.Instance().LoadCountryCodesFromCache(false);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Country codes from cache error Splashscreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                    }
                    try
                    {
                        await TimeSheetService.Instance().GetMyShiftDataCache();
                    }
                    catch (Exception ex) { Logger.Log("SplashScreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE); }
                    try
                    {
                        await JobOfferService.Instance().GetJobOffersCache(candidateId);
                    }
                    catch (Exception ex) { Logger.Log("SplashScreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE); }
                    try
                    {
                        await ChatService.Instance().LoadChatCache();
                    }
                    catch (Exception ex) { Logger.Log("SplashScreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE); }

                    try
                    {
                        await DataService.Instance().LoadMasterLanguagesFromCache();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("LoadMasterLanguagesFromCache", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                    }
                    try
                    {
                        await ProfileService.Instance().GetMasterDataCache();
                    }
                    catch (Exception ex) { Logger.Log("SplashScreen:- Master Data", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE); }
                }
                catch (Exception ex)
                {
                    Logger.Log("SplashScreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                }
                try
                {
                    // The four tasks run alongside each other and alongside navigation in no fixed
                    // order. Only the profile-then-compliances task has an order inside it.
                    Task.Run(async () =>
                    {
                        try
                        {
                            await DataService.Instance().LoadCountryDataFromServerAsync();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("Country codes from server error Splashscreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                        }

                    });
                    Task.Run(async () =>
                    {
                        try
                        {
                            await ProfileService.Instance().GetNotificationAlertSettings();
                        }
                        catch (Exception ex) { Logger.Log("SplashScreen:- Notification Alert", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE); }
                    });
                    Task.Run(async () =>
                    {
                        try
                        {
                            await ProfileService.Instance().GetMasterDataFromServer(true);
                        }
                        catch (Exception ex) { Logger.Log("SplashScreen:- Master Data", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE); }
                    });
                    Task.Run(async () =>
                    {
                        try
                        {
                            await ProfileService.Instance().GetProfileDetails();
                            // Compliances load only after profile details succeed; if the profile
                            // call throws, they are skipped.
                            await DataService.Instance().GetAllCompliances(true);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("SplashScreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                        }
                    });
                }
                catch (Exception ex)
                {
                    Logger.Log("SplashScreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
                }
            }
        }

        /// <summary>
        /// Awaits the cached enrollment lead sources, then starts a server refresh in the
        /// background, so InitApp waits only for the cache.
        /// </summary>
        private async Task LoadEnrollmentLeadSourcesMasterData()
        {
            try
            {
                await DataService.Instance().LoadEnrollmentLeadSourcesMasterDataFromCache();
            }
            catch (Exception ex)
            {
                Logger.Log("LoadEnrollmentLeadSources", ex, AppLogLevel.DEBUG, ErrorInducedIn.SERVICE);
            }

            try
            {
                Task.Run(async () =>
                {
                    try
                    {
                        await DataService.Instance().LoadEnrollmentLeadSourcesMasterDataFromServer();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("LoadEnrollmentLeadSources", ex, AppLogLevel.DEBUG, ErrorInducedIn.SERVICE);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log("LoadEnrollmentLeadSources", ex, AppLogLevel.DEBUG, ErrorInducedIn.SERVICE);
            }
        }

        /// <summary>
        /// Returns false at once when isAlreadyLoggedIn is not "1". Otherwise it fetches the server
        /// token. If the token, candidateId or UniqueId is blank, it logs out in the background,
        /// sets the flag to "0", logs what was missing and returns false. Because the flag is
        /// reset, later calls in the same launch return false without fetching the token again.
        /// </summary>
        public async Task<bool> isLoggedIn()
        {
            bool isLoggedIn = Settings.getSettings("isAlreadyLoggedIn").Equals("1");
            if (!isLoggedIn)
                return isLoggedIn;

            var serverToken = await GetTokenWithRetry("ServerToken");

            var errorLog = string.Empty;

            bool loggedInStatus = true;

            // A token that is found is written back to SecureStorage under ServerToken. The log
            // text builds up: with a token but no UniqueId and no candidateId, it reads "
            // Unique_id not present Candidate_id not present for token".
            if (string.IsNullOrWhiteSpace(serverToken))
                errorLog += "token not present for candidate_id : " + Settings.getSettings("candidateId") + $" Application state :{AppState}";
            else await SaveTokenToSecureStorage(serverToken);

            if (string.IsNullOrWhiteSpace(Settings.getSettings("UniqueId")))
                errorLog += " Unique_id not present";

            if (string.IsNullOrWhiteSpace(Settings.getSettings("candidateId")))
                errorLog += " Candidate_id not present for token";


            if (string.IsNullOrWhiteSpace(serverToken) || string.IsNullOrWhiteSpace(Settings.getSettings("candidateId")) || string.IsNullOrWhiteSpace(Settings.getSettings("UniqueId")))
            {
                // Logout is not awaited, so the flag below is reset immediately rather than after
                // logout completes.
                Task.Run(async () =>
                {
                    await ProfileService.Instance().LogOut(true);
                });
                Settings.applySettings("isAlreadyLoggedIn", "0");
                Logger.Log("server token issue", errorLog, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE, false);
                loggedInStatus = false;
            }

            return loggedInStatus;
        }

        /// <summary>
        /// Saves the token under ServerToken. A storage failure is logged at INFO level and does
        /// not change the login result.
        /// </summary>
        private async Task SaveTokenToSecureStorage(string token)
        {
            try
            {
                await SecureStorage.SetAsync("ServerToken", token);
            }
            catch (Exception ex)
            {
                Logger.Log("server token issue", ex, AppLogLevel.INFO, ErrorInducedIn.CANDIDATE);
            }
        }

        /// <summary>
        /// Sets a placeholder text at once, then replaces it with the platform application state on
        /// the main thread. A login check that runs between this call and that callback logs the
        /// placeholder.
        /// </summary>
        private void GetAppState()
        {
            AppState = "App state unknown";
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    AppState = DependencyService.Get<IsaveToDisk>().GetApplicationState();
                });
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
            }
        }

        /// <summary>
        /// Registers for notifications at once, passing the caller name as a tag. On the thread
        /// pool it then sets the platform notification preference (Android, otherwise iOS) and
        /// after that the geo-location preference, logging any error in that task.
        /// </summary>
        public void DeviceRegistrationForNotification()
        {
            App.RegisterForNotification("SplashScreen.DeviceRegistrationForNotification");
            Task.Run(async () =>
            {
                try
                {
                    if (Device.RuntimePlatform == Device.Android)
                        await App.CheckAndSetDroidCandidateNotificationPreference();
                    else
                        await App.CheckAndSetiOSCandidateNotificationPreference();

                    await App.SaveGeoLocationPreference();

                }
                catch (Exception ex)
                {
                    Logger.Log("SplashScreen", ex, AppLogLevel.DEBUG, ErrorInducedIn.NAVIGATION);
                }
            });
        }

        /// <summary>
        /// Returns the token ProfileService already holds, if any. Otherwise it polls the platform
        /// account store, under the given account name and key "token", up to 20 times with a 100
        /// ms pause after each empty read: 2000 ms of waiting at most. If a read throws, polling
        /// stops, the error is logged with the background state and the last value held is
        /// returned.
        /// </summary>
        private async Task<string> GetTokenWithRetry(string username)
        {
            var token = string.Empty;
            token = ProfileService.Instance().TryGetToken();

            if (!string.IsNullOrWhiteSpace(token))
                return token;

            try
            {
                var retryCount = 0;

                while (retryCount < 20)
                {
                    token = await DependencyService.Get<ISaveAccount>().GetValueFromAccountAndKeyAsync(username, "token");
                    if (!string.IsNullOrWhiteSpace(token))
                        break;
                    await Task.Delay(100);
                    retryCount += 1;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Splashscreen GetTokenWithRetry", "App in Background: " + App.IsAppInBackground.ToString() + ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
            }

            return token;
        }

        /// <summary>
        /// Writes the given version string to the platform account store under key "Version" and
        /// account "value". Exceptions thrown by the call are logged with the background state.
        /// </summary>
        public void UpdateVersionInKeyChain(string Version)
        {
            try
            {
                DependencyService.Get<ISaveAccount>().SetValueForKeyAndAccountAsync(Version, "Version", "value");
            }
            catch (Exception ex)
            {
                Logger.Log("Candidate App Version update failed ", "App In background: " + App.IsAppInBackground.ToString() + "  " + ex, AppLogLevel.DEBUG, ErrorInducedIn.CANDIDATE);
            }
        }

        /// <summary>
        /// Reloads master data and the logged-in data set after an upgrade. Both are awaited, but
        /// the server refreshes started by LoadData still finish in the background.
        /// </summary>
        public async Task DataRefreshOnAppUpgrade()
        {
            try
            {
                await LoadMasterData();
                await LoadData();
            }
            catch (Exception ex)
            {
                Logger.Log("Splash Screen forceUpgrade failed", ex);
            }
        }

        /// <summary>
        /// Handles a password-reset link on the main thread and returns at once. It logs out
        /// without checking the login flag, restores the email and token, and sets the source to
        /// pwdreset. A recognised email is validated with its token and leads to
        /// ChangePasswordWithLink. An unknown email, or any error (after an alert), leads to
        /// WelcomeScreen.
        /// </summary>
        public void  ValidateDeepLink()
        {
            // The link values are read before the logout and written back after it, so they are in
            // configuration when the view model and the next page run.
            var email = Configuration.GetConfigValue("deepLinkEmail");
            var token = Configuration.GetConfigValue("deepLinkToken");

            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await _vm.LogoutOnDeepLink();
                    Configuration.UpdateConfigValue("deepLinkEmail", email);
                    Configuration.UpdateConfigValue("deepLinkToken", token);
                    Configuration.UpdateConfigValue("dynamicLinkSource", "pwdreset");

                    if ((await ProfileService.Instance().ValidateEmailId(email)))
                    {
                        await _vm.ValidateDeepLink(email, token).ConfigureAwait(true);
                        await NavigateToNextPage(new ChangePasswordWithLink());
                    }
                    else
                    {
                        Logger.Log("ValidateDeepLink", "Emailid is not of a valid Evvatra jobseeker " + email);
                        await NavigateToNextPage(new WelcomeScreen());
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("ValidateDeepLink", ex, AppLogLevel.DEBUG);
                    await HandleExceptionAlert(ex);
                    await NavigateToNextPage(new WelcomeScreen());
                }
            });
        }

        /// <summary>
        /// Handles a forgot-password link like ValidateDeepLink, with three differences. It logs
        /// out only when the login flag is "1", it carries the configuration value under key "1"
        /// through as the page id, and it opens ResetPasswordDeepLink.
        /// </summary>
        public void ValidateDeepLinkResetPassword()
        {
            var email = Configuration.GetConfigValue("deepLinkEmail");
            var token = Configuration.GetConfigValue("deepLinkToken");
            var pageid = Configuration.GetConfigValue("1");

            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    if (Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
                    {
                        await _vm.LogoutOnDeepLink();
                    }
                    Configuration.UpdateConfigValue("deepLinkEmail", email);
                    Configuration.UpdateConfigValue("deepLinkToken", token);
                    Configuration.UpdateConfigValue("1", pageid);
                    Configuration.UpdateConfigValue("dynamicLinkSource", "forgotpassword");

                    if ((await ProfileService.Instance().ValidateEmailId(email)))
                    {
                        await _vm.ValidateDeepLink(email, token, pageid);
                        await NavigateToNextPage(new ResetPasswordDeepLink());
                    }
                    else
                    {
                        Logger.Log("ValidateDeepLink", "Emailid is not of a valid Evvatra jobseeker " + email);
                        await NavigateToNextPage(new WelcomeScreen());
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("ValidateDeepLink", ex, AppLogLevel.DEBUG);
                    await HandleExceptionAlert(ex);
                    await NavigateToNextPage(new WelcomeScreen());
                }
            });
        }
        /// <summary>
        /// Handles an onboarding link, which also keeps client name, candidate type and country
        /// code. It updates the documents for that country and type before validating with page id
        /// "-99", then opens CandidateOnBoarding for the candidate type.
        /// </summary>
        public void ValidateDeeplinkForCandidateOnboarding()
        {
            var email = Configuration.GetConfigValue("deepLinkEmail");
            var token = Configuration.GetConfigValue("deepLinkToken");
            var countryCode = Configuration.GetConfigValue("countryCode");
            var candidateType = Configuration.GetConfigValue("candidateType");
            var clientName = Configuration.GetConfigValue("clientName");
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    if (Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
                    {
                        await _vm.LogoutOnDeepLink();
                    }

                    Configuration.UpdateConfigValue("clientName", clientName);
                    Configuration.UpdateConfigValue("candidateType", candidateType);
                    Configuration.UpdateConfigValue("countryCode", countryCode);
                    Configuration.UpdateConfigValue("deepLinkEmail", email);
                    Configuration.UpdateConfigValue("deepLinkToken", token);
                    Configuration.UpdateConfigValue("dynamicLinkSource", "candidateonboarding");

                    if ((await ProfileService.Instance().ValidateEmailId(email)))
                    {
                        _vm.UpdateDocuments(countryCode, candidateType);
                        await _vm.ValidateDeepLink(email, token, "-99");
                        await NavigateToNextPage(new CandidateOnBoarding(candidateType));
                    }
                    else
                    {
                        Logger.Log("ValidateDeeplinkForCandidateOnboarding", "Emailid is not of a valid Evvatra jobseeker " + email);
                        await NavigateToNextPage(new WelcomeScreen());
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("ValidateDeeplinkForCandidateOnboarding", ex, AppLogLevel.DEBUG);
                    await HandleExceptionAlert(ex);
                    await NavigateToNextPage(new WelcomeScreen());
                }
            });
        }

        /// <summary>
        /// Handles a worker web registration link with the same pattern, page id "2" and
        /// CandidateWebOnboarding. An unknown email or an error calls App.SetWelcome instead of
        /// pushing a WelcomeScreen page.
        /// </summary>
        public void ValidateDeeplinkForWorkerWebRegistration()
        {
            var email = Configuration.GetConfigValue("deepLinkEmail");
            var token = Configuration.GetConfigValue("deepLinkToken");
            var candName = Configuration.GetConfigValue("candidateName");
            var countryCode = Configuration.GetConfigValue("countryCode");
            var candidateType = Configuration.GetConfigValue("candidateType");

            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    if (Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
                    {
                        await _vm.LogoutOnDeepLink();
                    }
                    Configuration.UpdateConfigValue("candidateName", candName);
                    Configuration.UpdateConfigValue("deepLinkEmail", email);
                    Configuration.UpdateConfigValue("deepLinkToken", token);
                    Configuration.UpdateConfigValue("dynamicLinkSource", "workerwebregistration");
                    Configuration.UpdateConfigValue("candidateType", candidateType);
                    Configuration.UpdateConfigValue("countryCode", countryCode);
                    if ((await ProfileService.Instance().ValidateEmailId(email)))
                    {
                        _vm.UpdateDocuments(countryCode, candidateType);
                        await _vm.ValidateDeepLink(email, token, "2");
                        await NavigateToNextPage(new CandidateWebOnboarding());
                    }
                    else
                    {
                        Logger.Log("ValidateDeeplinkForWorkerWebRegistration", "Emailid is not of a valid Evvatra jobseeker " + email, AppLogLevel.DEBUG, ErrorInducedIn.ONBOARDING);
                        App.SetWelcome();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("ValidateDeeplinkForWorkerWebRegistration", ex, AppLogLevel.DEBUG, ErrorInducedIn.ONBOARDING);
                    await HandleExceptionAlert(ex);
                    App.SetWelcome();
                }
            });
        }

        /// <summary>
        /// Handles a referral link. A logged-in user whose email differs from the link's email is
        /// logged out, the referral is saved if valid and the welcome screen opens; a matching
        /// email goes straight to the dashboard. Without a login, the referral is saved and the
        /// welcome screen opens. isLoggedIn runs again here, so missing credentials trigger its own
        /// logout first.
        /// </summary>
        public void ValidateDeepLinkForReferral()
        {
            var candidateId = Configuration.GetConfigValue("candidateReferralId");
            var email = Configuration.GetConfigValue("deepLinkEmail");
            var token = Configuration.GetConfigValue("deepLinkToken");
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    if (await isLoggedIn())
                    {
                        if (!email.Equals(ProfileService.Instance().GetEmail()))
                        {
                            await _vm.LogoutOnDeepLink();
                            await SaveReferralIdToCache(candidateId, email, token);
                            App.SetWelcome();
                        }
                        else
                        {
                            App.ActiveDashBoard();
                        }
                    }
                    else
                    {
                        await SaveReferralIdToCache(candidateId, email, token);

                        App.SetWelcome();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("ValidateDeepLink", ex, AppLogLevel.DEBUG);
                    await HandleExceptionAlert(ex);
                    App.SetWelcome();
                }
            });
        }

        /// <summary>
        /// Stores candidateReferralId only when both the email check and the view model's referral
        /// check pass; the second check is skipped when the first fails. For example, a recognised
        /// email whose referral token fails leaves the setting unchanged.
        /// </summary>
        private async Task SaveReferralIdToCache(string candidateId, string email, string token)
        {
            var referralIdIsValid = await ProfileService.Instance().ValidateEmailId(email);
            if (referralIdIsValid) referralIdIsValid = await _vm.ValidateReferralDeepLink(email, token);
            if (referralIdIsValid) Settings.applySettings("candidateReferralId", candidateId);
        }
    }
}
