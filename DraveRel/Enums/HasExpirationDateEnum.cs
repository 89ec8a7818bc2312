/*
 * Yes or No answer where Yes is zero, so it is the default value.
 */
namespace DraveRel.Enums
{
    public enum HasExpirationDateEnum
    {
        Yes,
        No
    }
}
