using DraveRel.Models;

namespace DraveRel.Candidate.ServiceModels
{
    /// <summary>
    /// Plain coordinate pair with lowercase lat and lng names, kept apart from the DraveRel.Models
    /// location used by the service.
    /// </summary>
    public class Location
    {

        public double lat { get; set; }
        public double lng { get; set; }
    }
}
