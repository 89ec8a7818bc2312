/*
 * Declares culture lookup, country code and preferred-language queries, and locale setters with
 * optional language arguments.
 */
using System.Globalization;


namespace DraveRel
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo(string language = "");
        void SetLocale();
        string GetCountryCode();
        string GetDevicePreferdLanguagePrefix();
        void SetLocaleValue(string language = "");
    }
}
