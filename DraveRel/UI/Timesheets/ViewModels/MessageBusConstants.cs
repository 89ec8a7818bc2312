namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// MessagingCenter messages of the job tracker.
    /// </summary>
    public static class MessageBusConstants
    {
        public const string InvalidBreaktimeNotification = "InvalidBreaktimeNotification";
    }
}
