namespace DraveRel.Utilities
{
    /// <summary>
    /// The static Class LanguageCode, which contains the codes for English, German, French, and Italian.
    /// </summary>
    public static class LanguageCode
    {
        /// <summary>
        /// Determines the provided value for English
        /// </summary>
        public const int ENGLISH = 1;
        /// <summary>
        /// Determines the provided value for German
        /// </summary>
        public const int GERMAN = 2;
        /// <summary>
        /// Determines the provided value for French
        /// </summary>
        public const int FRENCH = 3;
        /// <summary>
        /// Determines the provided value for Italian
        /// </summary>
        public const int ITALIAN = 4;
    }
}
