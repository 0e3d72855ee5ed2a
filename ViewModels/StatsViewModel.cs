using System.Globalization;
using System.Linq;
using System.Windows.Media;
using GamingLauncher.Models;
using GamingLauncher.Services;

namespace GamingLauncher.ViewModels;

/// <summary>
/// The all-time overview StatsView shows, computed once from the library's games and their play
/// sessions; MainViewModel builds a new one whenever the stats are refreshed. Days and hours are
/// local time.
/// </summary>
public sealed class StatsViewModel
{
    public StatsViewModel(IEnumerable<Game> games, List<PlaySession> sessions, Color accent)
    {
        var library = games.ToList();
        var played = library
            .Select(g => (Game: g, Total: PlaytimeStore.Total(sessions, g.Id)))
            .Where(x => x.Total > TimeSpan.Zero)
            .OrderByDescending(x => x.Total)
            .ToList();
        var totalTicks = played.Sum(x => x.Total.Ticks);

        TotalTimeText = PlaytimeStore.Format(TimeSpan.FromTicks(totalTicks));
        TopGame = played.Count > 0 ? played[0].Game.Name : "";
        TopGameTimeText = played.Count > 0 ? PlaytimeStore.Format(played[0].Total) : "";
        TopGames = played.Take(5)
            .Select((x, i) => new StatRow
            {
                Game = x.Game,
                Rank = i + 1,
                Percent = x.Total.Ticks / (double)played[0].Total.Ticks,
                TimeText = PlaytimeStore.Format(x.Total),
            })
            .ToList();

        // Sessions of games no longer in the library are left out, as they are from the totals.
        var ids = library.Select(g => g.Id).ToHashSet();
        var starts = sessions.Where(s => ids.Contains(s.GameId)).Select(s => s.StartUtc.ToLocalTime()).ToList();
        var culture = CultureInfo.CurrentCulture;

        var days = Enumerable.Range(-13, 14).Select(i => DateTime.Today.AddDays(i)).ToList();
        SessionsPerDay = new DailyBars(
            Bars(days.Select(d => (d.Day.ToString(culture), starts.Count(s => s.Date == d)))),
            $"{days[0].ToString("d MMM", culture)} - {days[^1].ToString("d MMM", culture)}");
        SessionsByHour = Bars(Enumerable.Range(0, 24)
            .Select(h => (h.ToString(culture), starts.Count(s => s.Hour == h))));
        var firstDay = (int)culture.DateTimeFormat.FirstDayOfWeek;
        ByWeekday = Bars(Enumerable.Range(0, 7)
            .Select(i => (DayOfWeek)((firstDay + i) % 7))
            .Select(d => (culture.DateTimeFormat.GetAbbreviatedDayName(d), starts.Count(s => s.DayOfWeek == d))));

        // The shades run from the darkest for the most played game to the lightest.
        ByGame = played
            .Select((x, i) => new DonutSlice(
                MainViewModel.Share(x.Total.Ticks, totalTicks),
                MainViewModel.Solid(MainViewModel.Shade(accent, played.Count > 1 ? i / (double)(played.Count - 1) : 0.5)),
                x.Game.Name,
                MainViewModel.PercentOf(x.Total.Ticks, totalTicks)))
            .Select(slice => new LegendItem(slice.Brush, slice))
            .ToList();
    }

    public string TotalTimeText { get; }
    public string TopGame { get; }
    public string TopGameTimeText { get; }
    public List<StatRow> TopGames { get; }
    public DailyBars SessionsPerDay { get; }
    public List<BarItem> SessionsByHour { get; }
    public List<BarItem> ByWeekday { get; }
    public List<LegendItem> ByGame { get; }

    /// <summary>Session counts as bars; the tallest is 1, and all are 0 when there are none.</summary>
    private static List<BarItem> Bars(IEnumerable<(string Label, int Count)> buckets)
    {
        var list = buckets.ToList();
        var max = Math.Max(1, list.Max(b => b.Count));
        return list.Select(b => new BarItem(b.Label, b.Count / (double)max, b.Count.ToString())).ToList();
    }
}
