namespace DraveRel.Utilities
{
    /// <summary>
    /// Literal values used by Core.Common. en/de/fr/it are both the language codes matched by
    /// SetUriFactoryLanguageId and the culture names used for date formatting.
    /// </summary>
    public static class constant
    {
        public const int int0 = 0;
        public const int int00 = 0;
        public const int int1 = 1;
        public const int int3 = 3;
        public const int int4 = 4;
        public const int int5 = 5;
        public const int int7 = 7;
        public const int int9 = 9;
        public const int int11 = 11;
        public const int int99 = 99;
        public const int int120 = 120;
        public const int year1900 = 1900;

        public const string dash = "-";
        public const string space = " ";
        public const string LeftRoundBracket = "(";
        public const string RightRoundBracket = ")";
        public const string RightRoundBracketwithspace = ") ";

        public const string en = "en";
        public const string de = "de";
        public const string fr = "fr";
        public const string it = "it";

        public const string Android = "Android";
        public const string NormalOrder = JobOrderTypes.NormalOrder;

        /// <summary>
        /// Settings keys of the signed-in user's id.
        /// </summary>
        public const string candidateId = "candidateId";
        public const string plannerId = "plannerId";
    }

    /// <summary>
    /// Language ids sent as languageId; they match LanguageCode.
    /// </summary>
    public enum Languages
    {
        en = LanguageCode.ENGLISH,
        de = LanguageCode.GERMAN,
        fr = LanguageCode.FRENCH,
        it = LanguageCode.ITALIAN
    }
}
