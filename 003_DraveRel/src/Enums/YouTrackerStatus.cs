namespace DraveRel
{
    /// <summary>
    /// State of a step in the job tracker.
    /// </summary>
    public enum YouTrackerStatus
    {
        NotApplicable,
        NotEnabled,
        Enabled,
        Disabled,
        Locked,
        Upcoming,
        Available,
        Active,
        Pending,
        InProgress,
        Provisional,
        NotComplete,
        Complete,
        Completed,
        Past
    }
}
