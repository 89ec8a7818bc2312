namespace DraveRel.Utilities
{
    /// <summary>
    /// Support status
    /// </summary>
    public enum SupportStatus
    {
        /// <summary>
        /// No
        /// </summary>
        No = 0,

        /// <summary>
        /// Yes
        /// </summary>
        Yes = 1
    }
}
