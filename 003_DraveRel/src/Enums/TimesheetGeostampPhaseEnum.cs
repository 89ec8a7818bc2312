namespace DraveRel
{
    /// <summary>
    /// Whether a geostamp survey answers the clock-in or the clock-out; the two spellings are the
    /// shift controller's and the job tracker's names for the same phase.
    /// </summary>
    public enum TimesheetGeostampPhaseEnum
    {
        CheckIn,
        CheckOut,
        CHECKIN = CheckIn,
        CHECKOUT = CheckOut
    }
}
