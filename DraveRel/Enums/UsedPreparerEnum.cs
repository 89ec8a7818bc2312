/*
 * Unknown, Yes or No answer, numbered zero to two.
 */
namespace DraveRel.Enums
{
    public enum UsedPreparerEnum
    {
        Unknown,
        Yes,
        No
    }
}
