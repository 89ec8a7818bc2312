/*
 * Plain data holder for one break, pairing planned and actual check-in and check-out times with a
 * BreakType and an Editable flag.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Core;
using DraveRel;

namespace Core.SharedModel
{
    public class BreakModel
    {
        public BreakType Type { get; set; }
        public DateTimeOffset PlannedBreakCheckInTime { get; set; }
        public DateTimeOffset PlannedBreakCheckOutTime { get; set; }
        public DateTimeOffset ActualBreakCheckInTime { get; set; }
        public DateTimeOffset ActualBreakCheckOutTime { get; set; }
        public bool Editable { get; set; }
    }
}
