namespace DraveRel.Utilities
{
    public enum TimesheetGeostampPhaseEnum
    {
        /// <summary>
        /// Zero is Unknown, so an unset phase never reads as check-in.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// On check-in survey
        /// </summary>
        CheckIn,
        /// <summary>
        /// On check-out survey
        /// </summary>
        CheckOut,
        CHECKIN = CheckIn,
        CHECKOUT = CheckOut
    }
}
