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
            Assert.Equal(string.Empty, Settings.getSettings("settingsTestKey"));

            Settings.applySettings("settingsTestKey", "US");
            Settings.GeneralSettings = "general";

            Assert.Equal("US", Settings.getSettings("settingsTestKey"));
            Assert.Equal("general", Settings.GeneralSettings);
        }

        [Fact]
        public void ConfigurationKeepsOverwritesAndClears()
        {
            Assert.Equal("", Configuration.GetConfigValue("configurationTestKey"));

            Configuration.UpdateConfigValue("configurationTestKey", "en");
            Configuration.UpdateConfigValue("configurationTestKey", "de");
            Assert.Equal("de", Configuration.GetConfigValue("configurationTestKey"));

            Configuration.ClearConfigurationValue();
            Assert.Equal("", Configuration.GetConfigValue("configurationTestKey"));
        }
    }
}
