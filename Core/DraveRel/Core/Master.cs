/*
 * Fixed endpoints of a multi-country lookup service, built from a constant base when the type is
 * initialized; unlike the other endpoint classes, they need no SetDomain call and do not depend on
 * Api.
 */
namespace DraveRel.Core
{
    public class Master
    {
        public static string MultiCountry = "https://multicountry.company.example/";

        public static string Domain = MultiCountry + "Domain";


        public static string UserCountry = MultiCountry + "UserCountry";


        public static string CountryNames = MultiCountry + "Countries";

        public static string Masters = MultiCountry + "Masters/";
        public static string AppLogs = Masters + "ClientLogging";

        public static string IsUserRegistered = MultiCountry + "isregistered";

    }

}
