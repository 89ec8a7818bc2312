/*
 * Currency labels and distance unit labels; USERCURRENCY is a settable static field shared
 * process-wide, unlike the constants.
 */
namespace DraveRel.Utilities
{
    public class Currencies
    {
		public static string USERCURRENCY = "";
		public const string INDIA = "Rupees";
		public const string SWISS_FRANC = "CHF";
		public const string US = "$";
    }

	public class UnitofDistance
	{
		public const string Kilometer = "KM";
		public const string Miles = "mi";
	}
}
