/*
 * Fields of the meal-break mismatch form, with Unknown at zero.
 */
namespace DraveRel.Enums
{
    public enum MealBreakMismatchFieldEnum
    {
        Unknown,
        MismatchReason,
        OnSiteManager
    }
}
