using System;
using System.IO;
using Core.Helpers;
using DraveRel.Utilities;
using Xunit;

namespace DraveRel.Tests
{
    // Settings keeps string values on the device (a missing key reads ""), Configuration keeps
    // them for the process (a missing key reads "", a second update overwrites, Clear drops all).
    public class SettingsTests
    {
        static SettingsTests()
        {
            Environment.SetEnvironmentVariable("DRAVEREL_HOME", Path.Combine(Path.GetTempPath(), "DraveRel.Tests." + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void SettingsKeepValuesAndDefaultToEmpty()
        {
            Assert.Equal(string.Empty, Settings.getSettings("selectedCountryCode"));

            Settings.applySettings("selectedCountryCode", "US");
            Settings.GeneralSettings = "general";

            Assert.Equal("US", Settings.getSettings("selectedCountryCode"));
            Assert.Equal("general", Settings.GeneralSettings);
        }

        [Fact]
        public void ConfigurationKeepsOverwritesAndClears()
        {
            Assert.Equal("", Configuration.GetConfigValue("languageCode"));

            Configuration.UpdateConfigValue("languageCode", "en");
            Configuration.UpdateConfigValue("languageCode", "de");
            Assert.Equal("de", Configuration.GetConfigValue("languageCode"));

            Configuration.ClearConfigurationValue();
            Assert.Equal("", Configuration.GetConfigValue("languageCode"));
        }
    }
}
