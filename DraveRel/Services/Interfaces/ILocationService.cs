/*
 * Fetches the current location at a chosen accuracy, High by default, or the last known one. It
 * gives distances in miles or kilometres and reads location permission, with an opt-in flag to
 * request it.
 */
using System. Threading. Tasks;

using Xamarin.Essentials;

namespace DraveRel.Services.Interfaces
{
    public interface ILocationService
    {
       Task<Location> GetLocationAsync(GeolocationAccuracy accuracy = GeolocationAccuracy.High);

        Task<Location> GetLastKnownLocationAsync();

        double MilesBetweenLocations(Location location1, Location location2);

        double KilometersBetweenLocations(Location location1, Location location2);

        Task<PermissionStatus> GetCurrentLocationPermissionsAsync(bool requestPermissions = false);
    }
}
