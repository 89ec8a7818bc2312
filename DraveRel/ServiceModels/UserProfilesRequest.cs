/*
 * Sends a latitude and a longitude, both as strings.
 */
namespace DraveRel.ServiceModels
{
    public class UserProfilesRequest
    {
        public string latitude { get; set; }
        public string longitude { get; set; }
    }
}
