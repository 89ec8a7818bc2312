/*
 * Decides whether a venue lies in California by parsing its address text and checking for the
 * state code "CA". Empty or whitespace input, or an address that does not parse, gives false.
 */
using System;
using DraveRel.Candidate.ServiceModels;
using USAddress;

namespace DraveRel.Helpers
{
    public static class VenueHelper
    {
        public static bool IsCaliforniaVenue(VenueAddress venueAddress)
        {
            // A null venueAddress throws here, because locationName is read without a check.
            return IsCaliforniaVenue(venueAddress.locationName);
        }

        public static bool IsCaliforniaVenue(string addressString)
        {
            if (string.IsNullOrWhiteSpace(addressString)) return false;
            const string usPostfix = ", USA";
            // A trailing ", USA" is removed before parsing, since the parser expects only the
            // domestic part of the address.
            if (addressString.EndsWith(usPostfix))
            {
                var indexOfPostfix = addressString.IndexOf(usPostfix, StringComparison.InvariantCultureIgnoreCase);
                addressString = addressString.Substring(0, indexOfPostfix);
            }
            var addressParts = new AddressParser().ParseAddress(addressString);
            // The comparison is exact and case-sensitive, so "ca" or "California" does not count.
            var isCaliforniaVenue = addressParts?.State == "CA";
            return isCaliforniaVenue;
        }
    }
}
