namespace DraveRel.Models
{
    /// <summary>
    /// One entry of the holiday calendar.
    /// </summary>
    public class Holidays
    {
    }
}
