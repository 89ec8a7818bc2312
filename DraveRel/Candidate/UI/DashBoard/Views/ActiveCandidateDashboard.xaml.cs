/*
 * Code-behind for the active candidate dashboard page. The constructor creates and binds the view
 * model and subscribes to four MessagingCenter messages: upload failure, session expiry, version
 * expiry and notification refresh. OnAppearing loads cached data and then server data, wires the
 * tile and chat events, starts the polling timers and may show alerts or popups for a photo upload
 * failure, the vaccine prompt, offline status or a survey. OnDisappearing drops the subscriptions
 * only while the app is in the foreground and sets a flag so the next OnAppearing subscribes
 * again. The two polling timers record whether they are running in
 * ActiveCandidateDashboardService, so repeated calls do not start a second one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using Plugin.Permissions;
using Rg.Plugins.Popup.Extensions;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.Chat.Views;
using DraveRel.Candidate.UI.JobOffers.Views;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Core.DependencyServices;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.UI.DashBoard;
using DraveRel.UI.DashBoard.Views;
using DraveRel.UI.Profile.Views.Vaccine;
using DraveRel.Utilities;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamForms.Controls;

namespace DraveRel.Candidate.UI.DashBoard.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActiveCandidateDashboard : BaseView
    {
        public ActiveCandidateDashboardVM vm;
        private ProgressRing ring;
        public Dictionary<string, int> unreadMesssages;
        /// <summary>
        /// Starts false because the constructor subscribes. OnDisappearing sets it after
        /// Unsubscribe, and OnAppearing reads it to subscribe again before clearing it.
        /// </summary>
        private bool subscriptionsRemoved;

        public ActiveCandidateDashboard()
        {
            this.InitializeComponent();
            try
            {
                NavigationPage.SetHasNavigationBar(this, false);
                vm = new ActiveCandidateDashboardVM();
                BindingContext = vm;
                MessagingCenterSubscriptions();

                // Runs unawaited on a background thread, so the constructor returns before the
                // secure storage lookup finishes. If any account is stored for App.AppName,
                // App.UserIsUsingAppleSignin is set to true.
                Task.Run(async () =>
                {
                    if ((await SecureStorageAccountStore.FindAccountsForServiceAsync(App.AppName)).Any())
                    {
                        App.UserIsUsingAppleSignin = true;
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log("ActiveCandidateDashBoard", ex);
            }
        }

        /// <summary>
        /// Called from the constructor and again from OnAppearing after OnDisappearing has removed
        /// the subscriptions.
        /// </summary>
        void MessagingCenterSubscriptions()
        {
            RegisterMessagingCenterForFailure();
            SubscribeSessionExpiry();
            SubscribeVersionExpired();
            SubscribeNotificationDashboardRefresh();
        }

        public void SubscribeNotificationDashboardRefresh()
        {
            // The subscriber is string.Empty rather than this page, so Unsubscribe must pass
            // string.Empty as well to remove it.
            MessagingCenter.Subscribe<string>(string.Empty, "UpdateDashUIOnNotification", (sender) =>
            {
                UpdateOnNotification();
            });
        }

        public void SubscribeSessionExpiry()
        {
            MessagingCenter.Subscribe<ProfileService>(this, "SessionExpired", async (sender) =>
            {
                try
                {
                    // The handler removes itself before sending TokenExpired, so a burst of
                    // SessionExpired messages produces one TokenExpired. It is subscribed again only
                    // when the page disappears and reappears, or in a new page instance.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        MessagingCenter.Unsubscribe<ProfileService>(this, "SessionExpired");
                        MessagingCenter.Send<string>(string.Empty, "TokenExpired");
                    });
                }
                catch (Exception ex)
                {
                    await HandleExceptionAlert(ex);
                }
            });
        }

        public void SubscribeVersionExpired()
        {
            // storeUrl arrives as the message argument.
            MessagingCenter.Subscribe<ProfileService, string>(this, "AppVersionExp", async (sender, storeUrl) =>
            {
                try
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await DisplayActionSheet(Localize.GetString("res_cand_download_versionExpired_app", string.Empty), null, null,
                            Localize.GetString("res_cand_download_newVersion_app", string.Empty));
                        // The sheet's result is not examined, so the store URL opens however the
                        // user dismisses the sheet.
                        Device.OpenUri(new Uri(storeUrl));
                    });
                }
                catch (Exception ex)
                {
                    await HandleExceptionAlert(ex);
                }
            });
        }

        public void RegisterMessagingCenterForFailure()
        {
            MessagingCenter.Subscribe<UploadPhoto>(this, "Fail", async (sender) =>
            {
                try
                {
                    // The handler only sets these two flags on the shared ProfileService instance
                    // and shows nothing itself.
                    ProfileService.Instance().shouldShowPromtForProfileUploadFailDidShowMessageForError = true;
                    ProfileService.Instance().shouldShowPromtForProfileUploadFail = true;
                }
                catch (Exception ex)
                {
                    await HandleExceptionAlert(ex);
                }
            });
        }

        protected override async void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // The flag is set only when OnDisappearing ran in the foreground, so returning
                // from the background does not subscribe twice.
                if (subscriptionsRemoved)
                {
                    MessagingCenterSubscriptions();
                    subscriptionsRemoved = false;
                }

                if (Device.RuntimePlatform == Device.Android)
                {
                    App.CloseDrawer();
                }

                // Offline data is set before the loading indicator turns on and before any server
                // call.
                vm.SetOfflineData();

                vm.IsIndicatorLoading = true;
                Configuration.UpdateConfigValue("token", "true");
                vm.SetChatFields();
                // Has its own try, so a failure in UpdateFromServer is logged and the rest of
                // OnAppearing still runs.
                try
                {
                    vm.UpdateFromServer();
                }
                catch (Exception ex)
                {
                    Logger.Log("Active dashboard", ex);
                }

                vm.GetLeavePlans();

                vm.OnTileChanged += OnTileChanged;
                // Awaited so that CheckIfOffline below reads vm.IsOffline after the business data
                // has loaded.
                await vm.GetDataFromBusiness();
                CheckIfOffline();
                DependencyService.Get<INotificationDependancy>().UpdateNotificationBadgeCount();
                vm.IsIndicatorLoading = false;
                InitialiseThreads();
                EnableMasterGesture();
                CheckForNewChatMessages();
                await CheckWhetherToShowPhotoUploadFailError();
                await HandleShowingVaccinePopupAsync();
                // Removed again in RemoveActions only when the page disappears in the foreground.
                ChatService.Instance().DashboardEvent += ChatMessageRecieved;
                vm.PregetTheRolesLanguage();

                ShowPopUpIfSurveying();
            }
            catch (Exception ex)
            {
                Logger.Log("ActiveCandidateDashBoard", ex);
                // The alert receives a new empty Exception rather than ex, which is only logged.
                await HandleExceptionAlert(new Exception());
            }
        }

        async Task HandleShowingVaccinePopupAsync()
        {
            // Once the flag is set, the check is skipped on every later appearance for as long as
            // it stays true.
            if (App.HasRunVaccineInfoCheck)
            {
                return;
            }

            var profileDetails = ProfileService.Instance().ProfileDetails;

            // Falls back to the cached profile when the in-memory profile is missing or has no
            // first name.
            if (profileDetails == null || string.IsNullOrEmpty(profileDetails.FirstName))
            {
                var profileDetailsCache = await ProfileService.Instance().GetProfileDetailsCache();
                if (profileDetailsCache != null)
                {
                    profileDetails = profileDetailsCache;
                }
            }

            // These early returns leave HasRunVaccineInfoCheck false, so the check runs again on
            // the next appearance.
            if (profileDetails == null || profileDetails.VerificationStatus == null)
            {
                return;
            }

            // Continues only if the profile is verified or all onboarding documents are submitted.
            if (!profileDetails.IsProfileVerified &&
                !ProfileService.Instance().AreAllOnboardingDocumentsSubmitted())
            {
                return;
            }

            // The match is case-sensitive on "COVID". A null document list gives false here, so
            // the prompt is shown.
            var hasCovidProfileDocument = profileDetails
                  .profileDocumentsUrlList
                  ?.FirstOrDefault(x => x.DocumentName.Contains("COVID")) != null;

            if (!hasCovidProfileDocument)
            {
                try
                {
                    await Navigation.PushPopupAsync(new VaccinePromptPage(Navigation));
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
                    // Returns before the flag is set, so a failed push is retried on the next
                    // appearance.
                    return;
                }
            }

            App.HasRunVaccineInfoCheck = true;
        }

        private void CheckIfOffline()
        {
            // The entry read and written under the name "false" acts as a one-shot trigger. When
            // it holds "true", the offline prompt is shown only if the view model is offline. The
            // entry is then reset to "false" in either case.
            var configValue = Configuration.GetConfigValue("false");
            if (configValue.Equals("true"))
            {
                if (vm.IsOffline)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await OfflineCheckAsync();
                    });
                }

                Configuration.UpdateConfigValue("false", "false");
            }
        }

        /// <summary>
        /// Swaps in the tile the view model now holds for that position. Any other position is
        /// ignored.
        /// </summary>
        void OnTileChanged(object e, DraveRel.UI.DashBoard.TilePosition tilePosition)
        {
            if (tilePosition == DraveRel.UI.DashBoard.TilePosition.Top)
            {
                TopTileContainer.Content = vm.FirstTile;
            }

            if (tilePosition == DraveRel.UI.DashBoard.TilePosition.Bottom)
            {
                BottomTileContainer.Content = vm.SecondTile;
            }
        }
        /// <summary>
        /// Fires on ChatService.DashboardEvent. It refreshes the chat fields and the badge total.
        /// </summary>
        private void ChatMessageRecieved(object sender, EventArgs e)
        {
            vm.SetChatFields();
            ActiveCandidateDashboardService.Instance().GetTotalCountForNotificationBadge();
        }

        private async Task CheckWhetherToShowPhotoUploadFailError()
        {
            if (vm.IsPhotoUploadFailed())
            {
                await DisplayAlert(Localize.GetString("res_cand_introvideoInfo"),
                                   Localize.GetString("res_cand_photo_upload_failed"),
                                   Localize.GetString("res_cand_ok"));
            }
        }

        /// <summary>
        /// Each call must match the subscriber and type arguments used when subscribing, or that
        /// subscription stays registered.
        /// </summary>
        public void Unsubscribe()
        {
            MessagingCenter.Unsubscribe<ProfileService>(this, "SessionExpired");
            MessagingCenter.Unsubscribe<UploadPhoto>(this, "Fail");
            MessagingCenter.Unsubscribe<ProfileService, string>(this, "AppVersionExp");
            MessagingCenter.Unsubscribe<string>(string.Empty, "UpdateDashUIOnNotification");
            MessagingCenter.Unsubscribe<string>(string.Empty, "TokenExpired");
        }

        protected override void OnDisappearing()
        {
            // While the app is backgrounded, the subscriptions and the chat handler are kept, so
            // they still run and OnAppearing has nothing to restore.
            if (!App.IsAppInBackground)
            {
                ring = null;
                Unsubscribe();
                subscriptionsRemoved = true;
                RemoveActions();
            }

            // Cleared on every disappearance, including going to the background.
            vm.IsUnreadMsgPresent = false;
            base.OnDisappearing();
        }
        private void RemoveActions()
        {
            ChatService.Instance().DashboardEvent -= ChatMessageRecieved;
        }

        void EnableMasterGesture()
        {
            if (App.mdpage != null)
            {
                App.mdpage.IsGestureEnabled = true;
            }
        }
        /// <summary>
        /// Makes sure the timers run, then does one server refresh after 5 seconds. The callback
        /// returns false, so that refresh happens only once.
        /// </summary>
        public void IntiateServiceAndUpdateDashboardPageOnAppOnResume()
        {
            InitialiseThreads();
            Device.StartTimer(TimeSpan.FromSeconds(5), () =>
            {
                UpdateBOFromServer();
                return false;
            });
        }

        /// <summary>
        /// Example: on the first call both statuses are false, so a 10-second UI timer and a
        /// 3-minute server timer start. The server status is set to true at once, while the UI
        /// status becomes true only on UpdatePage's first tick.
        /// </summary>
        public void InitialiseThreads()
        {
            if (!ActiveCandidateDashboardService.Instance().GetThreadStatus(DashboardThreads.UIThread))
            {
                Device.StartTimer(new TimeSpan(0, 0, 10), UpdatePage);
            }

            if (!ActiveCandidateDashboardService.Instance().GetThreadStatus(DashboardThreads.ServerThread))
            {
                Device.StartTimer(new TimeSpan(0, 3, 0), UpdateBOFromServer);
                ActiveCandidateDashboardService.Instance().SetThreadStatus(DashboardThreads.ServerThread, true);
            }
        }

        /// <summary>
        /// The view model's result decides whether the 3-minute timer repeats, because
        /// Device.StartTimer stops when the callback returns false.
        /// </summary>
        bool UpdateBOFromServer() { return vm.UpdateBusinessObjectsFromServer(GetType()); }
        /// <summary>
        /// Return value drives the 10-second timer: true keeps it ticking and false stops it.
        /// </summary>
        public bool UpdatePage()
        {
            try
            {
                if (App.mdpage == null)
                {
                    // Stops the timer without changing the stored UI thread status.
                    return false;
                }

                // Stops and clears the status once another page type is current in the detail
                // navigation stack, so a later InitialiseThreads can start a fresh timer. An
                // exception here, such as a failed cast, is logged and the method returns true, so
                // the timer keeps running.
                if (((NavigationPage)App.mdpage.Detail).CurrentPage != null && ((NavigationPage)App.mdpage.Detail).CurrentPage.GetType() != GetType())
                {
                    ActiveCandidateDashboardService.Instance().SetThreadStatus(DashboardThreads.UIThread, false);
                    return false;
                }

                if (App.IsAppInBackground)
                {
                    ActiveCandidateDashboardService.Instance().SetThreadStatus(DashboardThreads.UIThread, false);
                    return false;
                }

                ActiveCandidateDashboardService.Instance().SetThreadStatus(DashboardThreads.UIThread, true);
                // Started without awaiting, so the chat and badge updates below do not wait for
                // it.
                vm.GetDataFromBusiness();
                CheckForNewChatMessages();
                DependencyService.Get<INotificationDependancy>().UpdateNotificationBadgeCount();
            }
            catch (Exception ex)
            {
                Logger.Log("ActiveCandidateDashBoard", ex);
            }

            return true;
        }

        public void UpdateOnNotification()
        {
            // Notification messages may arrive off the UI thread, so the refresh is marshalled to
            // the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                vm.GetDataFromBusiness();
            });
        }

        private void CheckForNewChatMessages()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                vm.SetChatFields();
            });
        }

        private void ShowPopUpIfSurveying()
        {
            // Survey loading and the selection in DisplayDashBoardSurvey run on a background
            // thread. Only the popup push is moved to the main thread, in NavigateToSurveyPopUp.
            Task.Run(async () =>
            {
                try
                {
                    await vm.LoadAllSurveyQuestions();
                    DisplayDashBoardSurvey();
                }
                catch (Exception ex)
                {
                    Logger.Log("ActiveCandidateDashboard ShowPopUpIfSurveying", ex, AppLogLevel.Error, ErrorInducedIn.API);
                }
            });
        }

        private void DisplayDashBoardSurvey()
        {
            try
            {
                var dashboardQuestions = vm.GetDashboardAppSurveyQuestions();
                // A null or empty question list shows no popup.
                if (dashboardQuestions != null && dashboardQuestions.Any())
                {
                    NavigateToSurveyPopUp(dashboardQuestions);
                }
            }
            catch (Exception exception)
            {
                Logger.Log("ActiveCandidateDashboard DisplayDashBoardSurvey", exception, AppLogLevel.Error, ErrorInducedIn.API);
            }
        }

        private void NavigateToSurveyPopUp(List<MutipleSurveyQuestions> dashboardQuestions)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () => await Navigation.PushPopupAsync(new DraveRel.UI.DashBoard.Views.AppSurveyPopUpPage(dashboardQuestions)));
            }
            catch (Exception exception)
            {
                Logger.Log("ActiveCandidateDashboard NavigateToSurveyPopUp", exception, AppLogLevel.Error, ErrorInducedIn.API);
            }
        }

        /// <summary>
        /// Async void event handler, so failures are caught here and shown as an alert rather than
        /// thrown.
        /// </summary>
        async void MoveToOfferPage(object sender, EventArgs e)
        {
            try
            {
                await NavigateToNextPage(new JobMatches());
            }
            catch (Exception ex)
            {

                Logger.Log("ActiveCandidateDashboard", ex);
                await DisplayAlert(string.Empty, Localize.GetString("res_can_dashboard_errormessage", ""), Localize.GetString("res_can_cancel", ""));
            }
        }

        async void OfflineButtonClicked(object sender, EventArgs e)
        {
            await OfflineCheckAsync();
        }

        async Task OfflineCheckAsync()
        {
            // Only the "go online" button continues. Cancel leaves the state unchanged.
            if (await DisplayAlert(Localize.GetString("res_cand_offline_alert_Title", ""), Localize.GetString("res_cand_offline_alert_message", ""),
                    Localize.GetString("res_cand_leaveplan_goOnline", ""), Localize.GetString("res_can_cancel", "")))
            {
                try
                {
                    // IsOffline is cleared before the server call, so the UI shows online while it
                    // runs.
                    vm.IsOffline = false;
                    await vm.GoOffline(false, DateTime.Now, DateTime.Now);
                }
                catch (Exception ex)
                {
                    Logger.Log("OfflineButtonClicked", ex, AppLogLevel.Debug);
                    // On failure the offline state is restored, and ResetValues receives the
                    // profile's OfflineTill value.
                    vm.IsOffline = true;
                    await HandleExceptionAlert(ex);
                    vm.ResetValues(true, vm.profileData.OfflineTill);
                }
            }
        }

        public async void GoChatScreenScreenTapped(object sender, EventArgs e)
        {
            await NavigateToNextPage(new ChatList());
        }

        void DisplaySlideout(object sender, EventArgs e)
        {
            // Opens the master-detail flyout. Nothing happens when App.mdpage is null.
            if (App.mdpage != null)
            {
                App.mdpage.IsPresented = true;
            }
        }
    }
}
