/*
 * Security question choices for I9, with Unknown at zero.
 */
namespace DraveRel.Enums
{
    public enum I9SecurityQuestionEnum
    {
        Unknown,
        MothersName,
        FathersName,
        CityBorn,
        BDayOfSon,
        BDayOfDaughter
    }
}
