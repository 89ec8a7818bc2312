namespace DraveRel
{
    /// <summary>
    /// Names of the saved settings and configuration values that the string lookups read.
    /// </summary>
    public static class ConfigurationConstants
    {
        public const string SelectedCountryCode = "selectedCountryCode";
        public const string LanguageCode = "languageCode";
    }
}
