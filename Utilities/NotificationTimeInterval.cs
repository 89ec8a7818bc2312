namespace DraveRel.Utilities
{
    /// <summary>
    /// Notification time interval 
    /// </summary>
    public enum NotificationTimeInterval
    {
        /// <summary>
        /// NONE, Value assigned to Time interval None
        /// </summary>
        NONE = 0,

        /// <summary>
        /// EverytimeNotify, Value assigned to Time interval everytime notify
        /// </summary>
        EverytimeNotify = 1,

        /// <summary>
        /// AtIntervals, Value assigned to Time interval at intervals
        /// </summary>
        AtIntervals,

        /// <summary>
        /// OnceADay, Value assigned to Time interval once a day
        /// </summary>
        OnceADay,
    }
}
