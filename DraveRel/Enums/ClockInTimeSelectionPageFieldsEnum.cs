/*
 * Fields of the clock-in time selection page, with Unknown at zero.
 */
namespace DraveRel.Enums
{
    public enum ClockInTimeSelectionPageFieldsEnum
    {
        Unknown,
        Date,
        Time,
        SelectionConfirmation
    }
}
