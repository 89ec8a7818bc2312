/*
 * Ways to bypass a break, where None is zero and the default.
 */
namespace DraveRel.Enums
{
    public enum AvailableBreakBypassOption
    {
        None,
        Skip,
        Waive
    }
}
