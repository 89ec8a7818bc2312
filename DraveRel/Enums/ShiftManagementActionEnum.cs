/*
 * Shift actions in order from Rsvp to ClockOut, after Unknown.
 */
namespace DraveRel.Enums
{
    public enum ShiftManagementActionEnum
    {
        Unknown,
        Rsvp,
        ClockIn,
        MealBreakStart,
        MealBreakEnd,
        ClockOut
    }
}
