namespace DraveRel.Utilities
{
    /// <summary>  
    /// Notification Type
    /// </summary>
    public enum NotificationType
    {
        /// <summary>
        /// JOB_OFFER,For candidate offered notification
        /// </summary>
        JOB_OFFER = 1,

        /// <summary>
        /// HIRED, For client rejected/accepted notification
        /// </summary>
        HIRED
    }
}
