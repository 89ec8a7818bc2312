using System;

namespace DraveRel.Models
{
    /// <summary>
    /// One entry of the holiday calendar.
    /// </summary>
    public class Holidays
    {
        public HolidayType holidayType { get; set; }

        public DateTime date { get; set; }
    }
}
