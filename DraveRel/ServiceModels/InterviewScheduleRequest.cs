/*
 * Sends one scheduled date as a DateTimeOffset, so the offset is carried along with the time.
 */
using System;

namespace DraveRel.ServiceModels
{
    public class InterviewScheduleRequest
    {
        public DateTimeOffset scheduledDate { get; set; }
    }
}
