namespace DraveRel
{
    /// <summary>
    /// The platform calendar control's setting for the leave plan: lets the calendar show the
    /// days before today.
    /// </summary>
    public interface ICalendar
    {
        void AddDatesInPast();
    }
}
