using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using GamingLauncher.Models;
using GamingLauncher.Services;

namespace GamingDnsSetup
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// A normal start opens MainWindow through StartupUri. With --track and the six values
        /// MainViewModel.StartGame passes, in its order, this run opens no window: it plays the
        /// game, records the session, reopens the launcher when asked, and shuts down.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            if (e.Args is not ["--track", var gameId, var startTicks, var exePath, var reopen, var launcher, var admin])
                return;

            // StartupUri can't be set to null, so the navigation to MainWindow is cancelled instead.
            Navigating += (_, nav) => nav.Cancel = true;
            var startUtc = new DateTime(long.Parse(startTicks), DateTimeKind.Utc);
            if (RunGame(exePath, admin == "1"))
                PlaytimeStore.Add(new PlaySession { GameId = gameId, StartUtc = startUtc, EndUtc = DateTime.UtcNow });
            if (reopen == "1")
                Process.Start(launcher);
            Shutdown();
        }

        /// <summary>
        /// Starts the game through the shell from its own folder, elevated when asked, and waits
        /// for it to exit. False when it couldn't be started (the file is gone, elevation was
        /// declined), so no session is recorded.
        /// </summary>
        private static bool RunGame(string exePath, bool runAsAdmin)
        {
            Process? game;
            try
            {
                game = Process.Start(new ProcessStartInfo(exePath)
                {
                    UseShellExecute = true,
                    WorkingDirectory = Path.GetDirectoryName(exePath) ?? "",
                    Verb = runAsAdmin ? "runas" : "",
                });
            }
            catch (Exception)
            {
                return false;
            }
            if (game is null)
                return false;
            using (game)
                game.WaitForExit();
            return true;
        }
    }
}
