using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using GamingLauncher.Models;

namespace GamingLauncher.Services;

/// <summary>
/// Keeps every recorded play session as indented JSON at AppPaths.PlaytimeFile and sums them for
/// display.
/// </summary>
public static class PlaytimeStore
{
    private static readonly JsonSerializerOptions JsonOptions = new()
    {
        WriteIndented = true
    };

    /// <summary>
    /// Always returns a usable list: a missing file, a literal null, bad JSON or a read error all
    /// give an empty one.
    /// </summary>
    public static List<PlaySession> Load()
    {
        if (!File.Exists(AppPaths.PlaytimeFile))
        {
            return [];
        }

        try
        {
            var json = File.ReadAllText(AppPaths.PlaytimeFile);
            return JsonSerializer.Deserialize<List<PlaySession>>(json, JsonOptions) ?? [];
        }
        catch
        {
            return [];
        }
    }

    /// <summary>
    /// Appends one session and rewrites the file. Exceptions from writing reach the caller.
    /// </summary>
    public static void Add(PlaySession session)
    {
        var sessions = Load();
        sessions.Add(session);
        AppPaths.EnsureDirs();
        File.WriteAllText(AppPaths.PlaytimeFile, JsonSerializer.Serialize(sessions, JsonOptions));
    }

    /// <summary>
    /// The summed duration of one game's sessions; with sinceUtc, only the sessions that started
    /// at or after it count.
    /// </summary>
    public static TimeSpan Total(IEnumerable<PlaySession> sessions, string gameId, DateTime? sinceUtc = null) =>
        TimeSpan.FromTicks(sessions
            .Where(s => s.GameId == gameId && (sinceUtc is null || s.StartUtc >= sinceUtc))
            .Sum(s => (s.EndUtc - s.StartUtc).Ticks));

    /// <summary>Whole hours and minutes in the current language's "duration" format.</summary>
    public static string Format(TimeSpan time) =>
        string.Format(Localizer.Instance["duration"], (int)time.TotalHours, time.Minutes);
}
