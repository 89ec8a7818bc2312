namespace DraveRel
{
    /// <summary>The app languages by the ids of DraveRel.Utilities.LanguageCode (UriFactory.languageId).</summary>
    public enum Lang
    {
        english = DraveRel.Utilities.LanguageCode.ENGLISH,
        german = DraveRel.Utilities.LanguageCode.GERMAN,
        french = DraveRel.Utilities.LanguageCode.FRENCH,
        italian = DraveRel.Utilities.LanguageCode.ITALIAN
    }
}
