using System;
namespace DraveRel.Utilities
{
    /// <summary>
    /// Timesheet Geostamp Survey Type
    /// </summary>
    public enum TimesheetGeostampSurveyTypeEnum
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Mark mismatch in time details
        /// </summary>
        TimeMismatch,
        /// <summary>
        /// Mark mismatch in geolocation
        /// </summary>
        GeolocationMismatch,
        /// <summary>
        /// Mark mismatch in Meal Break Details
        /// </summary>
        MealBreakMismatch,
        TIME = TimeMismatch,
        LOCATION = GeolocationMismatch,
        LocationMismatch = GeolocationMismatch,
        BREAK = MealBreakMismatch,
        TimesheetSurveyDocument = 4
    }
}
