namespace DraveRel
{
    /// <summary>
    /// What a geostamp survey is about; LOCATION and TIME are the shift controller's names for the
    /// job tracker's location and time mismatch.
    /// </summary>
    public enum TimesheetGeostampSurveyTypeEnum
    {
        LocationMismatch,
        TimeMismatch,
        BREAK,
        LOCATION = LocationMismatch,
        TIME = TimeMismatch,
        TimesheetSurveyDocument
    }
}
