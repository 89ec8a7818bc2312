/*
 * Shows a community map of candidate pins with a get-started button, and runs one of two modes
 * chosen by the EventFlow passed in. In ApplyNow it is a pre-registration screen that slides a
 * sign-in panel up over the map. In EditNow, after registration, the button leads to the
 * notification opt-in page or the dashboard. On appearing, the page reads pins from the view
 * model, and SetFlowBasedUiAsync picks the map centre and zoom into shared fields; ShowMap then
 * builds the map once from them. A background download of master profiles raises an event that
 * calls UpdateMap on the main thread, which pushes fresh pins once and latches isMapLoading.
 */
using Core.Base;
using Core.CustomControls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.UI.Profile.Views;
using DraveRel.UI.Profile.Views.SocialSignin;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;
using DraveRel.Services;
using Map = Xamarin.Forms.Maps.Map;
using DraveRel.Core;
using DraveRel.Utilities;
using DraveRel.Core.DependencyServices;
using DraveRel.Core.CustomControls;

namespace DraveRel.Candidate.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommunityMapRegistrationBegin : BaseView
    {
        /// <summary>
        /// Created only in ShowMap, so it stays null until the first OnAppearing; UpdateMap and
        /// PopulateSignInOptionScreen both rely on it being built.
        /// </summary>
        private CommunityMapControl map;
        /// <summary>
        /// Starts at 10 and drops to 3 in SetFlowBasedUiAsync when the ApplyNow location rounds to
        /// 0,0, which must happen before ShowMap reads it.
        /// </summary>
        private double mapZoomLevel;
        private readonly double mapHeightRequest;
        private readonly double mapWidthRequest;
        /// <summary>
        /// Map centre shared between SetFlowBasedUiAsync, which writes it, and ShowMap, which reads
        /// it; both coordinates stay 0.0 until the flow setup runs.
        /// </summary>
        private double latitudeName;
        private double longitudeName;
        private List<CustomPin> customPins;
        /// <summary>
        /// Decides the heading texts, what the get-started button and map info tap do, whether the
        /// back button shows, and whether hardware back is swallowed.
        /// </summary>
        private EventFlow flowType;
        private CommunityMapRegistrationBeginVm vm;
        private TapGestureRecognizer tapOnBackImg;
        private TapGestureRecognizer tapOnInfoImg;
        private TapGestureRecognizer emptyLayoutClose;
        /// <summary>
        /// Raised from the thread-pool task in DownloadUserProfilesMaster, so its handler has to
        /// marshal to the main thread before touching the map.
        /// </summary>
        private EventHandler MasterprofileDownloaded;
        private SignInOptions signInPage;
        /// <summary>
        /// Set to true only by UpdateMap after pins reach a built map; while it is true, neither
        /// OnAppearing nor UpdateMap repeats the map setup.
        /// </summary>
        private bool isMapLoading = false;
        private readonly DraveRel.Services.Interfaces.ILocationService _locationService;
        //we need to set background color to different color to make it look like a modal popup bg. This amount of transperancy doesnt work in our use case
        private readonly Color GoogleMapBackgroundColor = Color.FromHex("#addbff");
        /// <summary>
        /// Screen size is captured once as the map's requested size; the sign-in panel is
        /// configured here and parked off screen until the button is tapped.
        /// </summary>
        public CommunityMapRegistrationBegin(EventFlow eventFlow = EventFlow.ApplyNow)
        {
            mapZoomLevel = 10;
            mapHeightRequest = App.ScreenHeight;
            mapWidthRequest = App.ScreenWidth;
            _locationService = DraveRel.Services.LocationService.Instance();

            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = vm = new CommunityMapRegistrationBeginVm();
            flowType = eventFlow;
            latitudeName = 0.0;
            longitudeName = 0.0;
            // Prepares the shared SocialSignInView with Email as the source, so its email button
            // starts enabled.
            SetSignInOptionPage("navigation_register", UserSource.Email);
        }

        /// <summary>
        /// Order matters: tap handlers are wired first, then the pins are read, then the flow setup
        /// is awaited so the centre fields are final before ShowMap reads them.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            DependencyService.Get<IChangeStatusBar>().SetSatusBarColor(StatusBarTheme.Dark);

            SetClickAndTapEvents();
            //after downloading the master profiles, even if there are profiles, it should have default lat and lang if no location is available
            //so we can assume profiles can have number of usable items or default co-ordinates or zero.
            var userprofiles = vm.GetUserProfileToPins(false);
            // Awaited because it sets latitudeName, longitudeName and possibly mapZoomLevel, which
            // ShowMap reads right after.
            await SetFlowBasedUiAsync(flowType,userprofiles);
            // isMapLoading becomes true only in UpdateMap, after pins have been pushed. The map
            // control is built and added to the grid only on the first appearance.
            if (!isMapLoading) //send it only once. iOS shows 2 flags. so adding this check
            {
                if (map == null)
                {
                    ShowMap(latitudeName, longitudeName, mapZoomLevel, userprofiles, true);
                }
                //this is needed for map setup in iOS

                if (Device.RuntimePlatform == "iOS")
                {
                    // On other platforms the download starts from the map's user-profile-loaded
                    // callback, which ShowMap registers.
                    DownloadUserProfilesMaster();
                }
            }
        }

        //this is separated to make sure an issue in downloading master profiles doesnt not stop the pins being shown for regn flow, as they need to be shown first
        //but this is needed for community map pre reg. so we can load in background after pre - reg screen load
        public void DownloadUserProfilesMaster()
        {
            // Runs off the UI thread so the page stays responsive; a failure is only logged and
            // the event is not raised, so the map keeps the pins it got in OnAppearing.
            Task.Run(async () =>
            {
                //Load list of user profiles from masters
                try
                {
                    await vm.GetLocationAndMasterProfiles();
                    MasterprofileDownloaded?.Invoke(this, new EventArgs());
                }
                catch (Exception ex)
                {
                    DraveRel.Core.Logger.Log("DownloadUserProfilesMaster", ex, AppLogLevel.Error, ErrorInducedIn.ViewModel);
                }
            });
        }

        /// <summary>
        /// New recognizers are created on each appearance; OnDisappearing removes the back and
        /// tutorial ones through these same field references.
        /// </summary>
        public void SetClickAndTapEvents()
        {
            tapOnBackImg = new TapGestureRecognizer();
            tapOnBackImg.Tapped += GoBack;
            communityReg_backbtn.GestureRecognizers.Add(tapOnBackImg);
            tapOnInfoImg = new TapGestureRecognizer();
            tapOnInfoImg.Tapped += async(sender, e) => await NavigateToNextPage(new AppOnBoardingTutorial());
            communityreg_tutorialBtn.GestureRecognizers.Add(tapOnInfoImg);
            emptyLayoutClose = new TapGestureRecognizer();
            emptyLayoutClose.Tapped += (sender, e) => Handle_EmptyLayout_close();
            can_community_EmptyBannerClose.GestureRecognizers.Add(emptyLayoutClose);
            if (signInPage != null)
            {
                signInPage.ExceptionCallback += ExceptionHandler;
            }
            // The download finishes on a background thread, so UpdateMap is queued onto the main
            // thread, where it may touch the map control.
            MasterprofileDownloaded += (sender, e) => Device.BeginInvokeOnMainThread(() => UpdateMap());
        }

        private async void GoBack(object sender, EventArgs e)
        {
            await NavigateBackToPreviousPage();
        }

        private void ExceptionHandler(object sender, Exception e)
        {
            // The callback may arrive off the UI thread, so the alert is shown from the main
            // thread.
            Device.BeginInvokeOnMainThread(async () => await HandleExceptionAlert(e)); ;
        }

        void Handle_EmptyLayout_close()
        {
            vm.EmptyUserLayoutVisible = false;
        }

        /// <summary>
        /// Sets the panel's localized titles and hides the Facebook button. The email button is
        /// enabled only when the source is Email. Moving the panel down by the screen height starts
        /// it off screen, and PopulateSignInOptionScreen slides it back to 0.
        /// </summary>
        void SetSignInOptionPage(String page, UserSource user = UserSource.Email)
        {
            SocialSignInView.Title = Localize.GetString("res_cand_signin_join");
            SocialSignInView.EmailTitle = Localize.GetString("res_cand_singin_join_email");
            SocialSignInView.SocialTitle = Localize.GetString("res_cand_singin_join_social");
            SocialSignInView.FacebookButton.IsVisible = false;
            SocialSignInView.EmailButtonEnabled = user.Equals(UserSource.Email);
            SocialSignInView.TranslationY = App.ScreenHeight;
        }

        /// <summary>
        /// The button is disabled for the whole operation to block repeated taps, and it is
        /// re-enabled on both the success and the failure path.
        /// </summary>
        async void Handle_Clicked(object sender, EventArgs e)
        {
            try
            {
                cand_comm_getstartedBtn.IsEnabled = false;
                if (flowType == EventFlow.ApplyNow)
                {
                    await PopulateSignInOptionScreen();
                    // The tracking call is discarded rather than awaited, so the sign-in panel is
                    // not held up by it and its failures are not seen here.
                    _ = Task.Run(async () =>
                    {
                        //user cliked on signup button and sent pre - registration message already here
                        await vm.TrackUserForegistration(flowType);
                    });
                    BaseView.LogAnalyticsEvents("create_evvatra_account", new Dictionary<string, string> { { "phone_number", ProfileService.Instance().GetPhoneNo() } });
                }
                else
                {
                    await NavigateToNotificationOptionScreen();
                }
                cand_comm_getstartedBtn.IsEnabled = true;
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
                cand_comm_getstartedBtn.IsEnabled = true;
                DraveRel.Core.Logger.Log("Map Get Started to SignUp options", ex, AppLogLevel.Error, ErrorInducedIn.UI);
            }
        }

        /// <summary>
        /// Reads pins again with true after the download. If the list is null or the map is not
        /// built yet, nothing changes and isMapLoading stays false, so a later call can still apply
        /// them.
        /// </summary>
        void UpdateMap()
        {
            //only once. no need to send again since pins are already sent
            if (!isMapLoading)
            {
                var userprofiles = vm.GetUserProfileToPins(true);
                if (userprofiles != null)
                {
                    var pins = new ObservableCollection<CustomPin>(userprofiles);
                    if (map != null)
                    {

                        //this is needed for map setup in iOS
                        if (Device.RuntimePlatform == "iOS")
                        {
                            try
                            {
                                if (pins != null && pins.Count > 0)
                                {
                                    foreach (CustomPin profile in pins)
                                    {
                                        var pin = new Pin
                                        {
                                            Label = profile.Label,
                                            Position = new Position(profile.CandLatitude, profile.CandLongitude),
                                        };
                                        map.Pins.Add(pin);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                DraveRel.Core.Logger.Log("Community Map in Registration begin emptylist", ex, AppLogLevel.Error, ErrorInducedIn.UI);
                            }
                        }

                        // Replaces the map's custom pin collection and flags the update, then
                        // latches isMapLoading so this runs at most once per page instance.
                        map.CustomPins = pins;
                        map.MapUpdated = true;
                        isMapLoading = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs in order: the bottom text slides down over 250 ms, the sign-in panel slides up over
        /// 500 ms, and then the map is resized to the space left above the panel. For example, with
        /// a map height of 800 and a panel height of 300, the new height is 800 − (300 − 30) = 530.
        /// It needs map to be non-null.
        /// </summary>
        async Task PopulateSignInOptionScreen()
        {
            await text_communityViewRegBegin.TranslateTo(0, App.ScreenHeight, 250);
            SocialSignInView.IsVisible = true;
            await SocialSignInView.TranslateTo(0, 0, 500, Easing.Linear);

            // Spanning both rows lets the map grid cover the area the bottom text used to fill.
            Grid.SetRowSpan(community_map_reg_grid, 2);
            map.HeightRequest = mapHeightRequest - (SocialSignInView.Height - 30);
            //we need this so that we dont see the bottom controls while sliding up or while social signup exists
            BackgroundColor = GoogleMapBackgroundColor;
            await map.FadeTo(0, 250);
            // The grid is emptied and the map re-added, so the map is its only child while it
            // fades back in.
            community_map_reg_grid.Children.Clear();
            community_map_reg_grid.Children.Add(map);
            await map.FadeTo(1, 250);
        }

        /// <summary>
        /// Only slides the panel below the screen; the map height, background colour and bottom
        /// text are left as PopulateSignInOptionScreen set them.
        /// </summary>
        public async Task HideMobilenumberEntryScreen()
        {
            await SocialSignInView.TranslateTo(0, App.ScreenHeight, 500, Easing.Linear);
        }

        async void Handle_Mobilenumber_close(object sender, EventArgs e)
        {
            await HideMobilenumberEntryScreen();
        }

        /// <summary>
        /// Builds the map control with the given centre and zoom; pins stay null when the list is
        /// null or empty. The region moved to below uses the latitudeName and longitudeName fields,
        /// which OnAppearing also passes in as these arguments.
        /// </summary>
        public void ShowMap(double latitude, double longitude, double mapZoomLevel, List<CustomPin> _userProfiles, bool isPinVisible = true, bool requestLocationPermission = true)
        {
            try
            {
                ObservableCollection<CustomPin> pins = null;
                if (_userProfiles != null && _userProfiles.Count > 0)
                {
                    pins = new ObservableCollection<CustomPin>(_userProfiles);
                }

                map = new CommunityMapControl
                {
                    Latitude = latitude,
                    Longitude = longitude,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = mapHeightRequest,
                    WidthRequest = mapWidthRequest,
                    ZoomLevel = mapZoomLevel,
                    RequestLocationAccess = false,
                    IsPinDraggable = false,
                    CustomPins = pins,
                    MapUpdated = false
                };

                //need this to match the map with whats available in the profiles, since the pins are only for latest data
                if (flowType == EventFlow.EditNow)
                {
                    map.IsPostregistration = true;
                }

                //this is needed for map setup in iOS
                if (Device.RuntimePlatform == "iOS")
                {
                    try
                    {
                        // iOS gets the custom pins duplicated as stock Pin objects, while other
                        // platforms just assign the collection again; an exception while adding
                        // pins is logged without stopping the map setup.
                        if (map.CustomPins != null && map.CustomPins.Count > 0)
                        {
                            foreach (CustomPin profile in map.CustomPins)
                            {
                                var pin = new Pin
                                {
                                    Label = profile.Label,
                                    Position = new Position(profile.CandLatitude, profile.CandLongitude),
                                };
                                map.Pins.Add(pin);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DraveRel.Core.Logger.Log("Community Map in Registration begin emptylist", ex, AppLogLevel.Error, ErrorInducedIn.UI);
                    }
                }
                else
                {
                    map.CustomPins = pins;
                }

                // Convert.ToInt32 rounds to the nearest integer, so any centre within about half a
                // degree of 0,0 counts as no location. For example, 0.4 and −0.3 both become 0,
                // and the pins are hidden.
                if (Convert.ToInt32(latitude) == 0 && Convert.ToInt32(longitude) == 0)
                {
                    map.IsPinVisible = false;
                    map.ZoomLevel = mapZoomLevel;
                }
                else
                {
                    map.IsPinVisible = true;
                }

                // The span in degrees halves with each zoom step: zoom 10 gives 360/1024 ≈ 0.35
                // degrees, and zoom 3 gives 45 degrees. The same value is used for both latitude
                // and longitude.
                var degreeOffScreen = 360 / Math.Pow(2, mapZoomLevel);
                var mapSpan = new MapSpan(new Position(latitudeName, longitudeName), degreeOffScreen, degreeOffScreen);
                mapSpan.WithZoom(mapZoomLevel);
                map.MapType = MapType.Street;
                map.MoveToRegion(mapSpan);

                // A tap on the map's info runs the same flow as the get-started button, apart from
                // the analytics event.
                map.RegisterInfoTapAction(async () =>
                {
                    await Map_RegisterInfoTapAction();
                });
                // When the map reports profiles loaded, it starts the master download, which in
                // turn leads to UpdateMap.
                map.RegisterUserprofileLoadedAction(() =>
                {
                    DownloadUserProfilesMaster();
                });
                community_map_reg_grid.Children.Add(map);
                community_map_reg_grid.WidthRequest = mapWidthRequest;
                community_map_reg_grid.HeightRequest = mapHeightRequest;
            }
            catch (Exception ex)
            {
                DraveRel.Core.Logger.Log("Community Map in Registration begin", ex, AppLogLevel.Error, ErrorInducedIn.UI);
            }
        }


        /// <summary>
        /// Mirrors Handle_Clicked without the analytics event, including disabling the get-started
        /// button while the tap is handled.
        /// </summary>
        private async Task Map_RegisterInfoTapAction()
        {
            try
            {
                cand_comm_getstartedBtn.IsEnabled = false;
                if (flowType == EventFlow.ApplyNow)
                {
                    await PopulateSignInOptionScreen();
                    _ = Task.Run(async () =>
                    {
                        await vm.TrackUserForegistration(flowType);
                    });

                }
                else
                {
                    await NavigateToNotificationOptionScreen();
                }
                cand_comm_getstartedBtn.IsEnabled = true;
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
                cand_comm_getstartedBtn.IsEnabled = true;
                DraveRel.Core.Logger.Log("Map Get Started to SignUp options", ex, AppLogLevel.Error, ErrorInducedIn.UI);
            }
        }

        void Handle_EmptyList_Close_Clicked(object sender, EventArgs e)
        {
            vm.EmptyUserLayoutVisible = false;
        }

        void LearnMoreOnJob(bool dataLearnMore)
        {
            vm.Loading = dataLearnMore;
        }

        /// <summary>
        /// Works in two stages. First it resolves a location: the device's high-accuracy fix when
        /// permission is granted, otherwise AustinTxLocation, which is also used on any exception.
        /// Then it sets texts, the back button and the map centre for the flow. Errors in the
        /// second stage are logged and leave the centre as it was.
        /// </summary>
        public async Task SetFlowBasedUiAsync(EventFlow flow, List<CustomPin> userProfiles)
        {
            Location currentLocation;
            try
            {
                var status = await _locationService.GetCurrentLocationPermissionsAsync(false);
                if (status == PermissionStatus.Granted)
                {
                    currentLocation = await _locationService.GetLocationAsync(GeolocationAccuracy.High);
                }
                else
                {
                    currentLocation = DraveRel.Services.LocationService.AustinTxLocation;
                }
            }
            catch (Exception)
            {
                currentLocation = DraveRel.Services.LocationService.AustinTxLocation;
            }

            try
            {
                if (flow == EventFlow.ApplyNow)
                {
                    cand_comm_getstartedBtn.Text = Localize.GetString("res_can_dashboard_refer_referBtn", string.Empty);
                    communityRegBegin_heading.Text = Localize.GetString("res_cand_comm_prereg_heading", string.Empty);
                    communityBottomText1.Text = Localize.GetString("res_cand_comm_prereg_text", string.Empty);

                    // The back button is hidden on iOS and shown on other platforms.
                    communityReg_backbtn.IsVisible = Device.RuntimePlatform == Device.iOS ? false : true;
                    // When the location rounds to 0,0, zoom drops to 3 and fixed coordinates are
                    // used as the centre.
                    if (Convert.ToInt32(currentLocation.Latitude) == 0 && Convert.ToInt32(currentLocation.Longitude) == 0)
                    {
                        mapZoomLevel = 3;
                        latitudeName = 37.0902;
                        longitudeName = -95.7129;
                    }
                    else
                    {
                        latitudeName = currentLocation.Latitude;
                        longitudeName = currentLocation.Longitude;
                    }
                    communityReg_backbtn.IsEnabled = true;
                    BaseView.LogAnalyticsEvents("evvatra_community_screen", new Dictionary<string, string> { { "phone_number", ProfileService.Instance().GetPhoneNo() } });
                }
                else //registration done.
                {

                    // After registration the map centres on the first pin marked IsRegisteredNow,
                    // and its UserName is formatted into the heading; without such a pin, the
                    // resolved location is used.
                    if (userProfiles != null && userProfiles.Any(x => x.IsRegisteredNow))
                    {
                        var pinMyLiked = userProfiles.Find(x => x.IsRegisteredNow);
                        latitudeName = pinMyLiked.CandLatitude;
                        longitudeName = pinMyLiked.CandLongitude;
                        communityRegBegin_heading.Text = string.Format(Localize.GetString("res_cand_comm_postreg_heading", string.Empty), pinMyLiked.UserName);
                    }
                    else //if user is not available - ignore.
                    {
                        latitudeName = currentLocation.Latitude;
                        longitudeName = currentLocation.Longitude;
                    }
                    cand_comm_getstartedBtn.Text = Localize.GetString("res_can_comm_finishbutton", string.Empty);
                    communityBottomText1.Text = Localize.GetString("res_cand_comm_postreg_text", string.Empty);
                    communityReg_backbtn.IsVisible = false;
                    // Hidden and disabled here, and together with OnBackButtonPressed swallowing
                    // back in EditNow, this leaves the finish button as the way forward.
                    communityReg_backbtn.IsEnabled = false;

                    BaseView.LogAnalyticsEvents("finish_application", new Dictionary<string, string> { { "phone_number", ProfileService.Instance().GetPhoneNo() }, { "email_id", ProfileService.Instance().GetEmail() } });
                }
            }
            catch (Exception e)
            {
                DraveRel.Core.Logger.Log("SetFlowBasedUIAsync CommunityMapRegistrationBegin sets map based on pre or post registrn", e, AppLogLevel.Error, ErrorInducedIn.Services);
            }
        }

        /// <summary>
        /// The view model's profile is cleared before leaving. On Android the opt-in page opens
        /// only when device notifications are off. On other platforms it opens only for
        /// NotDetermined, and any other status enables push and goes to the dashboard.
        /// </summary>
        async Task NavigateToNotificationOptionScreen()
        {
            vm.ClearUserProfile();
            if (Device.RuntimePlatform == "Android")
            {
                if (!DependencyService.Get<INotificationDependancy>().CheckNotificationStatusInDevice())
                {
                    await NavigateToNextPage(new NotificationOptIn());
                }
                else
                {
                    DependencyService.Get<INotificationDependancy>().EnablePushNotifications("CommunityMapRegistrationBegin.NavigateToNotificationOptionScreenA");
                    App.ActiveDashBoard();
                }
            }
            else
            {
                var result = await DependencyService.Get<INotificationDependancy>().CheckNotificationStatusIniOS();
                if (result == NotificationStatusType.NotDetermined)
                {
                    await NavigateToNextPage(new NotificationOptIn());
                }
                else
                {
                    DependencyService.Get<INotificationDependancy>().EnablePushNotifications("CommunityMapRegistrationBegin.NavigateToNotificationOptionScreenB");
                    App.ActiveDashBoard();
                }
            }
        }

        /// <summary>
        /// Undoes OnAppearing: removes the back and tutorial recognizers, detaches the sign-in
        /// exception handler and restores the light status bar.
        /// </summary>
        protected override void OnDisappearing()
        {
            communityReg_backbtn.GestureRecognizers.Remove(tapOnBackImg);
            communityreg_tutorialBtn.GestureRecognizers.Remove(tapOnInfoImg);
            DependencyService.Get<IChangeStatusBar>().SetSatusBarColor(StatusBarTheme.Light);
            if (signInPage != null)
            {
                signInPage.ExceptionCallback -= ExceptionHandler;
            }
            base.OnDisappearing();
        }
        /// <summary>
        /// Returning true marks the press as handled, so the hardware back button does nothing in
        /// EditNow; ApplyNow keeps the default behaviour.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (flowType == EventFlow.EditNow)
            {
                return true;
            }
            else
            {
                return base.OnBackButtonPressed();
            }
        }
    }
}
