namespace DraveRel
{
    /// <summary>
    /// Whether a geostamp survey answers the clock-in or the clock-out; the two spellings are the
    /// shift controller's and the job tracker's names for the same phase. Numbered as the geostamp
    /// itself numbers them (1 check-in, 2 check-out); a break survey sends none (0).
    /// </summary>
    public enum TimesheetGeostampPhaseEnum
    {
        CheckIn = 1,
        CheckOut = 2,
        CHECKIN = CheckIn,
        CHECKOUT = CheckOut
    }
}
