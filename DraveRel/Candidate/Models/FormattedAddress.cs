namespace DraveRel.Candidate.Models
{
    /// <summary>
    /// A home address split into its parts, as the profile service and the address pages keep it.
    /// Latitude and longitude stay text (null when unknown), as in UpdateHomeAddressRequest.
    /// </summary>
    public class FormattedAddress
    {
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string State { get; set; }
        public string StateCode { get; set; }
        public string PostCode { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string UnFormattedAddress { get; set; }
        public string placeId { get; set; }
        public string status { get; set; }

        /// <summary>
        /// Same address when the written parts match; coordinates and lookup data are not compared.
        /// </summary>
        public bool Equals(FormattedAddress other)
        {
            return other != null && Line1 == other.Line1 && Line2 == other.Line2 && City == other.City
                && County == other.County && State == other.State && StateCode == other.StateCode
                && PostCode == other.PostCode && Country == other.Country && CountryCode == other.CountryCode;
        }
    }
}
