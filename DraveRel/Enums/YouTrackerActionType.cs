namespace DraveRel
{
    /// <summary>
    /// Action of a step in the job tracker.
    /// </summary>
    public enum YouTrackerActionType
    {
        RSVP,
        CheckIn,
        Break,
        BreakInfo,
        DefaultBreak,
        MealBreak,
        Meal_Break,
        RestBreak,
        RestBreakPlanned,
        PaidBreak,
        UnpaidBreak,
        CheckOut,
        Checkout,
        GetPaid,
        // The tracker's confirm step (TimeSheetService) is the RSVP tile of the shift overview.
        Rsvp = RSVP,
        Confirm = RSVP
    }
}
