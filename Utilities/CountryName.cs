/*
 * Holds English names for the same five countries as Country, listed in a different order and with
 * prefixed constant names.
 */
namespace DraveRel.Utilities
{
    public static class CountryName
    {
        public const string CountryNameSwitzerland = "Switzerland";
        public const string CountryNameGermany = "Germany";
        public const string CountryNameUnitedKingdom = "United Kingdom";
        public const string CountryNameUnitedStates = "United States";
        public const string CountryNameFrance = "France";
    }   
}
