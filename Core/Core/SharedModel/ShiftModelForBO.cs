/*
 * Plain data holder for one shift whose start and end are TimeSpans, with its date, break,
 * availability and overnight flags.
 */
using System;

namespace Core.SharedModel
{
    public class ShiftModelForBO
    {
        public DateTime Date { get; set; }
        public TimeSpan FromTime { get; set; }
        public TimeSpan ToTime { get; set; }
        public TimeSpan BreakDuration { get; set; }
        public bool IsBreakPaid { get; set; }
        public bool AvailableStatus { get; set; }
        public bool IsOvernightShift { get; set; }
    }
}
