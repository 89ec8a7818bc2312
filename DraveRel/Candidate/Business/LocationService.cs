/*
 * Tracks the device position and the app's location permission state. One lazily created instance
 * caches a single coordinate object. It is filled first from the platform's last known fix and
 * then from a location event, and each accepted fix is pushed to the profile service in the
 * background before a profile download. The permission methods combine the Xamarin.Essentials
 * when-in-use status, a platform check that location services are on, and the stored settings
 * "isLocationServicesActive" and "StatusFlow" to choose a prompt flow and record the outcome.
 */
using Core;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.DependencyServiceInterfaces;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Utilities;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Location = Xamarin.Essentials.Location;

namespace DraveRel.Candidate.Business
{
    public interface ILocationService
    {
        Location GetLocation();
        void SetDeviceLocation();
        bool IsLocationPermissionGrantedAsync();
        Task<LocationService.LocationServiceFlow> GetLocationStatusAsync();
        LocationService.LocationServiceFlow GetLocationStatus();
        Task<bool> SetLocationServices();
    }

    public class LocationService : ILocationService
    {
        /// <summary>
        /// Set by Instance and shared by every caller, since the constructor is private.
        /// </summary>
        private static ILocationService locationService;
        #region properties
        /// <summary>
        /// Created empty in the constructor and then changed in place, never replaced, so a
        /// reference from GetLocation shows later fixes.
        /// </summary>
        Location location;


        /// <summary>
        /// Assigned by SetDeviceLocation and null until then.
        /// </summary>
        ICalculateDistance calculateDistance;

        #endregion
        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static ILocationService Instance()
        {
            if (locationService == null)
            {
                locationService = new LocationService();
            }
            return locationService;
        }

        private LocationService()
        {
            location = new Location();
        }

        private void Loc_LocationObtained(object sender, ILocationEventArgs e)
        {
            // A fix is accepted only when both coordinates differ from the cached ones by
            // Common.CloseEnough and both are non-zero; cached (10, 20) with event (10, 25) is
            // ignored because the latitude still matches.
            if ((
                !Common.CloseEnough(location.Longitude, e.lng)
                &&
                !Common.CloseEnough(location.Latitude, e.lat)
                )
                && Math.Abs(e.lat) > 0 && Math.Abs(e.lng) > 0
                )
            {
                location.Latitude = e.lat;
                location.Longitude = e.lng;
                // Unsubscribing after the first accepted fix means later events go unhandled until
                // SetDeviceLocation subscribes again.
                calculateDistance.locationObtained -= Loc_LocationObtained;
                GetUserDetailsForCommunityView(location);
            }
        }

