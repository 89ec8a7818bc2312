/*
 * Sends a candidate's home address as separate parts plus an unformatted form, coordinates and a
 * travel distance; every member, including CandidateId, is a string.
 */
using Core.Base;
using Core.SharedModel;

namespace DraveRel.Candidate.ServiceModels
{
    public class UpdateHomeAddressRequest
    {
        //Address details                
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string County { get; set; }
        public string UnFormattedAddress { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string PostalCode { get; set; }
        public string StateCode { get; set; }
        /// <summary>
        /// TravelDistance is text, so callers must parse it before any numeric use.
        /// </summary>
        public string TravelDistance { get; set; }
        public string CandidateId { get; set; }
    }
}
