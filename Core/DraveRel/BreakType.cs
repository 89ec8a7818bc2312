namespace DraveRel
{
    /// <summary>
    /// Category of a shift break as the assignment service sends it. Meal is another spelling of
    /// MealBreak: meal breaks are saved as MealBreak and later picked out as Meal.
    /// </summary>
    public enum BreakType
    {
        None = 0,
        MealBreak = 1,
        Meal = MealBreak,
        RestBreak = 2,
        Auto = 3,
        NonCaBreak = 4
    }
}
