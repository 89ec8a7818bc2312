/*
 * Acts as the Xamarin.Forms application root for the candidate app. Each constructor registers
 * dependency services, sets version and language information, and shows a splash screen inside a
 * NavigationPage. After start-up, static helpers replace Application.Current.MainPage with either
 * the shared MasterDetail in mdpage or the shared NavigationPage in navPage. They choose the page
 * from push-notification names, deep-link names, session expiry or onboarding compliance status,
 * which they get from ProfileService and JobOfferService. Most helpers build the new root on the
 * calling thread and swap it in through Device.BeginInvokeOnMainThread. Static fields hold the
 * state the pages share: current roots, screen size, the stack saved when a session expires, and
 * assorted flags.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core.DependencyServices;
using DraveRel.Candidate.UI.CandidateSettings.Views;
using DraveRel.Candidate.UI.DashBoard.Views;
using DraveRel.Candidate.UI.JobOffers.Views;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Candidate.Data;
using DraveRel.UI.Chat.Views;
using DraveRel.UI.JobOffers.Views;
using DraveRel.UI.Profile.Views;
using DraveRel.Services;
using DraveRel.Utilities;
using DraveRel.Services.Interfaces;
using DraveRel.Candidate.Business;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.Views.I9;
using DraveRel.UI.Theming;
using DraveRel.UI.CandidateSettings.Views;
using Xamarin.Essentials.Implementation;
using Xamarin.Essentials.Interfaces;
using DraveRel.Controllers;
using DraveRel.Controller.Interfaces;
using DraveRel.Helpers;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Candidate.UI.Chat.Views;
using DraveRel.Candidate.Models;
using DraveRel.Models;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Syncfusion.Licensing;
using Logger = DraveRel.Core.Logger;
using AppCompatApplication = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.AppCompat.Application;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace DraveRel
{
    public partial class App : Application
    {
       
        /// <summary>
        /// Set only when a session expires: SubscribeMessagingCenter stores the master-detail page
        /// that was showing at that moment here.
        /// </summary>
        public static MasterDetail previousNavigationStack = null;
        public static int previousPageIndex = 0;

        /// <summary>
        /// Holds the depth of the detail navigation stack at session expiry. For example, a root
        /// page with two pages pushed on top of it stores 3.
        /// </summary>
        public static int PreviousPageIndex
        {
            get
            {
                return previousPageIndex;
            }
            set
            {
                previousPageIndex = value;
            }
        }
        #region Variable
        public static double latitude;
        public static double longitude;
        /// <summary>
        /// The current master-detail root. Almost every navigation helper below builds a new one
        /// here before making it MainPage, and CloseDrawer, Profile and the session-expiry code
        /// read it. It stays null until the first such helper runs.
        /// </summary>
        public static MasterDetail mdpage;
        /// <summary>
        /// The current NavigationPage root, used for the splash, welcome and login flows.
        /// BacktoLogin pops from this page, not from mdpage.
        /// </summary>
        public static NavigationPage navPage;
        public static new INavigation Navigation { get; set; }
        /// <summary>
        /// ScreenWidth is the screen width using in pixels
        /// </summary>
        public static double ScreenWidth = 0;
        /// <summary>
        /// Gets or sets the screen height.
        /// </summary>
        /// <value>The height of the screen.</value>
        public static double ScreenHeight = 0;

        public static int ScreenWidthinRes = 0;

        public static int ScreenHeightinRes = 0;
        public static bool IsAppInBackground;

        /// <summary>
        /// Each helper that picks a new root clears this, so once any of them has run it reads
        /// false.
        /// </summary>
        public static bool AppLauching;

        /// <summary>
        /// The shared resource manager that the three font-name properties below read through on
        /// every access.
        /// </summary>
        private static readonly IResourceManager Resource = ResourceManager.Instance;

        public static string AppName => "Evvatra";

        /// <summary>
        /// Resolved only by the parameterless constructor. The other two constructors leave it as
        /// it was.
        /// </summary>
        public static IFirebaseAnalyticsLog FirebaseAnalyticsLog;

        public static bool AppWentBackground;

        public static bool IsAuthenticationInProgress = false;
        public static string[] jobdetails = null;

        /// <summary>
        /// Passed as the constructor argument when the "topjobs" deep link opens TopJobs, so it
        /// must be set before that link is handled. If it is null, the page is built with its
        /// parameterless constructor.
        /// </summary>
        public static string[] Jobdetails
        {
            get
            {
                return jobdetails;
            }
            set
            {
                jobdetails = value;
            }
        }
        #endregion

        #region Fonts
        /// <summary>
        /// Each access queries the resource manager again. The cast throws InvalidCastException if
        /// the stored font resource is not a string.
        /// </summary>
        public static string MaterialIconsFamily => (string)Resource.GetFont("MaterialFontFamily");
        public static string MaterialIconsOutlineFamily => (string)Resource.GetFont("MaterialFontFamilyOutline");
        public static string MaterialIconsRoundFamily => (string)Resource.GetFont("MaterialFontFamilyRound");
        #endregion

        /// <summary>
        /// Handlers attached to OTPEventTriggered receive the event arguments through this
        /// signature. OTPEventTriggered is a multicast static field, so any code can add to it or
        /// raise it.
        /// </summary>
        public delegate void OTPEventHandler(global::Core.OtpEventargs e);

        public static OTPEventHandler OTPEventTriggered;

        public static bool IsListViewContextMenuVisible = false;

        public static bool UserIsUsingAppleSignin = false;

        public static bool EditsArePersonalOrBank = false;

        #region Constructor
        public App()
        {
            // Track is called first so that the version history is recorded for this launch before
            // SetAppVersionFromBundle reads the current version and build.
            VersionTracking.Track();
            // Turns on Xamarin.Forms experimental features before InitializeComponent, so the XAML
            // can use brushes, MediaElement and RadioButton.
            Device.SetFlags(new[] { "Brush_Experimental", "MediaElement_Experimental", "RadioButton_Experimental" });
            InitializeComponent();
			DraveRel.Core.Logger.AppName = "Candidate";
			// Gives every later error log the stored country code, the stored candidate id and the
			// user type "Candidate", read from settings at construction time.
			DraveRel.Core.Logger.UpdateErrorLog(DraveRel.Helpers.Settings.getSettings("selectedCountryCode"), DraveRel.Helpers.Settings.getSettings("candidateId"), UserType.Candidate.ToString());
            SetAppVersionFromBundle();
            // Registrations have to come before any DependencyService.Get. The rest of this
            // constructor and the static helpers resolve services that are registered here.
            registerDependencies();
            FirebaseAnalyticsLog = DependencyService.Get<IFirebaseAnalyticsLog>();
            // The FailPhoto subscription is made outside the try block, so an exception here stops
            // construction.
            RegisterMessagingCenterForPhotoUploadFailure();

            try
            {
                // Invoking the SubscribeMessagingCenter property runs a fresh async handler each
                // time a "TokenExpired" string message arrives. That handler logs out and returns
                // the user to the welcome screen.
                MessagingCenter.Subscribe<string>(this, "TokenExpired", (sender) =>
                {
                    SubscribeMessagingCenter();
                });


                //When application starts or Resumes this gets called to set the default localisation
                SetLanguageCode();

                // The splash screen is the first root. Later navigation replaces MainPage with a
                // NavigationPage or a MasterDetail.
                navPage = new NavigationPage(new SplashScreen());

                //In Android the default Navigation Bar color is default which makes the back title color too to black
                //So setting the title color to be always white, for the NavigationBar.Title style to work this is required
                navPage.SetValue(NavigationPage.BarTextColorProperty, Color.White);

                MainPage = navPage;
                MainPage.SetValue(NavigationPage.BarTextColorProperty, Color.White);

                // Android-only settings, nested so that each call passes the platform
                // configuration on to the next. Pages get no Disappearing event on pause and no
                // Appearing event on resume, and the soft keyboard is kept on resume.
                AppCompatApplication.ShouldPreserveKeyboardOnResume(
                    AppCompatApplication.SendAppearingEventOnResume(
                        AppCompatApplication.SendDisappearingEventOnPause(
                            Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>(), false), false), true);


                //registering the syncfusion key as global for the app
                SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
            }
            catch (Exception ex)
            {
                // Only the exception message is logged here, not the stack trace. Construction
                // continues after the catch.
                Logger.Log("DraveRel", ex.Message, AppLogLevel.Error);
            }
            

        }

        #endregion

        #region RegisterDependencies
        /// <summary>
        /// Use this method only to register your services(Register, RegisterSingleton) 
        /// </summary>
        private void registerDependencies()
        {
           

            // Register defers construction to the first Get. With the default fetch target, that
            // instance is then reused, while DependencyFetchTarget.NewInstance creates a fresh one
            // per call.
            DependencyService.Register<II9EmployeeInfoPageViewModel, I9EmployeeInfoPageViewModel>();
            DependencyService.Register<II9CitizenshipAttestationPageViewModel, I9CitizenshipAttestationPageViewModel>();
            DependencyService.Register<II9PreparerTranslatorPageViewModel, I9PreparerTranslatorPageViewModel>();
            DependencyService.Register<II9Section1PopupPageViewModel, I9Section1PopupPageViewModel>();
            DependencyService.Register<II9Section2PopupPageViewModel, I9Section2PopupPageViewModel>();
            DependencyService.Register<IPreferences, PreferencesImplementation>();
            // Services
            DependencyService.RegisterSingleton<Candidate.Business.IProfileService>(ProfileService.Instance());
            DependencyService.RegisterSingleton<IJobOfferService>(JobOfferService.Instance());
           
            // These agents are created eagerly here, at registration time, rather than on first
            // Get.
            DependencyService.RegisterSingleton<Candidate.Data.IProfileServiceAgent>(new Candidate.Data.ProfileServiceAgent());
            DependencyService.Register<Helpers.ISettingsHelper, SettingsHelper>();

            DependencyService.Register<IWorkflowHelper, WorkflowHelper>();

            

            
            DependencyService.RegisterSingleton<Candidate.Data.ICacheServiceAgent>(new Candidate.Data.CacheServiceAgent());
            DependencyService.RegisterSingleton<DraveRel.Services.Interfaces.ILocationService>(DraveRel.Services.LocationService.Instance());
            DependencyService.RegisterSingleton<IDialogService>(new DialogService());
            DependencyService.RegisterSingleton<ILoggingService>(new LoggingService());
            DependencyService.RegisterSingleton<IConnectivityManager>(new ConnectivityManager());
            DependencyService.RegisterSingleton<IDateTimeProvider>(new DateTimeProvider());

            DependencyService.Register<II9Controller, I9Controller>();
            DependencyService.Register<ISupportController, SupportController>();
            DependencyService.Register<IOpenDocumentController, OpenDocumentController>();
            DependencyService.Register<IShiftManagementController, ShiftManagementController>();
            DependencyService.Register<IMediaController, MediaController>();
            // Secure storage is an eager singleton, while the other controllers above are
            // registered lazily by type.
            DependencyService.RegisterSingleton<ISecureStorageController>(new SecureStorageController());
		}

        #endregion

        #region CloseDrawerOnBackPress
        /// <summary>
        /// Hides the flyout of the current master-detail root. Does nothing if no master-detail
        /// root has been built yet.
        /// </summary>
        public static void CloseDrawer()
        {
            if (mdpage != null)
            {
                mdpage.IsPresented = false;
            }
        }
        #endregion

        /// <summary>
        /// Method to set app version and short version from platform
        /// </summary>
        void SetAppVersionFromBundle()
        {
	        // Copies the Essentials version and build into the shared API settings. The bundle
	        // short version then depends on the platform: with version "2.3.1" and build "45", iOS
	        // gets "45" and Android gets "2.3.1". Other platforms leave it unchanged.
	        Core.Api.AppVersion = VersionTracking.CurrentVersion;
	        Core.Api.BuildNumber = VersionTracking.CurrentBuild;

	        if (Device.RuntimePlatform == Device.iOS)
	        {
		        Core.Api.BundleShortVersion = Core.Api.BuildNumber;
	        }

	        else if (Device.RuntimePlatform == Device.Android)
	        {
		        Core.Api.BundleShortVersion = Core.Api.AppVersion;
	        }
        }

        public void RegisterMessagingCenterForPhotoUploadFailure()
        {
            // Only messages sent with an UploadPhoto sender match this subscription. The handler
            // raises the profile upload-failure prompt flag unless the error message has already
            // been shown. It never clears the flag.
            MessagingCenter.Subscribe<UploadPhoto>(this, "FailPhoto", (sender) =>
            {
                try
                {
                    if (!ProfileService.Instance().shouldShowPromtForProfileUploadFailDidShowMessageForError)
                    {
                        ProfileService.Instance().shouldShowPromtForProfileUploadFail = true;
                    }
                }
                catch (Exception ex)
                {
                    // The flag update runs in the messaging callback, and any exception there is
                    // logged and dropped.
                    Logger.Log("Ignored Exception", ex, AppLogLevel.Error);
                }
            });
        }

        /// <summary>
        /// Compares the requested value with the stored setting using an ordinal, case-sensitive
        /// match. Only a change writes the local setting and then calls the server. Callers here
        /// pass only "true" or "false".
        /// </summary>
        public static async Task SetCandidateNotificationPreference(string notificationEnabled)
        {
            var settingValue = Helpers.Settings.getSettings("isDeviceRegisteredNotification");
            // A null argument throws here before anything is stored.
            if (!notificationEnabled.Equals(settingValue))
            {
                // The local setting is written before the server call. If UpdateNotificationStatus
                // then fails, the stored value already matches, and a repeat call with the same
                // value returns without calling the server.
                Helpers.Settings.applySettings("isDeviceRegisteredNotification", notificationEnabled);
                await ProfileService.Instance().UpdateNotificationStatus(notificationEnabled);
            }
        }

        /// <summary>
        /// Asks the platform service asynchronously for the iOS notification status. Only
        /// NotificationStatusType.Enabled maps to "true"; every other status maps to "false".
        /// </summary>
        public static async Task CheckAndSetiOSCandidateNotificationPreference()
        {
            try
            {
                var isSettingsEnabled = await DependencyService.Get<INotificationDependancy>().CheckNotificationStatusIniOS();
                if (isSettingsEnabled == NotificationStatusType.Enabled)
                {
                    await SetCandidateNotificationPreference("true");
                }
                else
                {
                    await SetCandidateNotificationPreference("false");
                }
            }
            catch (Exception ex)
            {
                // Failures from the status check or the preference update are logged and
                // swallowed, so callers never see an exception from this method.
                Logger.Log("Update Notification status failed",
                    "Suppressing this error, as this is not relevant to user  " + ex,
                    AppLogLevel.Error);
            }
        }

        /// <summary>
        /// The Android check is synchronous and returns a bool, so it needs no await before
        /// choosing "true" or "false".
        /// </summary>
        public static async Task CheckAndSetDroidCandidateNotificationPreference()
        {
            try
            {
                var isNotificationsEnabled = DependencyService.Get<INotificationDependancy>().CheckNotificationStatusInDevice();
                if (isNotificationsEnabled)
                {
                    await SetCandidateNotificationPreference("true");
                }
                else
                {
                    await SetCandidateNotificationPreference("false");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Update Notification status failed",
                    "Suppressing this error, as this is not relevant to user  " + ex,
                    AppLogLevel.Error);
            }
        }

		#region ReloadDashboard
		/// <summary>
		/// Reload dashboard on app resuming
		/// </summary>
		public static void ReloadDashboard()
		{
			// Runs only for a logged-in user, which means the stored flag must be exactly "1".
			Logger.Log("DraveRel", "Reloading dashboard on app resuming");
			try
			{

                // If the setting is missing and getSettings returns null, Equals throws, and the
                // catch below logs the error.
                if (!DraveRel.Helpers.Settings.getSettings("isAlreadyLoggedIn").Equals("1")) { return; }

				// Uses an exact type match, so a subclass of MasterDetail as the main page would
				// not pass this check.
				if (Application.Current.MainPage.GetType().Equals(typeof(MasterDetail)))
				{

					var masterDetail = (Application.Current.MainPage as MasterDetail);
					var navigation = ((masterDetail).Detail as NavigationPage);
                                      
                    // The dashboard reloads only when it is the sole page on the detail stack. If
                    // the user has pushed other pages on top, it is left alone.
                    if (navigation.Navigation.NavigationStack.Count.Equals(1) && navigation.Navigation.NavigationStack[0].GetType().Equals(typeof(ActiveCandidateDashboard)))
                    {
                        var activeCandidateDashboard = (navigation.Navigation.NavigationStack[0] as ActiveCandidateDashboard);
                        // The page's view model must exist before the resume refresh is started.
                        if(activeCandidateDashboard != null && activeCandidateDashboard.vm != null)
                        {
						    activeCandidateDashboard.IntiateServiceAndUpdateDashboardPageOnAppOnResume();
					    }
				    }

				}
                
                // Chat is refreshed after the dashboard check, whether or not the dashboard
                // reloaded. It has its own logged-in and root-page checks.
                RefreshChat();
			}
			catch (Exception ex)
			{
				Logger.Log("DraveRel", "Reloading dashboard on app resuming ERROR" + ex.Message, AppLogLevel.Error);
			}
		}

		#endregion

		/// <summary>
		/// Reload Chat on app resuming
		/// </summary>
		public static void RefreshChat()
		{
			// Refreshes chat only when a logged-in user has ChatList or ChatDetail as the single
			// page of the detail stack.
			Logger.Log("DraveRel", "RefreshIngChat on app resuming");
			try
			{
				if (!Helpers.Settings.getSettings("isAlreadyLoggedIn").Equals("1")) { return; }

				if (Application.Current.MainPage.GetType().Equals(typeof(MasterDetail)))
				{
					var masterDetail = (Application.Current.MainPage as MasterDetail);
					var navigation = ((masterDetail).Detail as NavigationPage);
					if (navigation.Navigation.NavigationStack.Count.Equals(1) && (navigation.Navigation.NavigationStack[0].GetType() == typeof(ChatList) || navigation.Navigation.NavigationStack[0].GetType() == typeof(ChatDetail))) 
                    {
																 
						// Raises the chat service events first, then fetches and stores all
						// dialogs and messages.
						ChatService.Instance().InVokeEvents();
						ChatService.Instance().GetAllDialogsMessagesAndSave();
					}

				}
			}
			catch (Exception ex)
			{
				Logger.Log("DraveRel", ex, AppLogLevel.Error);
			}
		}


		#region SetCulture
		/// <summary>
		/// The default empty string is passed through to every localisation layer unchanged. Each
		/// layer decides what an empty code means.
		/// </summary>
		public static void SetLanguageCode(string language = "")
        {
            try
            {

                Localize.UpdateLocalization(language);

                TranslateExtension.UpdateLocalization(language);

                // The platform culture is read before the locale is set.
                var currentCulture = DependencyService.Get<ILocalize>().GetCurrentCultureInfo(language);
                DependencyService.Get<ILocalize>().SetLocaleValue(language);

                //Added for android to support localisation
                string localeIndentifier = currentCulture.Name;
                // Keeps the two-letter language part of the culture name: for example, "en-US"
                // becomes "en". A name shorter than two characters throws
                // ArgumentOutOfRangeException, which the catch below logs, and then neither config
                // value is updated.
                localeIndentifier = localeIndentifier.Substring(0, 2);

                // The same two-letter code is stored in config and used as the language id for URI
                // building.
                Configuration.UpdateConfigValue("languageCode", localeIndentifier);
                global::Core.Common.SetUriFactoryLanguageId(localeIndentifier);
            }
            catch (Exception ex)
            {
                Logger.Log("DraveRel", ex, AppLogLevel.Error);
            }
        }
        #endregion

        #region SubscribeMessagingCenter

        /// <summary>
        /// Each read of this property returns a new async lambda. When invoked as an Action it runs
        /// fire-and-forget, so its own try/catch is the only error handling.
        /// </summary>
        public static Action SubscribeMessagingCenter
        {
            get
            {
                return async () =>
                {
                    try
                    {
                       
                        // Logs out first, before any navigation changes.
                        await ProfileService.Instance().LogOut(true);
                        
                        // Writes "True", the result of true.ToString(). Once ActivePage is
                        // non-empty, SetDeeplinkNavigationPagesAsync stops inserting a dashboard
                        // under its root.
                        Configuration.UpdateConfigValue("ActivePage", true.ToString());
                        if (null != mdpage && null != mdpage.Detail && null != mdpage.Detail.Navigation)
                        {
                            // Saves the current root and its stack depth only when the
                            // master-detail page and its detail navigation exist.
                            previousNavigationStack = mdpage;

                            var navigationStackHandler = mdpage.Detail.Navigation;
                            if (null != navigationStackHandler.NavigationStack)
                            {
                                PreviousPageIndex = navigationStackHandler.NavigationStack.Count;
                            }
                            // Only the top modal page is popped, and this happens before leaving
                            // the master-detail root.
                            if (null != navigationStackHandler.ModalStack && navigationStackHandler.ModalStack.Count > 0)
                            {
                                await navigationStackHandler.PopModalAsync();
                            }
                        }
                        // With a token still in config, the user goes to the welcome page with the
                        // login popup; that path calls LogOut again. Otherwise the token is set to
                        // empty and the plain welcome page is shown.
                        if (!string.IsNullOrEmpty(Configuration.GetConfigValue("token")))
                        {
                            await GoToWelcomePageAndPopupLogin();
                        }
                        else
                        {
                            Configuration.UpdateConfigValue("token", string.Empty);
                            SetWelcome();
                        }


                        // The welcome pages are swapped in through BeginInvokeOnMainThread, so
                        // this alert is raised on whatever MainPage is current when this line
                        // runs.
                        await Application.Current.MainPage.DisplayAlert(Localize.GetString("res_cand_session"), Localize.GetString("res_cand_sessionMessage"), "OK");
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("SubscribeMessagingCenter",
                            ex,
                            AppLogLevel.Error, ErrorInducedIn.Session);
                    }
                };
            }
        }
        #endregion

        /// <summary>
        /// Does nothing when no master-detail root exists, for example while the user is still on
        /// the navPage welcome or splash flows.
        /// </summary>
        public static async Task GoToWelcomePageAndPopupLogin()
        {
            if (null != mdpage)
            {
                try
                {
                    // Swipe gestures are off while logging out. The finally block turns them back
                    // on whether the logout succeeds or fails.
                    mdpage.IsGestureEnabled = false;
                    await ProfileService.Instance().LogOut(true);
                    // The "navigation_login" key is handed to WelcomeScreen, which decides which
                    // popup to open.
                    SetWelcomeForLogin("navigation_login");
                }
                catch (Exception ex)
                {
                    mdpage.IsGestureEnabled = true;
                    Logger.Log("Forgot password invalid user navigate to login", ex, AppLogLevel.Error); 
                }
                finally
                {
                    mdpage.IsGestureEnabled = true;
                }
            }
        }

        #region App()
        /// <summary>
        /// Compared with the parameterless constructor, this one also skips VersionTracking.Track,
        /// Device.SetFlags, the logger set-up, the FailPhoto subscription and the Firebase lookup.
        /// It has no try/catch, so any exception escapes the constructor.
        /// </summary>
        public App(string pageType)
        {
            // Stores the notification type in config for later pickup. Unlike the parameterless
            // constructor, this one does not subscribe to "TokenExpired" and does not register the
            // Syncfusion license.
            Configuration.UpdateConfigValue("pushNotificationType", pageType);
            InitializeComponent();
            SetAppVersionFromBundle();
            registerDependencies();
            SetLanguageCode();

            navPage = new NavigationPage(new SplashScreen());
            navPage.SetValue(NavigationPage.BarTextColorProperty, Color.White);
            MainPage = navPage;
        }
        #endregion


        #region App()
        /// <summary>
        /// Builds the same splash root as the pageType constructor, but does not set the white bar
        /// text colour.
        /// </summary>
        public App(string source, string pageDyanamicLink)
        {
            InitializeComponent();
            SetAppVersionFromBundle();
            registerDependencies();
            SetLanguageCode();

            navPage = new NavigationPage(new SplashScreen());
            MainPage = navPage;
        }
        #endregion



        #region ActiveDashBoard
        /// <summary>
        /// Shows the active dashboard as a new master-detail root with the drawer closed and swipe
        /// enabled.
        /// </summary>
        public static void ActiveDashBoard()
        {
            AppLauching = false;

            mdpage = new MasterDetail(new ActiveCandidateDashboard());
            // The lambda reads the static mdpage when it runs, so a later navigation call made
            // before it runs decides which page is shown.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (mdpage != null)
                {
                    //Adding here to avoid clicking not working after signing in
                    Application.Current.MainPage = mdpage;
                    mdpage.IsGestureEnabled = true;
                    mdpage.IsPresented = false;
                }
                
            });
        }

        #endregion

        #region SetWelcome
        /// <summary>
        /// Replaces the root with a plain welcome NavigationPage. mdpage keeps its old value, so
        /// CloseDrawer and GoToWelcomePageAndPopupLogin still act on the previous master-detail
        /// page.
        /// </summary>
        public static void SetWelcome()
        {
            AppLauching = false;

            navPage = new NavigationPage(new WelcomeScreen());
            navPage.SetValue(NavigationPage.BarTextColorProperty, Color.White);
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    if (null != navPage)
                    {
                        Application.Current.MainPage = navPage;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("Ignored Exception", ex, AppLogLevel.Error);
                }
            });
        }
        #endregion

        #region SetWelcomeForLogin
        /// <summary>
        /// Same as SetWelcome, but WelcomeScreen receives a popup key and a user source. The user
        /// source defaults to Candidate.
        /// </summary>
        public static void SetWelcomeForLogin(string popupPage, UserSource user = UserSource.Candidate)
        {
            AppLauching = false;

            navPage = new NavigationPage(new WelcomeScreen(popupPage, user));
            navPage.SetValue(NavigationPage.BarTextColorProperty, Color.White);
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    if (null != navPage)
                    {
                        Application.Current.MainPage = navPage;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("Ignored Exception", ex, AppLogLevel.Error);
                }
            });
        }
        #endregion

        #region ResetClearConfiguration
        /// <summary>
        /// Opens the shift page from deep-link data in config, but only when the deep link's
        /// candidate id matches the stored one. Both ids default to 0 when parsing fails, so two
        /// unparsable ids count as a match.
        /// </summary>
        internal static void NavigateToYouTracker()
        {
            int jobOrderCandidateId = 0;
            int.TryParse(Configuration.GetConfigValue("candidateid"), out jobOrderCandidateId);
            int.TryParse(Helpers.Settings.getSettings("candidateId"), out int candidateId);
            if (candidateId == jobOrderCandidateId)
            {
                int jobOrderId = 0;
                var pageEvent = EventFlow.MyShift;
                string strJobOrderId = Configuration.GetConfigValue("deeplinkJobOrderId");
                // A missing id keeps 0. A non-numeric id throws FormatException, and nothing in
                // this method catches it.
                jobOrderId = !string.IsNullOrEmpty(strJobOrderId) ? Convert.ToInt32(strJobOrderId) : jobOrderId;
                if (jobOrderId > 0)
                {
                    // Used only when the job order id is positive. Convert.ToInt32 gives 0 for a
                    // missing value and throws for non-numeric text.
                    int jobAssignedGroupId = Convert.ToInt32(Configuration.GetConfigValue("deeplinkGroupId"));
                    mdpage = new MasterDetail(new MyShiftPage(jobOrderId, jobAssignedGroupId, pageEvent));
                }
                else
                {
                    // Without a job order, the shift date must be present and parseable.
                    // DateTime.Parse throws on null or bad text, and that exception reaches the
                    // caller.
                    DateTime shiftDate = DateTime.Parse(Configuration.GetConfigValue("deepLinkShiftdate"));
                    int int_shiftid = 0;
                    int.TryParse(Configuration.GetConfigValue("deepLinktimesheetid"), out int_shiftid);
                    mdpage = new MasterDetail(new MyShiftPage(shiftDate, int_shiftid, pageEvent));
                }

				Device.BeginInvokeOnMainThread(() =>
				{
					Application.Current.MainPage = mdpage;
				});

				// The deep-link values were already read into the new page, so clearing the
				// configuration here does not affect the page being shown.
				Configuration.ClearConfigurationValue();
            }
            else
            {
                // When the candidate ids differ, the dashboard is shown instead.
                ActiveDashBoard();
            }
        }

		internal static void NavigateToRewardsPage(bool showBoyaahPopup = false)
		{
			// Shows the PaySlip page as the master-detail root, passing true and the popup flag to
			// its constructor.
			mdpage = new MasterDetail(new PaySlip(true,showBoyaahPopup));
			Device.BeginInvokeOnMainThread(() =>
			{
				Application.Current.MainPage = mdpage;
			});
		}
        #region SetDeeplinkNavigationPages
        internal static async Task SetDeeplinkNavigationPagesAsync(string pageName)
        {
            try
            {
                // Cached onboarding compliance is tried first. Only an empty list, not null,
                // triggers the server fetch, so a null result stays null and leads to the
                // status-based fallback below.
                var complianceModels = ProfileService.Instance().LoadOnBoardingComplianceFromBusiness();
                if (complianceModels != null && complianceModels.Count == 0)
                {
                    complianceModels =
                        await ProfileService.Instance().LoadOnBoardingComplianceFromServer();
                }

                // A name not listed here leaves mdpage unchanged, so the existing master-detail
                // root is set as MainPage again.
                switch (pageName)
                {

                    case "interview":
                        if (null != complianceModels)
                        {
							// Goes to the interview flow only when a talent-onboarding item is in
							// progress or pending review.
							if (complianceModels.Any(t => t.TagType == TagTypes.TALENT_ONBOARDING && (t.status == CandidateComplianceStatus.IN_PROGRESS || t.status == CandidateComplianceStatus.PENDING_REVIEW)))
							{
                                mdpage = await NavigateToInterviewPage(complianceModels);
							}
                            else
                            {
                                mdpage = await GetNaviGationPageBasedOnComplianceStatus();
                            }
						}
                        else
                        {
                            mdpage = await GetNaviGationPageBasedOnComplianceStatus();
                        }
						break;
                        
                    case "onboarding":
                        mdpage = await GetNaviGationPageBasedOnComplianceStatus();
                        break;

					case "i9onboarding":
						if (null != complianceModels)
						{
							// Goes to the I-9 tutorial only when a talent-I9 item is in progress
							// or pending review. Otherwise the choice falls back to overall
							// compliance status.
							if (complianceModels.Where(t => t.TagType == TagTypes.TALENT_I9 && (t.status == CandidateComplianceStatus.IN_PROGRESS || t.status == CandidateComplianceStatus.PENDING_REVIEW)).Count() > 0)
							{
								mdpage = new MasterDetail(new I9Tutorial1Page());
							}
							else
							{
								mdpage = await GetNaviGationPageBasedOnComplianceStatus();
							}
						}
						else
						{
							mdpage = await GetNaviGationPageBasedOnComplianceStatus();
						}
						break;
				}

                // Throws inside the main-thread callback if mdpage is still null at that point,
                // because no earlier root was built.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Application.Current.MainPage = mdpage;
                    mdpage.IsGestureEnabled = true;
				   
                });

                // The insert below runs on the calling thread and may run before the MainPage swap
                // above has happened. It places the dashboard under the current root, so going
                // back ends on the dashboard.
                if (string.IsNullOrEmpty(Configuration.GetConfigValue("ActivePage")))
                {
                    //to insert the Active candidate dashboard page just above the login page only if the user is not selecting language in settings page


                    ((NavigationPage)mdpage.Detail).Navigation.InsertPageBefore(new ActiveCandidateDashboard(), ((NavigationPage)mdpage.Detail).Navigation.NavigationStack[0]);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a failed cast of Detail to NavigationPage, is logged
                // under the DeepLink category, and the navigation stops.
                Logger.Log("SetDeeplinkNavigationPagesAsync",
                    ex, AppLogLevel.Error, ErrorInducedIn.DeepLink);
            }
        }

        /// <summary>
        /// Picks the first talent-onboarding compliance item, or an empty model if there is none,
        /// and acts on that item's first step. A null Steps list gives a blank step. An empty Steps
        /// list gives a null step, and the status check then throws to the caller.
        /// </summary>
        private static async Task<MasterDetail> NavigateToInterviewPage(List<ComplianceModel> complianceModels)
        {
            // An empty list returns this blank MasterDetail unchanged.
            MasterDetail mdDetail = new MasterDetail();
            if (null != complianceModels)
            {
                if (complianceModels.Count > 0)
                {
                    var model = complianceModels.Any(item => item.TagType == TagTypes.TALENT_ONBOARDING) ? complianceModels.Find(t => t.TagType == TagTypes.TALENT_ONBOARDING) : new ComplianceModel();
                    var step = model.Steps != null ? model.Steps.FirstOrDefault() : new ComplianceStep();
                    if (step.Status == CandidateWorkflowStatus.ACTIONREQUIRED || step.Status == CandidateWorkflowStatus.INPROGRESS)
                    {
                        // A step that needs action opens the pre-questionnaire screen. An
                        // in-progress step first loads the questionnaire and the cached submitted
                        // answers, then opens the interview page.
                        if (step.Status.Equals(CandidateWorkflowStatus.ACTIONREQUIRED))
                        {
                            mdDetail = new MasterDetail(new PreQuestionnaireScreen(model.TagId, step.StepId));
                        }
                        else
                        {

                            await ProfileService.Instance().GetInterviewQuestionnaire();
                            await ProfileService.Instance().GetAllSubmittedQuestionsFromCache();
                            mdDetail = new MasterDetail(new AutonomousInterviewPage(model.TagId, step.StepId));
                        }
                    }
                    else if (step.Status == CandidateWorkflowStatus.PENDINGREVIEW)
                    {
                        // A step pending review reopens the pre-questionnaire in its submitted
                        // state. Any other status falls back to the compliance-based choice.
                        mdDetail = new MasterDetail(new PreQuestionnaireScreen(model.TagId, step.StepId, InterviewPages.InterviewSubmitted));
                    }
                    else
                    {
                        mdDetail = await GetNaviGationPageBasedOnComplianceStatus();
                    }
                }
            }
            return mdDetail;
        }

        /// <summary>
        /// Chooses the landing root: the job compliance page when any job compliance is pending,
        /// otherwise the active dashboard. The blank MasterDetail created first is replaced in both
        /// branches.
        /// </summary>
        internal static async Task<MasterDetail> GetNaviGationPageBasedOnComplianceStatus()
        {
            MasterDetail mdDetail = new MasterDetail();
            if (await IsCompliancePendingAsync())
            {
                mdDetail = new MasterDetail(new CandidateJobCompliance(EventFlow.CandidateDashboard));
            }
            else
            {
                mdDetail = new MasterDetail(new ActiveCandidateDashboard());
            }
            return mdDetail;
        }

        /// <summary>
        /// Checks the local store for pending job compliances first and calls the API only when the
        /// local list is empty. A null result means nothing is pending.
        /// </summary>
        internal static async Task<bool> IsCompliancePendingAsync()
        {
            bool isPendingCompliances = false;

            //Try getting pending job compliances from local db. If records not found will fetch from API
            var complianceModels = JobOfferService.Instance().GetPendingJobCompliancesTagIdsFromBusiness();
            if (complianceModels != null && complianceModels.Count() == 0)
            {
                complianceModels =
                    await JobOfferService.Instance().GetPendingJobComplianceTagIds();
            }

            if (complianceModels != null && complianceModels.Count > 0)
            {
                // Pending means any item not COMPLETED: statuses [COMPLETED, IN_PROGRESS] give
                // true, while [COMPLETED] alone gives false.
                var filteredList = complianceModels.Where(s => s.status != CandidateComplianceStatus.COMPLETED);
                isPendingCompliances = (filteredList != null && filteredList.Count() > 0) ? true : false;
            }

            return isPendingCompliances;
        }
        #endregion


        #region SetWelcomePage
        /// <summary>
        /// Unlike SetWelcome, this wraps the welcome screen in a MasterDetail and disables swipe,
        /// so the drawer cannot be dragged open there.
        /// </summary>
        public static Action SetWelcomePage
        {
            get
            {
                return () =>
                {
                    mdpage = new MasterDetail(new WelcomeScreen());

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Application.Current.MainPage = mdpage;
                        mdpage.IsGestureEnabled = false;
                    });
                };
            }
        }

        #endregion

        #region SetJobOffersCard
        /// <summary>
        /// Shows job matches as the root with swipe disabled.
        /// </summary>
        public static void SetJobOffersCard()
        {
            AppLauching = false;

            mdpage = new MasterDetail(new JobMatches());
            Device.BeginInvokeOnMainThread(() =>
            {
                Application.Current.MainPage = mdpage;
                mdpage.IsGestureEnabled = false;
            });
        }
        #endregion

        #region SetSignIn
        /// <summary>
        /// Shows the welcome screen as a master-detail root with the given page key, the drawer
        /// closed and swipe disabled. Unlike the other root helpers, it leaves AppLauching as it
        /// is.
        /// </summary>
        public static void SetSignIn(string page)
        {
            mdpage = new MasterDetail(new WelcomeScreen(page, UserSource.Candidate));
            Device.BeginInvokeOnMainThread(() =>
            {
                Application.Current.MainPage = mdpage;
                mdpage.IsPresented = false;
                mdpage.IsGestureEnabled = false;
            });

        }
        #endregion


        #region Profile
        /// <summary>
        /// Inserting the profile page before the current root makes it the new root, and
        /// PopToRootAsync then removes everything above it, so only the profile remains. This runs
        /// on the calling thread and needs mdpage to have a NavigationPage as its Detail, otherwise
        /// the cast or the null mdpage throws.
        /// </summary>
        public static Action Profile
        {
            get
            {
                return () =>
                {
                    ((NavigationPage)mdpage.Detail).Navigation.InsertPageBefore(new CandidateProfilePage(), ((NavigationPage)mdpage.Detail).Navigation.NavigationStack[0]);
                    ((NavigationPage)mdpage.Detail).Navigation.PopToRootAsync();
                    // Runs without waiting for the pop to finish, because PopToRootAsync is not
                    // awaited.
                    mdpage.IsGestureEnabled = true;
                };
            }
        }
        #endregion

        #region
        /// <summary>
        /// Starts App Center before the logged-in check. Nothing here is awaited.
        /// </summary>
        protected override async void OnStart()
        {
            //Handles app center configuration on application startup
            AppCenterConfiguration();
            
            CheckIfAppLaunched();
        }

        protected override void OnSleep()
        {

        }

        protected override void OnResume()
        {

        }
        #endregion


        #region SaveCandidateProfile
        /// <summary>
        /// A null profile is ignored, and the previously stored profile details are kept.
        /// </summary>
        public static void SaveCandidateProfile(CandidateProfileDetails obj)
        {
            if (obj != null)
            {
                ProfileService.Instance().ProfileDetails = obj;
            }
        }


        #endregion

        #region CheckIfAppLaunched
        public static void CheckIfAppLaunched()
        {
            // For a logged-in user, stores the value "true" under the config key "false".
            if (DraveRel.Helpers.Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
            {
                Configuration.UpdateConfigValue("false", "true");
            }
        }

        #endregion

        #region AppCenterConfiguration
        static void AppCenterConfiguration()
        {
            // Builds a secret string with one "platform=secret;" entry each for android and ios,
            // using the lowercased DeviceType names, and starts Analytics and Crashes with it.
            AppCenter.Start(DeviceType.Android.ToString().ToLower() +
                                           "=YOUR_ANDROID_APPCENTER_SECRET;" +
                                           DeviceType.iOS.ToString().ToLower() + "=YOUR_IOS_APPCENTER_SECRET;",
                                           typeof(Analytics), typeof(Crashes));

        }
        #endregion


        #region BacktoLogin
        /// <summary>
        /// Returns a back action for the login flow. On Android it pops the top modal page, if
        /// there is one; elsewhere it pops the top pushed page of navPage. Neither pop is awaited.
        /// </summary>
        public static Action BacktoLogin
        {
            get
            {
                try
                {
                    return () =>
                    {
                        if (Device.RuntimePlatform == "Android")
                        {
                            if (null != navPage)
                            {
                                if (null != navPage.Navigation && null != navPage.Navigation.NavigationStack)
                                {
                                    // On Android, the null check is on NavigationStack, but the
                                    // count that decides the pop is on ModalStack.
                                    if (navPage.Navigation.ModalStack.Count > 0)
                                    {
                                        navPage.Navigation.PopModalAsync();
                                    }
                                }
                            }

                        }
                        else
                        {
                            if (null != navPage)
                            {
                                if (null != navPage.Navigation && null != navPage.Navigation.NavigationStack)
                                {
                                    if (navPage.Navigation.NavigationStack.Count > 0)
                                    {
                                        navPage.Navigation.PopAsync();
                                    }
                                }
                            }
                        }
                    };
                }
                catch (Exception ex)
                {
                    Logger.Log("Failed login", ex, AppLogLevel.Error);
                    // The SetWelcome method group converts to an Action here, so the fallback
                    // shows the welcome page when invoked.
                    return SetWelcome;
                }
            }

        }

        #endregion

        #region SetChangePassword
        /// <summary>
        /// Sets MainPage directly rather than through BeginInvokeOnMainThread, so the returned
        /// action has to be invoked on the UI thread.
        /// </summary>
        public static Action SetChangePassword
        {
            get
            {
                return () =>
                {
                    navPage = new NavigationPage(new WelcomeScreen());
                    navPage.SetValue(NavigationPage.BarTextColorProperty, Color.White);
                    Application.Current.MainPage = navPage;
                };
            }
        }

        #endregion

        public static bool HasRunVaccineInfoCheck { get; set; }

        /// <summary>
        /// Puts an empty MasterDetail in place synchronously, giving the deep-link helpers an
        /// mdpage to work with. It must be called on the UI thread.
        /// </summary>
        public static void DeepLinkNavigationsThroughSplashScreen()
        {

            mdpage = new MasterDetail();
            Application.Current.MainPage = mdpage;
        }
        /// <summary>
        /// Opens a page type as the new master-detail root. param, when given, is passed as the
        /// single constructor argument. The type needs a matching constructor, or Activator throws
        /// MissingMethodException.
        /// </summary>
        public static void SetMasterDetailPage(Type selectedPage, object param = null)
        {
            // Both flags are cleared even when the early return below keeps the current page.
            Utilities.DeepLinkPage.deepLinkClicked = false;

            AppLauching = false;

            // If the current detail root is already exactly this type, the existing root and its
            // stack are kept. An empty detail stack makes the index throw.
            if ((mdpage != null) && (mdpage.Detail != null) && (mdpage.Detail.Navigation.NavigationStack[0]).GetType().Equals(selectedPage))
            {
                return;
            }
            // A null param selects the parameterless constructor. For example, "rewardreferral"
            // passes true, so PaySlip is built through a bool constructor.
            if (param != null)
            {
                mdpage = new MasterDetail(Activator.CreateInstance(selectedPage, param) as Page);
            }
            else
            {
                mdpage = new MasterDetail(Activator.CreateInstance(selectedPage) as Page);
            }
            Device.BeginInvokeOnMainThread(() =>
            {
                Application.Current.MainPage = mdpage;
            });
        }

        #region NavigateToMyjobsWhenPushNotificationArrived
        /// <summary>
        /// Opens the shift page with its parameterless constructor.
        /// </summary>
        public static void NavigateToMyjobsWhenPushNotificationArrived()
        {
            AppLauching = false;

            mdpage = new MasterDetail(new MyShiftPage());
            Device.BeginInvokeOnMainThread(() =>
            {
                Application.Current.MainPage = mdpage;
            });
        }
        #endregion

        #region NavigateToMyShiftsWhenPushNotificationArrived
        public static void NavigateToMyShiftsWhenPushNotificationArrived()
        {
            AppLauching = false;

            // The "shiftNotification" config value must hold a parseable date, otherwise
            // DateTime.Parse throws to the caller. In the push-notification path, that caller logs
            // the error.
            mdpage = new MasterDetail(new MyShiftPage(DateTime.Parse(Configuration.GetConfigValue("shiftNotification"))));

            Device.BeginInvokeOnMainThread(() =>
            {
                Application.Current.MainPage = mdpage;
            });
        }
        #endregion

        #region NavigateToPendingJobsOnDeepLink

        [Obsolete("Update needed")]
        public static void NavigateToPendingJobsOnDeepLink()
        {
        }

        #endregion

        #region NavigateToOwnJobsOnDeepLink
        [Obsolete("Update needed")]
        public static void NavigateToHiredJobsOnDeepLink()
        {
        }

        #endregion

        #region NavigateToOwnJobsWhenPushNotificationArrived

        public static void NavigateToJobOffersWhenPushNotificationArrived()
        {
            // The analytics event is queued before the root changes.
            JobOfferAnalytics("Notification", "Job matches notification");
            AppLauching = false;

            mdpage = new MasterDetail(new JobMatches());
            Device.BeginInvokeOnMainThread(() =>
            {
                Application.Current.MainPage = mdpage;
            });
        }

        #endregion

        #region RefreshComplianceScreenWhenPushNotificationArrived

        public static void RefreshComplianceScreenWhenPushNotificationArrived()
        {
            AppLauching = false;

            // Used for the InterviewFailed and InterviewPending notifications. The page receives
            // the InterviewPassedNotification flow for both.
            mdpage = new MasterDetail(new CandidateJobCompliance(EventFlow.InterviewPassedNotification));

            Device.BeginInvokeOnMainThread(() =>
            {
                Application.Current.MainPage = mdpage;
            });
        }

        #endregion

        /// <summary>
        /// Unlike SetMasterDetailPage, this has no same-page check and always builds a new navPage
        /// root. mdpage is left unchanged.
        /// </summary>
        public static void SetNavigationalPage(Type selectedPage, object param)
        {
            Utilities.DeepLinkPage.deepLinkClicked = false;

            AppLauching = false;

            if (param != null)
            {
                navPage = new NavigationPage(Activator.CreateInstance(selectedPage, param) as Page);
            }
            else
            {
                navPage = new NavigationPage(Activator.CreateInstance(selectedPage) as Page);
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                Application.Current.MainPage = navPage;
            });
        }

        #region GetNeededRotation
        /// <summary>
        /// Gets the needed rotation.
        /// </summary>
        /// <returns>The needed rotation.</returns>
        /// <param name="filepath">Filepath.</param>
        public static int getNeededRotation(string filepath)
        {
            // Passes the path straight to the platform image service and returns its rotation.
            return DependencyService.Get<ICompressImage>().getRotation(filepath);
        }

        #endregion

        #region Decide Navigation using Push Notification


        /// <summary>
        /// Maps a push-notification name to a destination, and only for a logged-in user; anyone
        /// else gets the welcome screen. For example, "ChatUnreadMessage" first asks the server for
        /// new messages and then opens the chat list. Unknown names, like "Default", open the
        /// dashboard.
        /// </summary>
        public static void DecideNavigationByPushNotification(string page)
        {
            try
            {
                if (DraveRel.Helpers.Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
                {
                    switch (page)
                    {
                        case "Default": //taking "Default" to manage existing push notification messages at memory.
                            SetMasterDetailPage(typeof(ActiveCandidateDashboard));
                            break;

                        case "NewJobOffers":
                        case "CandidateLike":
                        case "ReserveOffers":
                        case "InterviewPassed":
                            NavigateToJobOffersWhenPushNotificationArrived();
                            break;
                        case "ShiftStartHours":
                            SetMasterDetailPage(typeof(ActiveCandidateDashboard));
                            break;
                        case "ShiftEnd":
                            SetMasterDetailPage(typeof(MyShiftPage));
                            break;
                        case "ChatUnreadMessage":
                            //Making server call to update the badge count as it would have
                            //been reset to 0, when call goes to chat service in business layer
                            //and inserts empty dialog into the repository after which the event fires
                            //to update the total count
                            //Added to ensure that badge count is maintained
                            //after push notification arrives
                            ChatService.Instance().GetAllNewMessagesFromServer();
                            SetMasterDetailPage(typeof(ChatList));
                            break;
                        case "CandidateVerified":
                            SetMasterDetailPage(typeof(ActiveCandidateDashboard));
                            break;
                        case "InterviewFailed":
                        case "InterviewPending":
                            RefreshComplianceScreenWhenPushNotificationArrived();
                            break;
                        case "TakeBreakReminder":
                            SetMasterDetailPage(typeof(EmploymentPaperwork));
                            break;
                        case "AdminBookCandidate":
                            NavigateToMyShiftsWhenPushNotificationArrived();
                            break;
                        default:
                            SetMasterDetailPage(typeof(ActiveCandidateDashboard));
                            break;
                    }
                }
                else
                {
                    SetNavigationalPage(typeof(WelcomeScreen), null);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any destination, such as a bad shift date, are logged here and
                // not rethrown.
                Logger.Log("NotificationNavigation",
                        ex,
                        AppLogLevel.Error);
            }
        }

        #endregion

        #region Decide Navigation using Deep Link

        /// <summary>
        /// Maps a deep-link name to a destination. Apart from the default branch, nothing here
        /// checks the logged-in flag. The three onboarding names are awaited because they may load
        /// compliance data from the server first.
        /// </summary>
        public static async Task DecideNavigationByDeepLink(string deepLinkPage)
        {
            try
            {
                switch (deepLinkPage)
                {
                    case "default":
                        SetMasterDetailPage(typeof(ActiveCandidateDashboard));
                        break;
                    case "profile":
                        SetMasterDetailPage(typeof(CandidateProfilePage));
                        break;
                    case "joboffers":

                        {
                            JobOfferAnalytics("Deeplink", "Job matches deeplink");
                            if (mdpage != null && mdpage.Detail != null
                            && mdpage.Detail.Navigation.NavigationStack.Count() > 0) //if stack has the items then move to the coresponding screen
                            {
                                // If job matches is already the root, a message is sent to update
                                // it in place rather than rebuilding the page.
                                if (mdpage.Detail.Navigation.NavigationStack[0].GetType().Equals(typeof(JobMatches)))
                                {
                                    MessagingCenter.Send<string>(string.Empty, "UpdateJobOfferUIOnDeepLink");
                                }
                                else
                                {
                                    SetMasterDetailPage(typeof(JobMatches));
                                }
                            }
                            else
                            {
                                SetMasterDetailPage(typeof(JobMatches));
                            }
                            break;
                        }
                    case "jobs":
                        NavigateToHiredJobsOnDeepLink();
                        break;
                    case "shifts":
                        SetMasterDetailPage(typeof(MyShiftPage));
                        break;
                    case "chats":
                        SetMasterDetailPage(typeof(ChatList));
                        break;
                    case "settings":
                        SetMasterDetailPage(typeof(CandidateSettings));
                        break;
                    case "welcome":
                        SetNavigationalPage(typeof(WelcomeScreen), null);
                        break;
                    case "topjobs":
                        // Jobdetails has the static type object at this call, so Activator
                        // receives it as one string[] argument, not as a list of separate
                        // arguments.
                        SetNavigationalPage(typeof(TopJobs), Jobdetails);
                        break;
                    case "jobspending":
                        NavigateToPendingJobsOnDeepLink();
                        break;
                    case "docexpiry":
                        SetMasterDetailPage(typeof(ActiveCandidateDashboard));
                        break;
                    case "candidateunresponsive":
                        SetMasterDetailPage(typeof(CandidateJobCompliance), EventFlow.CandidateDashboard);
                        break;

                    case "payslip":
                        SetMasterDetailPage(typeof(PaySlip));
                        break;

                    case "paymentdetails":
                        SetMasterDetailPage(typeof(DirectDepositSubmission));
                        break;

                    case "interview":
                        await SetDeeplinkNavigationPagesAsync("interview");
                        break;
					case "jobmatches":
						SetMasterDetailPage(typeof(JobMatches));
						break;
					case "onboarding":
						await SetDeeplinkNavigationPagesAsync("onboarding");
						break;
					case "i9onboarding":
						await SetDeeplinkNavigationPagesAsync("i9onboarding");
						break;
					case "reward":
                        SetMasterDetailPage(typeof(PaySlip));
                        break;
                    case "rewardreferral":
                        // The boxed true selects PaySlip's single-argument constructor.
                        SetMasterDetailPage(typeof(PaySlip),true);
                        break;
					case "support":
						SetMasterDetailPage(typeof(SupportPage));
						break;
					default:
                        // Unknown link names go to the dashboard for a logged-in user and to the
                        // welcome screen otherwise.
                        if (DraveRel.Helpers.Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
                        {
                            SetMasterDetailPage(typeof(ActiveCandidateDashboard));
                            break;
                        }
                        else
                        {
                            SetNavigationalPage(typeof(WelcomeScreen), null);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Errors from any branch, including the awaited onboarding navigation, are logged
                // and not rethrown.
                Logger.Log("Ignored Exception", ex, AppLogLevel.Error);
            }
        }

        #endregion
        #region RegisterForNotification

        public static void RegisterForNotification(string source)
        {
            // Forwards the source string to the notification agent's push registration.
            NotificationServiceAgent.Instance().RegisterForPushNotifications(source);
        }

        #endregion

        public static void JobOfferAnalytics(string pageId, string actionId)
        {
            // Every analytics event from this app class is queued with the same third argument, 0.
            JobOfferService.Instance().QueueAnalyticsEvents(pageId, actionId, 0);
        }

        public static void UpdateStatusOfViewedJobOffer()
        {
            JobOfferService.Instance().CandidateViewedJobOffers();
        }

		/// <summary>
		/// SaveGeoLocationPreference
		/// </summary>
		public static async Task SaveGeoLocationPreference()
        {
            // Runs only for a logged-in user. It reads the current location permission without a
            // prompt flag, and stores "1" only for Granted; every other status, including Denied
            // or Unknown, stores "0".
            try
            {
                if (DraveRel.Helpers.Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
                {
                    PermissionStatus status = await DraveRel.Services.LocationService.Instance().GetCurrentLocationPermissionsAsync(false);

                    await ProfileService.Instance().SaveGeoLocationAllowedPreference(status == PermissionStatus.Granted ? "1" : "0");
                }
            }
            catch (Exception ex)
            {
                // Permission or save failures are logged under the Location category and not
                // rethrown.
                Logger.Log("SaveGeoLoactionPreference", ex, AppLogLevel.Error, ErrorInducedIn.Location);
            }
        }
    }
    #endregion
}
