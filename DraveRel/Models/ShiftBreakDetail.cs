/*
 * Holds the planned and actual times of one shift break, with its category, payment type, status
 * and editability. Clone copies every property into a new instance, so a copy can be edited while
 * the original stays as it was.
 */
using DraveRel.Helpers;
using System;

namespace DraveRel.Models
{
    /// <summary>
    /// Stores break details with flag indicating whether the break can be edited
    /// </summary>
    public class ShiftBreakDetail : ICloneable<ShiftBreakDetail>
    {

        public int BreakId { get; set; }


        public BreakType BreakCategory { get; set; }

        public DateTime PlannedBreakEndTime { get; set; }

        public DateTime PlannedBreakStartTime { get; set; }

        public DateTime ActualBreakEndTime { get; set; }

        public DateTime ActualBreakStartTime { get; set; }

        /// <summary>
        /// Stored on its own; nothing here derives it from the actual start and end times.
        /// </summary>
        public int ActualBreakDuration { get; set; }

        public bool Editable { get; set; }

        public BreakPaymentType BreakPaymentType { get; set; }

        public BreakStatus BreakStatus { get; set; }

        /// <summary>
        /// Any property added to the class must also be copied here, or the clone silently gets
        /// that property's default value.
        /// </summary>
        public ShiftBreakDetail Clone()
        {
            return new ShiftBreakDetail()
            {
                BreakId = this.BreakId,
                BreakCategory = this.BreakCategory,
                PlannedBreakStartTime = this.PlannedBreakStartTime,
                PlannedBreakEndTime = this.PlannedBreakEndTime,
                ActualBreakStartTime = this.ActualBreakStartTime,
                ActualBreakEndTime = this.ActualBreakEndTime,
                ActualBreakDuration = this.ActualBreakDuration,
                Editable = this.Editable,
                BreakPaymentType = this.BreakPaymentType,
                BreakStatus = this.BreakStatus
            };
        }
    }
}
