/*
 * Shows a map where a candidate sets how far they will travel to work, drawn as a radius circle
 * around the temporarily stored registration address. The constructor reads the saved distance and
 * address, derives a zoom level, builds the map control and wires the back and save buttons. The
 * value-change handler then redraws the radius from VM.Distance. Saving writes the distance to the
 * profile, then either updates the address and pops to root in the edit flow, or continues
 * registration to the role page. isNavigationHeld blocks repeat saves until the page reappears or
 * the save fails.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using DraveRel.Candidate.UI.Profile.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Globalization;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Core.Base;
using DraveRel.Candidate.Business;
using static DraveRel.Candidate.Business.DataService;
namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class MapWithRadius : BaseView
    {
        /// <summary>
        /// Stays null until ShowMap builds the control, which is why the value-change handler
        /// checks it before touching the radius.
        /// </summary>
        GoogleMapsControl map = null;
        /// <summary>
        /// Starts at 8, is replaced by SetRadiusBasedZoomLevel, and is forced to 10 when the stored
        /// address has no coordinates.
        /// </summary>
        double mapZoomLevel = 8.0;
        double mapHeightRequest;
        double mapWidthRequest;
        public MapWithRadiusViewModel VM;
        public bool isEditLocationFlow;
        /// <summary>
        /// Set as soon as a save starts so a second tap on the save button does nothing; cleared by
        /// OnAppearing and by the failure paths in NextTapped and PrecreateMasterContract.
        /// </summary>
        public bool isNavigationHeld;

        Xamarin.Essentials.Location location = null;

        public MapWithRadius(bool isEditFlow = false)
        {
            // The map takes 63% of the screen height, so an 800-unit-tall screen gives a map
            // height of 504.
            mapHeightRequest = App.ScreenHeight * 0.63;
            mapWidthRequest = App.ScreenWidth;
            try
            {
                isEditLocationFlow = isEditFlow;
                InitializeComponent();
                this.BindingContext = VM = new MapWithRadiusViewModel();
                NavigationPage.SetHasNavigationBar(this, false);

                if (Device.RuntimePlatform == "Android")
                {
                    can_profile_pinCanLocation_HowFarToWorkGrid.BackgroundColor = Colors.BackgroundGrey;
                }
                // Must run before ShowMap, because it sets VM.Distance and mapZoomLevel, which
                // ShowMap and SetMapRadius read.
                SetDefaultValues();
                can_profile_pinCanLoc_km.Text = Constants.UnitOfDistance;
                can_profile_pinCanLoc_5km.Text = string.Format(Localize.GetString("res_can_profile_pinlocation_5km"), Constants.UnitOfDistance);
                VM.MaximumDistance = Convert.ToDouble(Instance().GetConfigValueForCountry(CountryConfigEnum.radius_maximum));
                // The slider's upper bound comes from the per-country radius_maximum setting, and
                // the label beside it shows the same value with the distance unit.
                can_profile_pinloaction_kmSlider.Maximum = VM.MaximumDistance;
                can_profile_pinCanLoc_50km.Text = VM.MaximumDistance.ToString() + " " + Constants.UnitOfDistance;
                // These use the invariant culture, as SetDefaultValues does for the same values.
                double latitude = Convert.ToDouble(ProfileService.Instance().GetTempAddressForRegisteration().Latitude, CultureInfo.InvariantCulture);
                double longitude = Convert.ToDouble(ProfileService.Instance().GetTempAddressForRegisteration().Longitude, CultureInfo.InvariantCulture);

                // Both values exactly zero is taken as no stored location, so fixed coordinates at
                // zoom 10 are shown instead of the radius-based zoom.
                if (latitude == 0 && longitude == 0)
                {
                    mapZoomLevel = 10;
                    latitude = 37.0902;
                    longitude = -95.7129;
                }
                ShowMap(latitude, longitude, mapZoomLevel);
                SetGestures();
            }
            catch (Exception ex)
            {

                Logger.Log("MapWithRadius", ex, AppLogLevel.Error, ErrorInducedIn.Current);
            }
        }

        void SetDefaultValues()
        {
            try
            {
                // An empty saved distance falls back to 30; a non-numeric value makes
                // Convert.ToInt32 throw, which is logged, and the rest of this method is skipped.
                VM.Distance = string.IsNullOrEmpty(ProfileService.Instance().ProfileDetails.TravelDistance) ? 30 : Convert.ToInt32(ProfileService.Instance().ProfileDetails.TravelDistance);
                SetRadiusBasedZoomLevel();

                location = new Xamarin.Essentials.Location
                {
                    Latitude = Convert.ToDouble(ProfileService.Instance().GetTempAddressForRegisteration().Latitude, CultureInfo.InvariantCulture),
                    Longitude = Convert.ToDouble(ProfileService.Instance().GetTempAddressForRegisteration().Longitude, CultureInfo.InvariantCulture)
                };
            }
            catch (Exception ex)
            {

                Logger.Log("MapWithRadius", ex, AppLogLevel.Error, ErrorInducedIn.Current);
            }
        }

        void SetGestures()
        {
            try
            {
                cand_profile_pinLocation_backBtn.Clicked += async (object sender, EventArgs e) =>
                {
                    await GoBack();
                };
                can_profile_pinloaction_saveAddressButton.Clicked += async (object sender, EventArgs e) => {
                    // Ignores taps while a save is in progress, so NextTapped cannot run twice at
                    // once.
                    if (!isNavigationHeld)
                    {
                        await NextTapped();
                    }
                    
                };
            }
            catch (Exception ex)
            {

                Logger.Log("MapWithRadius", ex, AppLogLevel.Error, ErrorInducedIn.Current);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Clears the save guard so that when the user comes back to this page, the save button
            // works again.
            isNavigationHeld = false;
        }
        void Handle_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            try
            {
                // The value can change before ShowMap has created the map, for example while the
                // layout is being set up, and SetMapRadius would then dereference null.
                if (map != null)
                {
                    SetMapRadius();
                }
            }
            catch (Exception ex)
            {

                Logger.Log("MapWithRadius", ex, AppLogLevel.Error, ErrorInducedIn.Current);
            }
        }

        void SetMapRadius()
        {
            try
            {
                // Kilometres use 1000 per unit and any other unit is treated as miles at 1609.34,
                // so a distance of 30 gives 30000 or 48280.2.
                if (Constants.UnitOfDistance.Equals("KM", StringComparison.CurrentCultureIgnoreCase))
                {
                    map.Radius = (VM.Distance) * 1000;
                }
                else
                {
                    map.Radius = (VM.Distance) * 1609.34;
                }
            }
            catch (Exception ex)
            {

                Logger.Log("MapWithRadius", ex, AppLogLevel.Error, ErrorInducedIn.Current);
            }
        }

        void SetRadiusBasedZoomLevel()
        {
            try
            {
                if (Constants.UnitOfDistance.Equals("KM", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The helper is given the radius in the same scaled units as the map, the
                    // screen width and the address latitude, and returns the zoom that ShowMap
                    // later applies.
                    mapZoomLevel = global::Core.Common.GetZoomLevelBasedOnMapRadius((VM.Distance) * 1000, App.ScreenWidth, Convert.ToDouble(ProfileService.Instance().GetTempAddressForRegisteration().Latitude, CultureInfo.InvariantCulture));
                }
                else
                {
                    mapZoomLevel = global::Core.Common.GetZoomLevelBasedOnMapRadius((VM.Distance) * 1609.34, App.ScreenWidth, Convert.ToDouble(ProfileService.Instance().GetTempAddressForRegisteration().Latitude, CultureInfo.InvariantCulture));
                }
            }
            catch (Exception ex)
            {

                Logger.Log("MapWithRadius", ex, AppLogLevel.Error, ErrorInducedIn.Current);
            }
        }
        public void ShowMap(double latitude, double longitude, double mapZoomLevel, bool isPinVisible = true, bool requestLocationPermission = true)
        {
           // Loading overlay is requested before building the map and hidden after it, even if
           // building fails, because the catch does not return.
           ShowLoading();
            try
            {
                map = new GoogleMapsControl()
                {
                    Latitude = latitude,
                    Longitude = longitude,
                    IsPinMovable = false,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = mapHeightRequest,
                    WidthRequest = mapWidthRequest,
                    ZoomLevel = mapZoomLevel,
                    EnableRecenterButton = false,
                    RequestLocationAccess = false,
                    IsPinDraggable = false,
                    IsRadiusEnable = true,
                    RadiusFactor = ((Constants.UnitOfDistance.Equals("KM", StringComparison.CurrentCultureIgnoreCase)) ? 1000 : 1609.34)
                };

                // Called only after map is assigned, since it writes map.Radius.
                SetMapRadius();

                // Convert.ToInt32 rounds, so any coordinate within half a degree of zero counts as
                // zero here; the pin is then hidden and the map zoomed fully out.
                if (Convert.ToInt32(latitude) == 0 && Convert.ToInt32(longitude) == 0)
                {
                    map.IsPinVisible = false;
                    map.ZoomLevel = 1;
                    map.EnableRecenterButton = false;
                }
                else
                {
                    map.IsPinVisible = true;
                }

                can_profile_pinlocation_mapGrid.Children.Add(map);
                can_profile_pinlocation_mapGrid.WidthRequest = mapHeightRequest;
                can_profile_pinlocation_mapGrid.HeightRequest = mapHeightRequest;
            }
            catch (Exception e)
            {
                Logger.Log("MapWithRadius", e, AppLogLevel.Error, ErrorInducedIn.Current);
            }

            HideLoading();
        }

        public void ShowLoading()
        {
            // Posted to the main thread so the overlay can be toggled from any thread; it is
            // queued rather than applied at once.
            Device.BeginInvokeOnMainThread(() =>
            {
                freezingGrid.IsVisible = true;
                loading.IsVisible = true;
                loading.IsRunning = true;
                loading.IsEnabled = true;
            });

        }

        public void HideLoading()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                freezingGrid.IsVisible = false;
                loading.IsVisible = false;
                loading.IsRunning = false;
                loading.IsEnabled = false;
            });
        }

        public async Task NextTapped()
        {
            try
            {
                isNavigationHeld = true;
                // The chosen distance is stored on the profile before either flow, so it is kept
                // even if a later step fails.
                ProfileService.Instance().ProfileDetails.TravelDistance = VM.Distance.ToString();
                if (isEditLocationFlow)
                {
                    // An exception here reaches the outer catch, which clears the guard and shows
                    // an error alert.
                    await ProfileService.Instance().UpdateCandidateAddress(ProfileService.Instance().GetTempAddressForRegisteration(), VM.Distance.ToString());
                    try
                    {
                        // After the address update, compliances are refetched and the address
                        // saved locally before returning to the root page; a failure in these
                        // steps is only logged and the guard cleared, with no alert.
                        await DataService.Instance().GetAllCompliances(true);
                        ProfileService.Instance().SaveAddressAndLocation(ProfileService.Instance().GetTempAddressForRegisteration());
                        await Navigation.PopToRootAsync();
                        return;
                    }
                    catch (Exception e)
                    {
                        Logger.Log("MapWithRadius:- NextTapped", e, AppLogLevel.Error);
                        isNavigationHeld = false;
                        return;
                    }
                }
                await VM.TrackUserForegistration();
                LogAnalyticsEvents("distance_to_work", new System.Collections.Generic.Dictionary<string, string> { { "phone_number", ProfileService.Instance().GetPhoneNo() }, { "email_id", ProfileService.Instance().GetEmail() } });
                // PrecreateMasterContract catches its own exceptions, so a failed contract does
                // not stop the navigation below.
                await PrecreateMasterContract();
                // Profiles that already have roles go straight to AddRole; otherwise a previously
                // applied role, when its id is non-zero, is looked up so AddRole opens with that
                // role and its category.
                if (VM.IsRolesAddedToProfile())
                {
                    await NavigateToNextPage(new AddRole(true));
                }
                else if (ProfileService.Instance().AppliedRoleId != 0)
                {
                    var selectedRoleData = await VM.GetSelectedRoleDetails(ProfileService.Instance().AppliedRoleId);
                    await NavigateToNextPage(new AddRole(selectedRoleData.RoleId, selectedRoleData.RoleCategoryId, true));
                }
                else
                {
                    await NavigateToNextPage(new AddRole(true));
                }

            }
            catch (Exception ex)
            {
                // Clearing the guard first lets the user retry after the alert is dismissed.
                isNavigationHeld = false;
                Logger.Log("Ignored Exception", ex, AppLogLevel.Error);
                await HandleExceptionAlert(ex);
            }
        }

        async Task PrecreateMasterContract()
        {
            try
            {
                await ProfileService.Instance().GenerateMasterContract();
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex, AppLogLevel.Error);
                // Only clears the guard; the caller still goes on to navigate.
                isNavigationHeld = false;
            }
        }

        public async Task GoBack()
        {
            try
            {
                // A failure to go back is only logged, leaving the user on this page.
                await NavigateBackToPreviousPage();
            }
            catch (Exception ex)
            {
                Logger.Log("MapWithRadiius", ex, AppLogLevel.Error);
            }
        }
    }
}