        public void GetUserDetailsForCommunityView(Location location)
        {
            // Runs on the thread pool without being awaited, so the caller returns at once and
            // failures are only logged; the location update finishes before the profile download
            // starts.
            Task.Run(async () =>
            {
                try
                {
                    await ProfileService.Instance().UpdateLocDetails(location, EventFlow.Location);
                    await ProfileService.Instance().DownloadUserProfileDetails();
                }
                catch (Exception ex)
                {
                    Logger.Log("Loc_LocationObtained", ex, AppLogLevel.Error, ErrorInducedIn.Profile);
                }
            });
        }
        /// <summary>
        /// set device location
        /// </summary>
        public void SetDeviceLocation()
        {
            try
            {
                calculateDistance = DependencyService.Get<ICalculateDistance>(DependencyFetchTarget.GlobalInstance);

                // The handler is attached before GetDeviceLocation so that a fix raised from
                // within that call still reaches it.
                calculateDistance.locationObtained += Loc_LocationObtained;

                calculateDistance.GetDeviceLocation();

                // Seeds the cached location from the last known fix, skipping null or zero
                // coordinates, so GetLocation has a value before the event arrives and the
                // profile receives it even when the fresh fix matches it.
                ILocationEventArgs loc = calculateDistance.GetLastKnownLocation();
                if (loc != null && Math.Abs(loc.lat) > 0 && Math.Abs(loc.lng) > 0)
                {
                    location.Latitude = loc.lat;
                    location.Longitude = loc.lng;
                    GetUserDetailsForCommunityView(location);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("SetDeviceLocation", ex, AppLogLevel.Error, ErrorInducedIn.Location);
            }
        }

        /// <summary>
        /// Returns the shared object itself, which holds zero coordinates until a fix is stored.
        /// </summary>
        public Location GetLocation()
        {
            return location;
        }

        public bool IsLocationPermissionGrantedAsync()
        {
            // Queries the platform service on each call, whether device location services are on,
            // which is separate from the app's permission status.
            var status = DependencyService.Get<ICalculateDistance>
                         (DependencyFetchTarget.GlobalInstance).CheckLocationServicesEnabled();
            return status;
        }


        /// <summary>
        /// SetLocationServices
        /// </summary>
        public async Task<bool> SetLocationServices()
        {
            #region
            try
            {

                string locationkey = Settings.getSettings("isLocationServicesActive");

                PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

                // With location off for the device, the user is sent to the system location
                // settings and no permission request is made.
                if (status == PermissionStatus.Disabled || (Device.RuntimePlatform == "Android" && !IsLocationPermissionGrantedAsync()))
                {
                    DependencyService.Get<IAppSettingHelper>(DependencyFetchTarget.GlobalInstance).OpenLocationServiceSettings();
                    return false;
                }

                // Off Android, a stored "1" together with Denied means a grant was recorded
                // earlier, so the app settings page is opened rather than requesting again.
                if (Device.RuntimePlatform != "Android" && locationkey == "1" && status == PermissionStatus.Denied)
                {
                    await DependencyService.Get<IAppSettingHelper>(DependencyFetchTarget.GlobalInstance).OpenAppSettings();

                    return false;
                }

                // Outcomes other than Granted or Denied leave the stored flag as it was.
                status = await Permissions.RequestAsync<Permissions.LocationWhenInUse>().ConfigureAwait(true);

                if (status == PermissionStatus.Granted)
                {
                    Settings.applySettings("isLocationServicesActive", "1");
                }
                else if (status == PermissionStatus.Denied)
                {

                    Settings.applySettings("isLocationServicesActive", "0");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("SetLocationServices", ex, AppLogLevel.Error, ErrorInducedIn.Permissions);
            }
            // Reached after any request outcome and after a logged exception, so true only means
            // no settings page was opened.
            return true;
            #endregion
        }

        public LocationServiceFlow GetLocationStatus()
        {
            // Holds a name written by GetLocationStatusAsync; an unknown name makes Enum.Parse
            // throw, uncaught here.
            var stateString = Settings.getSettings("StatusFlow");

            if (string.IsNullOrEmpty(stateString))
            {
                return LocationServiceFlow.None;
            }

            return (LocationServiceFlow)Enum.Parse(typeof(LocationServiceFlow), stateString);
        }

        /// <summary>
        /// GetLocationStatusAsync
        /// </summary>
        /// <returns><see cref="LocationServiceFlow"/></returns>
        public async Task<LocationServiceFlow> GetLocationStatusAsync()
        {
            try
            {
                LocationServiceFlow result = LocationServiceFlow.None;

                PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

                var locationkey = Settings.getSettings("isLocationServicesActive");

                // The grant is stored, but the local locationkey stays "0" for the checks below in
                // this call.
                if (status == PermissionStatus.Granted && locationkey == "0")
                {
                    Settings.applySettings("isLocationServicesActive", "1");
                }

                // On Android, services off with a stored flag other than "0" also takes this
                // branch; a stored "0" skips it.
                if (status == PermissionStatus.Disabled || (Device.RuntimePlatform == "Android"
                                                            && locationkey != "0" && !IsLocationPermissionGrantedAsync()))
                {

                    result = LocationServiceFlow.LocationService;

                    var locationSystemActionDone = Settings.getSettings("LocationSystemIteractions");

                    // Drops to None only when "LocationSystemIteractions" holds false; empty or
                    // true keeps LocationService, and non-boolean text makes Convert.ToBoolean
                    // throw, giving Popup from the catch.
                    if (!((string.IsNullOrEmpty(locationSystemActionDone)) || Convert.ToBoolean(locationSystemActionDone)))
                    {
                        result = LocationServiceFlow.None;
                    }
                }
                else if (status != PermissionStatus.Granted && string.IsNullOrEmpty(locationkey)
                         && status != PermissionStatus.Disabled)
                {
                    // Applies when no flag has been stored yet, for example Denied with an empty
                    // flag.
                    result = LocationServiceFlow.Prime;
                }
                else if (status != PermissionStatus.Granted && locationkey == "1")
                {
                    result = LocationServiceFlow.Popup;
                }
                else
                {
                    result = LocationServiceFlow.None;
                }

                // Stored so GetLocationStatus can return the last decision without checking
                // permissions.
                Settings.applySettings("StatusFlow", result.ToString());

                return result;
            }
            #region Exception
            catch (Exception ex)
            {
                Logger.Log("GetLocation", ex, AppLogLevel.Error, ErrorInducedIn.Location);
                return LocationServiceFlow.Popup;
            }
            #endregion
        }

        /// <summary>
        /// Member names are stored as text under "StatusFlow" and parsed back, so renaming a member
        /// breaks reading values already stored.
        /// </summary>
        public enum LocationServiceFlow
        {
            None,
            Popup,
            Prime,
            LocationService
        }
    }
}
