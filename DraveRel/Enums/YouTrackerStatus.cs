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
        InProgress,
        Provisional,
        NotComplete,
        Complete,
        Past,
        // The tracker steps' spellings (TimeSheetService) of the states the shift overview reads:
        // the step to act on now (the job tracker's Active), a step not open yet, a step done.
        Pending = Enabled,
        Active = Enabled,
        NotEnabled = Disabled,
        Completed = Complete
    }
}
