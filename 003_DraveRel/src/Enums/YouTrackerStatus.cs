namespace DraveRel
{
    /// <summary>
    /// State of a step in the job tracker.
    /// </summary>
    public enum YouTrackerStatus
    {
        NotApplicable,
        Enabled,
        Disabled,
        Locked,
        Upcoming,
        Available,
        Active,
        InProgress,
        Provisional,
        NotComplete,
        Complete,
        Past,
        // The tracker steps' spellings (TimeSheetService) of the states the shift overview reads:
        // the step to act on now, a step not open yet, a step done.
        Pending = Enabled,
        NotEnabled = Disabled,
        Completed = Complete
    }
}
