/*
 * Plain data holder for a shift with offset-aware times, an integer break duration, paid and
 * overnight flags, and per-break details.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Core;

namespace Core.SharedModel
{
    public class GroupedShiftModel
    {
        public DateTimeOffset FromTime { get; set; }
        public DateTimeOffset ToTime { get; set; }
        public int BreakDuration { get; set; }
        public bool BreakPaid { get; set; }
        public bool IsOvernightShift { get; set; }
        public int ShiftId { get; set; }
        public List<BreakModel> BreakDetails { get; set; }
    }
}
