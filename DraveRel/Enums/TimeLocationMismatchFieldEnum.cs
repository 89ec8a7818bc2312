/*
 * Names the clock-in fields as 1 to 3 and the clock-out fields as 4 to 7. A parallel set of Check
 * names aliases them one for one.
 */
namespace DraveRel.Enums
{
    public enum TimeLocationMismatchFieldEnum
    {
        /// <summary>
        /// Unknown is zero; members are split into clock-in and clock-out groups.
        /// </summary>
        Unknown,
        ClockInTimeMismatchReason,
        ClockInOnSiteManager,
        ClockInLocationMismatchReason,
        ClockOutTimeMismatchReason,
        ClockOutOnSiteManager,
        /// <summary>
        /// HoursWorked exists only on the clock-out side, which is why that group has four members.
        /// </summary>
        ClockOutHoursWorked,
        ClockOutLocationMismatchReason,
        /// <summary>
        /// Each Check name equals its Clock counterpart; for example, CheckOutHoursWorked is 6, the
        /// same as ClockOutHoursWorked.
        /// </summary>
        CheckInTimeMismatchReason = ClockInTimeMismatchReason,
        CheckInOnsiteManager = ClockInOnSiteManager,
        CheckInLocationMismatchReason = ClockInLocationMismatchReason,
        CheckOutTimeMismatchReason = ClockOutTimeMismatchReason,
        CheckOutOnsiteManager = ClockOutOnSiteManager,
        CheckOutHoursWorked = ClockOutHoursWorked,
        CheckOutLocationMismatchReason = ClockOutLocationMismatchReason
    }
}
