namespace DraveRel
{
    /// <summary>
    /// Action of a step in the job tracker.
    /// </summary>
    public enum YouTrackerActionType
    {
        RSVP,
        Rsvp,
        Confirm,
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
        GetPaid
    }
}
