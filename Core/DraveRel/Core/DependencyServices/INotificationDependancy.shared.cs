/*
 * Declares notification badge control, with or without an explicit count. It also covers enabling
 * push notifications, checking notification status (on iOS asynchronously, as
 * NotificationStatusType), opening the phone's notification settings, and a rate-app call.
 */
using System.Threading.Tasks;
using DraveRel.Utilities;

namespace DraveRel.Core.DependencyServices
{
    public interface INotificationDependancy
    {
        void ClearNotificationBadge();

        void UpdateNotificationBadgeCount(int count);

        void EnablePushNotifications(string source);

        void UpdateNotificationBadgeCount();

        bool CheckNotificationStatusInDevice();
        Task<NotificationStatusType> CheckNotificationStatusIniOS();
        void OpenNotificationSettingsInPhone();

        bool RateApp();
    }
}
