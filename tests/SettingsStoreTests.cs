using GamingLauncher.Models;
using GamingLauncher.Services;
using Xunit;

namespace GamingLauncher.Tests;

public class SettingsStoreTests
{
    [Fact]
    public void Saved_settings_load_back_and_a_missing_or_broken_file_gives_defaults()
    {
        AppPaths.EnsureDirs();
        // With no file present, Load must return the defaults.
        File.Delete(AppPaths.SettingsFile);
        Assert.Equal("dark", SettingsStore.Load().Theme);

        // Each value differs from its default, so the round trip shows every field was stored.
        SettingsStore.Save(new AppSettings { Language = "fa", Theme = "light", Accent = "#00FF88", ReopenAfterGame = false });
        var loaded = SettingsStore.Load();
        Assert.Equal(("fa", "light", "#00FF88", false),
            (loaded.Language, loaded.Theme, loaded.Accent, loaded.ReopenAfterGame));

        // Malformed JSON must give the full defaults rather than throw.
        File.WriteAllText(AppPaths.SettingsFile, "{ not json");
        var defaults = SettingsStore.Load();
        Assert.Equal(("en", "dark", "#FF0000", true),
            (defaults.Language, defaults.Theme, defaults.Accent, defaults.ReopenAfterGame));
    }
}
