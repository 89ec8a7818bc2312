/*
 * Builds two notification endpoints from Api.NotificationDomainUrl; both stay null until SetDomain
 * runs after that URL is set.
 */
namespace DraveRel.Core
{
    public class Notification
    {
       
      

        public static string Register; 

        public static string ChatNotification; 
        private static string servername = Api.NotificationDomainUrl;

        public static void SetDomain()
        {
            servername = Api.NotificationDomainUrl;
            Register = servername + "Notification/NotificationDeviceRegistration";
            ChatNotification = servername + "Notification/ChatNotificationEvent";

        }


    }
}
