/*
 * Lists notification permission states; some names are aliases that reuse earlier values.
 */
namespace DraveRel.Utilities
{
    public enum NotificationStatusType
    {
        NotificationStatusAuthorized=1,
        NotificationStatusDenied,
        NotificationStatusUndetermined,
        Enabled = NotificationStatusAuthorized,
        NotDetermined = NotificationStatusUndetermined,
        /// <summary>
        /// Follows the alias NotDetermined at 3, so Default is 4 and ShowDontAllow is 5.
        /// </summary>
        Default,
        ShowDontAllow
    }
}
