/*
 * Checks that XMLSettings persists a value where a new instance can read it, and gives the default
 * for a missing key or section. The test deletes the application's folder under ApplicationData at
 * the end.
 */
using System;
using System.IO;
using KeywordAnalyzer;
using Xunit;

namespace Tests
{
    public class XMLSettingsTests
    {
        [Fact]
        public void SavedSettingIsReadByAnotherInstanceAndMissingKeyGivesDefault()
        {
            // A unique name keeps this run apart from stored settings of other runs.
            string app = "KeywordAnalyzerTest-" + Guid.NewGuid().ToString("N");
            // Keys are Base64 text, which is not a valid XML name.
            new XMLSettings(false).SaveSetting(app, "Settings", "k+/9Zw==", "stored");

            // A separate instance reads the value, so it must come from storage, not memory.
            XMLSettings settings = new XMLSettings(false);
            Assert.Equal("stored", settings.GetSetting(app, "Settings", "k+/9Zw==", "default"));
            Assert.Equal("default", settings.GetSetting(app, "Settings", "other", "default"));
            Assert.Equal("default", settings.GetSetting(app, "Other", "k+/9Zw==", "default"));
            // The recursive delete would throw if the folder were absent, so the save must have
            // created it.
            Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), app), true);
        }
    }
}
