using System;
using System.Threading.Tasks;
using DraveRel.Models;
using Microsoft.AppCenter.Analytics;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.Services
{
    /// <summary>
    /// Wraps Xamarin.Essentials geolocation and the permission prompts, counting system prompts in
    /// SecureStorage so later requests can send the user to settings.
    /// </summary>
    public class LocationService : Interfaces.ILocationService
    {
        private const string CurrentTimesRequestedLocationPermissionsKey = "TimesRequestedLocationPermissions";

        public LocationService()
        {
        }

        /// <summary>
        /// A new instance on every read, so callers cannot change a shared value.
        /// </summary>
        public static Location AustinTxLocation
        {
            get { return new Location(30.2672, -97.7431); }
        }

        private static LocationService _locationService;

        /// <summary>
        /// Lazy singleton with no locking; two threads racing here can each build an instance,
        /// which does no harm since the class holds no instance state.
        /// </summary>
        public static LocationService Instance()
        {
            if (_locationService == null)
            {
                _locationService = new LocationService();
            }

            return _locationService;
        }

        /// <summary>
        /// Get the user's current location, requesting location permissions if necessary.
        /// </summary>
        public async Task<Location> GetLocationAsync(GeolocationAccuracy accuracy = GeolocationAccuracy.High)
        {
            var locationPermissionStatus = await GetCurrentLocationPermissionsAsync(requestPermissions: true);
            // Only Denied throws; Unknown or Restricted still go on to ask the device, which may
            // then fail.
            if (locationPermissionStatus == PermissionStatus.Denied)
            {
                throw new LocationPermissionsDeniedException();
            }

            // Each try waits up to 5 seconds, so two failed tries take about 10 seconds before the
            // final exception.
            var request = new GeolocationRequest(accuracy, TimeSpan.FromSeconds(5));
            const int maxTries = 2;
            for (var i = 0; i < maxTries; i++)
            {
                Location location;
                try
                {
                    location = await Geolocation.GetLocationAsync(request);
                }
                catch (FeatureNotEnabledException)
                {
                    //This should not happen on Android, but on iOS device this will happen
                    //when Location Services are turned off in the device settings.
                    throw;
                }
                catch (Exception e)
                {
                    //Sometimes we get unspecified error, mostly during debugging.                    
                    Analytics.TrackEvent("Geolocation failure: " + e.Message);
                    throw;
                }

                // Treats a null fix or a 0 latitude or longitude as no fix and tries again; a real
                // point on the equator or prime meridian is rejected too.
                if (location != null && Math.Abs(location.Latitude) != 0 && Math.Abs(location.Longitude) != 0)
                {
                    return location;
                }
            }

            // Reached only when every try gave no usable fix; thrown exceptions from the device
            // leave the loop earlier.
            throw new Exception($"Failed to obtain valid location after {maxTries} attempts");
        }

        /// <summary>
        /// Returns the last known location of the device.  Does not try to get new location.  If location permissions
        /// are not granted, will return null.
        /// </summary>
        public async Task<Location> GetLastKnownLocationAsync()
        {
            // Passes requestPermissions false, so this never prompts the user.
            var locationPermissionStatus = await GetCurrentLocationPermissionsAsync();
            if (locationPermissionStatus != PermissionStatus.Granted)
            {
                return null;
            }

            Location location = null;
            // Runs on the main thread; the await waits for the async lambda to finish, so location
            // is set before it is returned.
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                location = await Geolocation.GetLastKnownLocationAsync();
            });

            return location;
        }

        public double MilesBetweenLocations(Location location1, Location location2)
        {
            if (location1 == null || location2 == null)
            {
                // Thrown by hand so a missing location fails with a clear message instead of
                // inside CalculateDistance.
                throw new NullReferenceException("One or more of the locations is null");
            }

            return Location.CalculateDistance(location1, location2, DistanceUnits.Miles);
        }

        public double KilometersBetweenLocations(Location location1, Location location2)
        {
            if (location1 == null || location2 == null)
            {
                throw new NullReferenceException("One or more of the locations is null");
            }

            return Location.CalculateDistance(location1, location2, DistanceUnits.Kilometers);
        }

        /// <summary>
        /// Gets the current set of location permissions.  If no previous requests have been made and requestPermissions is true, 
        /// this method will request permissions from the user. If the previous request was denied, this will return PermissionsStatus.Denied.
        /// </summary>
        /// <param name="requestPermissions">For Android calls, the first call will only return the previous set of permissions.
        /// For any subsequent call, the user will be prompted for permissions.  For iOS calls, the first (and only) call will prompt for location permissions</param>
        public async Task<PermissionStatus> GetCurrentLocationPermissionsAsync(bool requestPermissions = false)
        {
            //Get permissions and determine if we should request device settings 
            var whenInUsePermissionStatus = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

            //If permissions are already granted, return that
            if (whenInUsePermissionStatus == PermissionStatus.Granted)
            {
                return whenInUsePermissionStatus;
            }

            //Get the number of times this permissions has been requested
            var timesRequested = await GetTimesLocationPermissionRequestedAsync();

            //The behavior of permissions requests on Android is different than on iOS.  On iOS, everytime the user invokes
            //this method, a prompt will be asked for permissions (if previous request was denied).  On Android, permissions
            //can only be requested after the first time the user has denied permissions.

            //Change permissions status on Android in some cases only
            if (Device.RuntimePlatform == Device.Android)
            {
                // On Android, before any prompt has been counted the status is reported as
                // Unknown, so a first Denied does not stop the request below.
                whenInUsePermissionStatus = GetAndroidLocationPermissions(whenInUsePermissionStatus, timesRequested);
            }
            
            if (requestPermissions == false || whenInUsePermissionStatus == PermissionStatus.Granted)
            {
                return whenInUsePermissionStatus;
            }

            // Reached only with requestPermissions true and no grant, after any Android
            // adjustment.
            return await RequestLocationPermissions(timesRequested, whenInUsePermissionStatus);
        }

        private static async Task<PermissionStatus> RequestLocationPermissions(int timesRequested, PermissionStatus whenInUsePermissionStatus)
        {
            //Android gets two requests, iOS only gets one.  After the cap is hit, permissions
            //can only be asked for in device settings.
            var maxTimesForSystemRequest = Device.RuntimePlatform == Device.Android ? 2 : 1;
            // Once the cap is reached the system dialog is not shown again; the user is only
            // offered the settings screen, and the count is not increased.
            if (timesRequested >= maxTimesForSystemRequest)
            {
                await Device.InvokeOnMainThreadAsync(async () =>
                {
                    var shouldOpenSettings = await Application.Current.MainPage.DisplayAlert("Location permissions", "Evvatra needs your location to ensure you are on-site. In order to avoid pay issues, please allow location access in your device settings", "Open Settings", "Cancel");
                    if (shouldOpenSettings)
                    {
                        AppInfo.ShowSettingsUI();
                    }
                });
                return whenInUsePermissionStatus;
            }
            
            // Explains why location is needed before the system prompt, so the user sees the
            // reason first.
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                await Application.Current.MainPage.DisplayAlert("Location permissions", "Evvatra needs your location to ensure you are on-site. In order to avoid pay issues, please allow location access while using the app", "Ok");
            });

            await Device.InvokeOnMainThreadAsync(async () =>
            {
                try
                {
                    whenInUsePermissionStatus = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
                }
                catch (Exception e)
                {
                    // A failed request is shown to the user and the earlier status is returned.
                    await Application.Current.MainPage.DisplayAlert("", e.Message, "Ok");
                }
            });

            // Counted even when the request threw, so a failing prompt still moves toward the
            // settings path.
            timesRequested++;

            await SecureStorage.SetAsync(CurrentTimesRequestedLocationPermissionsKey, timesRequested.ToString());

            return whenInUsePermissionStatus;
        }

        private static PermissionStatus GetAndroidLocationPermissions(PermissionStatus rawPermissions, int timesRequested)
        {
            // timesRequested 0 gives Unknown; 1 or more keeps the real status.
            return timesRequested == 0 ? PermissionStatus.Unknown : rawPermissions;
        }

        private static async Task<int> GetTimesLocationPermissionRequestedAsync()
        {
            var timesRequestedString =
                await SecureStorage.GetAsync(CurrentTimesRequestedLocationPermissionsKey);
            // A missing or non-numeric stored value counts as zero requests.
            if (!string.IsNullOrWhiteSpace(timesRequestedString)
                && int.TryParse(timesRequestedString, out var timesRequested))
            {
                return timesRequested;
            }

            return 0;
        }
    }
}
