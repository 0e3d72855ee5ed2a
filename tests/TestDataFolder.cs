using System.Runtime.CompilerServices;
using Xunit;

// The tests share one data folder and the one Localizer, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GamingLauncher.Tests;

internal static class TestDataFolder
{
    /// <summary>
    /// Points LocalApplicationData at a new temp folder before AppPaths is first touched, so no
    /// test writes to the real user profile. On Linux that folder is XDG_DATA_HOME, and it must
    /// exist, or GetFolderPath gives "".
    /// </summary>
    [ModuleInitializer]
    internal static void Init()
    {
        var dir = Path.Combine(Path.GetTempPath(), "GamingLauncherTests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
    }
}
