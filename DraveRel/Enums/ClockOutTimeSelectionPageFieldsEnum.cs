/*
 * Clock-out page fields, which add CashTips to the date and time fields.
 */
namespace DraveRel.Enums
{
    public enum ClockOutTimeSelectionPageFieldsEnum
    {
        Unknown,
        Date,
        Time,
        CashTips,
        Confirmation
    }
}
