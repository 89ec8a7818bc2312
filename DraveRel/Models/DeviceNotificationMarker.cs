/*
 * Carries a device type code, the current, old and new device tokens, the candidate id, and the
 * device model and OS version strings.
 */
namespace DraveRel.Models
{
    public class DeviceNotificationMarker
    {
        public int DeviceType { get; set; }
        public string DeviceToken { get; set; }
        public string OldToken { get; set; }
        public string CandidateId { get; set; }
        public string NewToken { get; set; }

        public string Model { get; set; }
        public string OSVersion { get; set; }
    }
}
