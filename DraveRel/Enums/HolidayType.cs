namespace DraveRel
{
    /// <summary>
    /// Kind of holiday in the holiday calendar.
    /// </summary>
    public enum HolidayType
    {
        Public
    }
}
