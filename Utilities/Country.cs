/*
 * Maps five countries to their two-letter ISO 3166-1 codes; for example, UnitedKingdom is GB.
 */
namespace DraveRel.Utilities
{
    public static class Country
    {
        public const string Switzerland = "CH";
        public const string UnitedKingdom = "GB";
        public const string USA = "US";
        public const string Germany = "DE";
        public const string France = "FR";
    }
}
