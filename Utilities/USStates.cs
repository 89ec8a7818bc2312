/*
 * Holds US state codes, with California as its two-letter postal abbreviation.
 */
namespace DraveRel.Utilities
{
    public static class USStates
    {
        public const string California = "CA";
    }
}
