/*
 * Loads and saves AppSettings as indented JSON in AppPaths.SettingsFile, calling
 * AppPaths.EnsureDirs first. A missing file, any read or parse exception, or a null result yields
 * default settings, while Save lets its exceptions propagate.
 */
using System.IO;
using System.Text.Json;
using GamingLauncher.Models;

namespace GamingLauncher.Services;

public static class SettingsStore
{
    private static readonly JsonSerializerOptions JsonOptions = new()
    {
        WriteIndented = true
    };

    public static AppSettings Load()
    {
        AppPaths.EnsureDirs();

        if (!File.Exists(AppPaths.SettingsFile))
        {
            return new AppSettings();
        }

        try
        {
            var json = File.ReadAllText(AppPaths.SettingsFile);
            return JsonSerializer.Deserialize<AppSettings>(json, JsonOptions) ?? new AppSettings();
        }
        catch
        {
            return new AppSettings();
        }
    }

    public static void Save(AppSettings settings)
    {
        AppPaths.EnsureDirs();
        var json = JsonSerializer.Serialize(settings, JsonOptions);
        File.WriteAllText(AppPaths.SettingsFile, json);
    }
}
