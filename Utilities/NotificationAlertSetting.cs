namespace DraveRel.Utilities
{
    /// <summary>
    /// Notification time interval constants
    /// </summary>
    public static class NotificationAlertSetting
    {
        /// <summary>
        /// NONE, Value assigned to Notification Alert Setting None
        /// </summary>
        public const string NONE = "0";
        /// <summary>
        /// Everytime notify, Value assigned to Notification Alert Setting everytime notify
        /// </summary>
        public const string EverytimeNotify = "1";
        /// <summary>
        /// At intervals, Value assigned to Notification Alert Setting at intervals
        /// </summary>
        public const string AtIntervals = "2";
        /// <summary>
        /// Once a day, Value assigned to Notification Alert Setting once a day
        /// </summary>
        public const string OnceADay = "3";
    }
}
