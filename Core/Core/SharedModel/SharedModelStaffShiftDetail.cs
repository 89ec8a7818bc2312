/*
 * Groups one date's ShiftModelForBO entries with that date's availability flag.
 */
using System;
using System.Collections.Generic;

namespace Core.SharedModel
{
    public class SharedModelStaffShiftDetail
    {
        public DateTime Date { get; set; }
        public bool AvailableStatus { get; set; }
        public List<ShiftModelForBO> Shifts { get; set; }
    }
}
