/*
 * Declares a single push-notification registration call tagged by a source string.
 */
namespace DraveRel
{
    public interface INotificationServiceAgent
    {
        void RegisterForPushNotifications(string source);
    }
}
