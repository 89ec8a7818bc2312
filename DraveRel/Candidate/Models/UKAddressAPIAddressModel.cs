/*
 * Holds a latitude and longitude pair and a list of UKAddress entries. Each entry has four address
 * lines, locality, town or city, county and description.
 */
using System.Collections.Generic;

namespace DraveRel.Candidate.Models
{
    public class UKAddressAPIAddressModel
    {
        /// <summary>
        /// The empty constructor leaves addresses null until it is assigned.
        /// </summary>
        public UKAddressAPIAddressModel()
        {
        }

        public double latitude { get; set; }
        public double longitude { get; set; }

        public List<UKAddress> addresses { get; set; }
    }

    public class UKAddress
    {
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string Line3 { get; set; }
        public string Line4 { get; set; }
        public string Locality { get; set; }

        public string TownCity { get; set; }
        public string County { get; set; }

        public string Description { get; set; }
    }
}
