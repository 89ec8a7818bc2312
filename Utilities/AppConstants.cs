namespace DraveRel.Utilities
{
    /// <summary>
    /// Settings keys, message names and the web address the candidate app shares.
    /// </summary>
    public static class AppConstants
    {
        public const string SELECTED_COUNTRY_CODE = "selectedCountryCode";
        public const string CANDIDATE_ID = "candidateId";
        public const string IS_ALREADY_LOGGEDIN = "isAlreadyLoggedIn";
        public const string USER_LANGUAGE_CODE = "userLanguageCode";
        public const string USER_THEATRE_CODE = "usertheatreCode";
        public const string REFRESH_COMPLIANCE_DATA = "RefreshComplianceData";

        /// <summary>
        /// The lead source choice that means no source.
        /// </summary>
        public const string None = "None";

        /// <summary>
        /// The candidate web pages; the help page is the path after it.
        /// </summary>
        public static string REACT_URL = "http://127.0.0.1/";
        public const string CANDIDATE_DRAVEREL_HELP = "help";
    }
}
