using GamingLauncher.Services;
using Xunit;

namespace GamingLauncher.Tests;

public class LocalizerTests
{
    [Fact]
    public void Lookups_fall_back_to_English_then_to_the_key()
    {
        // The localizer is one shared instance, so the finally block puts it back to English for
        // the tests that follow.
        var loc = Localizer.Instance;
        try
        {
            // An unknown language code is expected to fall back to the English text.
            loc.SetLanguage("xx");
            Assert.Equal("Settings", loc["settings"]);

            loc.SetLanguage("de");
            Assert.Equal("Einstellungen", loc["settings"]);
            // The test expects this key to have no German text, so it falls back to English.
            Assert.Equal("Play time", loc["stats_bars"]);
            // A key with no entry anywhere comes back unchanged.
            Assert.Equal("no_such_key", loc["no_such_key"]);
        }
        finally
        {
            loc.SetLanguage("en");
        }
    }

    [Fact]
    public void Only_Persian_and_Arabic_read_right_to_left()
    {
        var loc = Localizer.Instance;
        try
        {
            loc.SetLanguage("fa");
            Assert.True(loc.IsRtl);
            loc.SetLanguage("ar");
            Assert.True(loc.IsRtl);
            loc.SetLanguage("fr");
            Assert.False(loc.IsRtl);
        }
        finally
        {
            loc.SetLanguage("en");
        }
    }
}
