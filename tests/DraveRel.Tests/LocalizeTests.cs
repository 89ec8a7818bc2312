using System.Globalization;
using DraveRel.Platform;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    // Localize looks a key up in the selected country's strings, then in that country's English,
    // then in the US English table; only the US table ships with the app.
    public class LocalizeTests
    {
        sealed class EnglishDevice : ILocalize
        {
            public CultureInfo GetCurrentCultureInfo(string language = "") => new CultureInfo(string.IsNullOrEmpty(language) ? "en-US" : language);
            public void SetLocale() { }
            public string GetCountryCode() => "US";
            public string GetDevicePreferdLanguagePrefix() => "en";
            public void SetLocaleValue(string language = "") { }
        }

        static LocalizeTests()
        {
            UiPlatform.Init();
            DependencyService.Register<ILocalize, EnglishDevice>();
        }

        [Fact]
        public void CountryWithoutItsOwnStringsFallsBackToUsEnglish()
        {
            Assert.Equal("Welcome", Localize.GetString("res_can_profile_welcomescreen_title", null, "DE"));
            Assert.Equal("Friday", Localize.GetString("res_cli_profile_availability_friday", null, "US"));
            Assert.Equal("", Localize.GetString("no_such_key", null, "DE"));
        }
    }
}
