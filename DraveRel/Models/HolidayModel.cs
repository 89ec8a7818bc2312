/*
 * Bundles scheduling limits: a list of holidays, weekend days as integers, daily working hours,
 * slot times that are already filled, and an interview interval.
 */
using System;
using System.Collections.Generic;

namespace DraveRel.Models
{
    public class HolidayModel
    {
        public List<Holidays> holidays { get; set; }

        public int[] weekendHolidays { get; set; }

        public WorkingHours workingHours { get; set; }

        public List<DateTime> FullFilledSlots { get; set; }

        public int InterviewInterval { get; set; }
    }

    public class WorkingHours
    {
        public TimeSpan fromTime { get; set; }

        public TimeSpan toTime { get; set; }

        /// <summary>
        /// Stored on its own; nothing here keeps it equal to toTime minus fromTime.
        /// </summary>
        public TimeSpan totalWorkingHours { get; set; }
    }
}
