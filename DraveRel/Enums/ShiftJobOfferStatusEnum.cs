namespace DraveRel
{
    /// <summary>
    /// The RSVP answer sent as a shift confirmation's status; 1 is the confirmation the dashboard
    /// and job tracker also send.
    /// </summary>
    public enum ShiftJobOfferStatusEnum
    {
        CONFIRMED = 1,
        REJECTED = 2
    }
}
