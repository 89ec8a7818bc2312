/*
 * An exception for denied location permissions whose parameterless constructor supplies a fixed
 * message.
 */
using System;

namespace DraveRel.Models
{
    public class LocationPermissionsDeniedException : Exception
    {
        public LocationPermissionsDeniedException() : base("Location permissions have been denied") { }
    }
}
