/*
 * Response describing scheduling availability: typed holidays with a date and start and end times,
 * weekend holidays as integers, a working-hours window, filled slots and an interview interval.
 * Working hours are TimeSpan values while holidays and slots use DateTimeOffset, so a date and
 * offset must be supplied to compare them.
 */
using Core.Base;
using System;
using System.Collections.Generic;

namespace DraveRel.ServiceModels
{
    public class HolidayResponse : BaseResponse
    {
        public List<HolidaysFormat> holidays { get; set; }
        public Int32[] weekendHolidays { get; set; }
        public WorkingHoursFormat workingHours { get; set; }
        public List<DateTimeOffset> fullFilledSlots { get; set; }
        public int interviewInterval { get; set; }
    }

    public class HolidaysFormat
    {
        public HolidayType holidayType { get; set; }
        public DateTimeOffset date { get; set; }
        public DateTimeOffset startTime { get; set; }
        public DateTimeOffset endTime { get; set; }
        public string description { get; set; }
    }

    public class WorkingHoursFormat
    {
        public TimeSpan fromTime { get; set; }
        public TimeSpan toTime { get; set; }
    }
}
