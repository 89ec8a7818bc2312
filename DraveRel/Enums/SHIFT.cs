namespace DraveRel
{
    /// <summary>
    /// The shifts a candidate can be available for on a day; the number is the id stored in the
    /// day's shift list of the availability.
    /// </summary>
    public enum SHIFT
    {
        Morning = 1,
        Afternoon = 2,
        Evening = 3,
        NightShift = 4
    }
}
