/*
 * Pairs a notification type with a time interval.
 */
namespace DraveRel.Candidate.Models
{
    using DraveRel.Utilities;

    public class NotificationAlertSetting
    {
        public NotificationType Type { get; set; }

        public NotificationTimeInterval TimeInterval { get; set; }
    }
}
