/*
 * Groups the shifts on one date. Each shift gives start, end and break length as TimeSpans, a
 * paid-break flag, display text for its length, an id, and a selection flag that starts false.
 */
using System;
using System.Collections.Generic;

namespace DraveRel
{
    public class StaffShiftDetails
    {
        public DateTime Date { get; set; }
        public List<ShiftDetails> Shifts { get; set; }
    }

    public class ShiftDetails
    {
        public TimeSpan FromTime { get; set; }
        public TimeSpan ToTime { get; set; }
        public TimeSpan BreakDuration { get; set; }
        public bool IsBreakPaid { get; set; }
        public string ShiftDurationText { get; set; }
        public bool IsShiftSelected { get; set; } = false;
        public int ShiftId { get; set; }
    }
}
