namespace DraveRel.Utilities
{
    /// <summary>
    /// Values are fixed at 1 and 2; zero matches neither status.
    /// </summary>
    public enum RSVPStatus
    {
        /// <summary>
        /// Confirm
        /// </summary>
        Confirm = 1,
        /// <summary>
        /// Cancel
        /// </summary>
        Cancel = 2
    }
}
