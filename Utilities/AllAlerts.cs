namespace DraveRel.Utilities
{
    /// <summary>
    /// Buttons a popup returns as its result.
    /// </summary>
    public static class AllAlerts
    {
        public enum AlertButtons
        {
            Yes,
            No
        }

        public enum ConfirmationButtons
        {
            Okay,
            Cancel
        }
    }
}
