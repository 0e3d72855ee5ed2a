using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using GamingLauncher.Models;

namespace GamingLauncher.Services;

/// <summary>
/// Reads and writes the game library as indented JSON at AppPaths.GamesFile, and keeps each
/// game's images in its own asset folder.
/// </summary>
public static class GameStore
{
    private static readonly JsonSerializerOptions JsonOptions = new()
    {
        WriteIndented = true
    };

    /// <summary>
    /// Always returns a usable list: a missing file, a literal null, bad JSON or a read error all
    /// give an empty library.
    /// </summary>
    public static List<Game> Load()
    {
        if (!File.Exists(AppPaths.GamesFile))
        {
            return [];
        }

        try
        {
            var json = File.ReadAllText(AppPaths.GamesFile);
            return JsonSerializer.Deserialize<List<Game>>(json, JsonOptions) ?? [];
        }
        catch
        {
            return [];
        }
    }

    /// <summary>
    /// Overwrites the whole file each time. Exceptions from writing reach the caller.
    /// </summary>
    public static void Save(IEnumerable<Game> games)
    {
        AppPaths.EnsureDirs();
        File.WriteAllText(AppPaths.GamesFile, JsonSerializer.Serialize(games, JsonOptions));
    }

    /// <summary>
    /// Copies each chosen image into the game's asset folder and replaces the old file. The images
    /// are reloaded even when nothing was copied, so removals made by the editor show too.
    /// </summary>
    public static void ImportAssets(Game game, string? coverSrc, string? backgroundSrc, string? logoSrc)
    {
        if (coverSrc is not null)
            game.CoverFile = Import(game, coverSrc, "cover", game.CoverFile);
        if (backgroundSrc is not null)
            game.BackgroundFile = Import(game, backgroundSrc, "background", game.BackgroundFile);
        if (logoSrc is not null)
            game.PublisherLogoFile = Import(game, logoSrc, "logo", game.PublisherLogoFile);
        game.ReloadImages();
    }

    /// <summary>Deletes a game's asset folder with all its images.</summary>
    public static void DeleteAssets(string id)
    {
        var dir = Path.Combine(AppPaths.AssetsDir, id);
        if (Directory.Exists(dir))
            Directory.Delete(dir, true);
    }

    /// <summary>
    /// Each copy gets a new name, so it never overwrites its source, even when the source is the
    /// very file it replaces; the old file is deleted only after the copy is made. The copy is
    /// made writable, because File.Copy keeps a read-only source's attribute and Windows then
    /// refuses to delete it when the image is replaced or removed or the game is deleted.
    /// </summary>
    private static string Import(Game game, string src, string kind, string? oldFile)
    {
        var name = $"{kind}_{Guid.NewGuid():N}{Path.GetExtension(src)}";
        Directory.CreateDirectory(Path.Combine(AppPaths.AssetsDir, game.Id));
        var copy = AppPaths.AssetFile(game.Id, name)!;
        File.Copy(src, copy);
        File.SetAttributes(copy, FileAttributes.Normal);
        var old = AppPaths.AssetFile(game.Id, oldFile);
        if (old is not null && File.Exists(old))
            File.Delete(old);
        return name;
    }
}
