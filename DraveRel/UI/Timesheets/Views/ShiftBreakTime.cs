/*
 * Holds one shift break as a start and end time pair.
 */
using System;

namespace DraveRel.UI.Timesheets.Views
{
    public class ShiftBreakTime
    {
        public DateTime BreakStart { get; set; }
        public DateTime BreakEnd { get; set; }
        public ShiftBreakTime() { }
    }
}
