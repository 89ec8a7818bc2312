/*
 * Bundles a list of shift details with a minimum and a maximum shift date.
 */
using System;
using System.Collections.Generic;

namespace DraveRel.Models
{
    public class MyShiftModel
    {
        public List<MyShiftDetails> ShiftDetails { get; set; }
        public DateTime ShiftMinDate { get; set; }
        public DateTime ShiftMaxDate { get; set; }
    }
}
