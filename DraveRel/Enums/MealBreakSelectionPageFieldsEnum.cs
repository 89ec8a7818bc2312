/*
 * Meal-break selection page fields, the same set as the clock-in page.
 */
namespace DraveRel.Enums
{
    public enum MealBreakSelectionPageFieldsEnum
    {
        Unknown,
        Date,
        Time,
        SelectionConfirmation
    }
}
