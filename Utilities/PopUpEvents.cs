namespace DraveRel.Utilities
{
    /// <summary>
    /// Pop up events.
    /// </summary>
    public enum PopUpEvents
    {
        /// <summary>
        /// Confirm event
        /// </summary>
        Confirm = 0,

        /// <summary>
        /// Cancel event
        /// </summary>
        Cancel,
        ShiftCancel
    }
}
