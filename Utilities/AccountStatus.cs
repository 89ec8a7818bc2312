namespace DraveRel.Utilities
{
    /// <summary>
    /// Account states the profile service sends as text in AccountStatus; compared by name.
    /// </summary>
    public enum AccountStatus
    {
        InActive,
        Disabled,
        Suspended
    }
}
