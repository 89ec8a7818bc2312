/*
 * Gives three distinct values, 0, 1 and 2, and every later name is an alias for one of them.
 */
namespace DraveRel.Enums
{
    public enum LocationMismatchReasonEnum
    {
        /// <summary>
        /// Unknown is the default value.
        /// </summary>
        Unknown,
        DeniedPermissions,
        LocationMismatch,
        /// <summary>
        /// The names from here through PermissionDenied equal 1, and OffSite through
        /// NotWithinMaxDistance equal 2, so parsing any of them yields that number.
        /// </summary>
        GeoLocationDisabled = DeniedPermissions,
        Permission = DeniedPermissions,
        UnableToGetLocationPermissions = DeniedPermissions,
        DeniedLocationPermissions = DeniedPermissions,
        PermissionDenied = DeniedPermissions,
        OffSite = LocationMismatch,
        Availability = LocationMismatch,
        UnableToGetLocation = LocationMismatch,
        NotWithinMaxDistance = LocationMismatch
    }
}
