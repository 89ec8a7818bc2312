/*
 * Plain data holder for one shift on a given date, with start and end times, break length and paid
 * flag, planning flags and availability.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Core;

namespace Core.SharedModel
{
    public class ExpandedShiftModel
    {
        public DateTime Date { get; set; }
        public DateTime FromTime { get; set; }
        public DateTime ToTime { get; set; }
        public TimeSpan BreakDuration { get; set; }
        public bool IsBreakPaid { get; set; }
        public int ShiftId { get; set; }
        public bool IsStartPlanned { get; set; }
        public bool IsEndPlanned { get; set; }
        public bool AvailableStatus { get; set; }
    }
}
