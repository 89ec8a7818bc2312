// Stands in for Xamarin.Essentials Location, Geolocation and their request/accuracy/unit types.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>Distance units.</summary>
    public enum DistanceUnits { Kilometers, Miles }

    /// <summary>Requested accuracy.</summary>
    public enum GeolocationAccuracy { Default = 0, Lowest = 1, Low = 2, Medium = 3, High = 4, Best = 5 }

    /// <summary>A location fix request.</summary>
    public class GeolocationRequest
    {
        /// <summary>Creates a default request.</summary>
        public GeolocationRequest() { }
        /// <summary>Creates a request with accuracy and timeout.</summary>
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout) { DesiredAccuracy = accuracy; Timeout = timeout; }
        /// <summary>Accuracy wanted.</summary>
        public GeolocationAccuracy DesiredAccuracy { get; set; }
        /// <summary>Time allowed.</summary>
        public TimeSpan Timeout { get; set; }
    }

    /// <summary>A point on earth.</summary>
    public class Location
    {
        /// <summary>Creates an empty location.</summary>
        public Location() { }
        /// <summary>Creates a location from coordinates.</summary>
        public Location(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; Timestamp = DateTimeOffset.UtcNow; }

        /// <summary>Latitude in degrees.</summary>
        public double Latitude { get; set; }
        /// <summary>Longitude in degrees.</summary>
        public double Longitude { get; set; }
        /// <summary>Horizontal accuracy in metres.</summary>
        public double? Accuracy { get; set; }
        /// <summary>When the fix was taken.</summary>
        public DateTimeOffset Timestamp { get; set; }

        /// <summary>Great-circle (haversine) distance between two locations.</summary>
        public static double CalculateDistance(Location locationStart, Location locationEnd, DistanceUnits units)
        {
            const double earthRadiusKm = 6371.0;
            double ToRad(double d) => d * Math.PI / 180.0;
            var dLat = ToRad(locationEnd.Latitude - locationStart.Latitude);
            var dLon = ToRad(locationEnd.Longitude - locationStart.Longitude);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                    Math.Cos(ToRad(locationStart.Latitude)) * Math.Cos(ToRad(locationEnd.Latitude)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            var km = earthRadiusKm * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            return units == DistanceUnits.Miles ? km * 0.621371192 : km;
        }
    }

    /// <summary>The stand-in device's position: a fixed location that the host or a test can set.</summary>
    public static class Geolocation
    {
        /// <summary>Where the device is (null = no fix).</summary>
        public static Location DeviceLocation { get; set; } = new Location(30.2672, -97.7431) { Accuracy = 10 };

        /// <summary>Current position.</summary>
        public static Task<Location> GetLocationAsync(GeolocationRequest request) => Task.FromResult(Copy());

        /// <summary>Last known position.</summary>
        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult(Copy());

        static Location Copy() => DeviceLocation == null ? null
            : new Location(DeviceLocation.Latitude, DeviceLocation.Longitude) { Accuracy = DeviceLocation.Accuracy };
    }
}
