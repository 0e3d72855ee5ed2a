using GamingLauncher.Models;
using GamingLauncher.Services;
using Xunit;

namespace GamingLauncher.Tests;

public class PlaytimeStoreTests
{
    private static readonly DateTime Noon = new(2026, 12, 1, 12, 0, 0, DateTimeKind.Utc);

    private static PlaySession Session(string gameId, DateTime start, int minutes) =>
        new() { GameId = gameId, StartUtc = start, EndUtc = start.AddMinutes(minutes) };

    [Fact]
    public void Added_sessions_load_back_even_after_a_broken_file()
    {
        AppPaths.EnsureDirs();
        // Unreadable JSON must load as an empty list, and later adds must still write over it.
        File.WriteAllText(AppPaths.PlaytimeFile, "[ broken");
        Assert.Empty(PlaytimeStore.Load());

        PlaytimeStore.Add(Session("a", Noon, 30));
        PlaytimeStore.Add(Session("b", Noon, 45));

        var loaded = PlaytimeStore.Load();
        Assert.Equal(["a", "b"], loaded.Select(s => s.GameId));
        Assert.Equal(TimeSpan.FromMinutes(30), loaded[0].EndUtc - loaded[0].StartUtc);
        // Loaded times may come back in another DateTimeKind, so compare them in UTC.
        Assert.Equal(Noon, loaded[0].StartUtc.ToUniversalTime());
    }

    [Fact]
    public void Total_counts_one_game_and_only_sessions_started_since()
    {
        var sessions = new List<PlaySession>
        {
            Session("a", Noon.AddDays(-10), 60),
            Session("a", Noon, 20),
            Session("b", Noon, 500),
        };

        // 60 + 20 = 80 minutes, and the 500-minute session of "b" is left out.
        Assert.Equal(TimeSpan.FromMinutes(80), PlaytimeStore.Total(sessions, "a"));
        // Only the session starting at Noon counts, not the one ten days earlier.
        Assert.Equal(TimeSpan.FromMinutes(20), PlaytimeStore.Total(sessions, "a", Noon));
        Assert.Equal(TimeSpan.Zero, PlaytimeStore.Total(sessions, "c"));
    }

    [Fact]
    public void Format_gives_whole_hours_and_padded_minutes()
    {
        // Format may use localized text, so pin the language first.
        Localizer.Instance.SetLanguage("en");
        // The 59 seconds are dropped rather than rounded up.
        Assert.Equal("2h 05m", PlaytimeStore.Format(new TimeSpan(2, 5, 59)));
        Assert.Equal("0h 00m", PlaytimeStore.Format(TimeSpan.Zero));
        // Hours keep counting past 24 instead of rolling over into days.
        Assert.Equal("26h 00m", PlaytimeStore.Format(TimeSpan.FromHours(26)));
    }
}
