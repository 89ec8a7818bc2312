/*
 * Holds a user's first and last name, a confirmed date, a device id and an ipAddress, all as plain
 * strings.
 */
namespace DraveRel.Models
{
    public class UserAttributes
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string confirmedDate { get; set; }
        public string deviceId { get; set; }
        public string ipAddress { get; set; }
    }
}
