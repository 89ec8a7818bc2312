namespace DraveRel
{
    /// <summary>
    /// State of a shift break.
    /// </summary>
    public enum BreakStatus
    {
        Approved,
        Skipped,
        Waived,
        WAIVED
    }
}
