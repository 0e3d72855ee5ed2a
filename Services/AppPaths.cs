using System;
using System.IO;

namespace GamingLauncher.Services;

/// <summary>
/// Where the launcher keeps its data: %LOCALAPPDATA%\GamingLauncher, with one asset folder per
/// game Id.
/// </summary>
public static class AppPaths
{
    private static readonly string Root = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GamingLauncher");

    public static string SettingsFile => Path.Combine(Root, "settings.json");
    public static string GamesFile => Path.Combine(Root, "games.json");
    public static string PlaytimeFile => Path.Combine(Root, "playtime.json");
    public static string AssetsDir => Path.Combine(Root, "assets");

    /// <summary>Creates the data folder and its assets folder when they are missing.</summary>
    public static void EnsureDirs() => Directory.CreateDirectory(AssetsDir);

    /// <summary>
    /// The full path of one of a game's asset files, or null when the game has no file of that
    /// kind, so callers can pass a missing name straight through.
    /// </summary>
    public static string? AssetFile(string id, string? fileName) =>
        string.IsNullOrEmpty(fileName) ? null : Path.Combine(AssetsDir, id, fileName);
}
