namespace DraveRel.Utilities
{
    /// <summary>
    /// NotSelected is 0, so an unset field defaults to not selected.
    /// </summary>
    public enum RoleSelectionStatus
    {
        /// <summary>
        /// Role selection status not selected
        /// </summary>
        NotSelected = 0,

        /// <summary>
        /// Role selection status selected
        /// </summary>
        Selected = 1
    }
}
