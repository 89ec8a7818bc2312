/*
 * Holds a latitude and longitude as doubles and an array of address strings.
 */
namespace DraveRel.ServiceModels
{
    public class UKAddressAPIResponse
    {
        public UKAddressAPIResponse()
        {
        }
        public double latitude { get; set; }
        public double longitude { get; set; }

        public string[] addresses { get; set; }
    }
}
