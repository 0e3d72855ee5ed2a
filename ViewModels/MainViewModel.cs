/*
 * Backs the launcher's main window: it loads the game list from GameStore, adds playtime texts
 * from PlaytimeStore, and tracks the selected game, the current view name and the stats for a
 * chosen range. Every selection change goes through RaiseSelectedGameChanged, which re-raises the
 * derived properties and crossfades the background image. Stats are rebuilt from freshly loaded
 * sessions when the Stats view is shown, when the range changes, and, while Stats is showing,
 * after a save, a delete or a language change. A GameEditorViewModel is created on each open with
 * save, delete and close callbacks, and saving or deleting writes the whole list back. Play starts
 * this same executable with "--track" arguments and then shuts the running instance down.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using GamingLauncher.Models;
using GamingLauncher.Services;

namespace GamingLauncher.ViewModels;

public sealed class MainViewModel : ObservableObject
{
    /// <summary>
    /// Ticks once a second and only refreshes CurrentTime, so the shown minute is at most about a
    /// second late.
    /// </summary>
    private readonly DispatcherTimer _clock = new() { Interval = TimeSpan.FromSeconds(1) };
    private Game? _selectedGame;
    private GameEditorViewModel? _editor;
    private string _currentTime = "";
    /// <summary>
    /// Views are plain strings ("Library", "Stats", "Settings") compared by IsLibrary, IsStats,
    /// IsSettings and the refresh checks.
    /// </summary>
    private string _currentView = "Library";
    private bool _languageMenuOpen;
    /// <summary>
    /// One of "week", "month" or "year", set by the range commands; RefreshStats and BuildBars both
    /// branch on it.
    /// </summary>
    private string _statsRange = "week";
    private string _statsTotalText = "0h 00m";
    private bool _hasStats;
    private ImageSource? _backgroundImage;
    /// <summary>
    /// Kept so that starting a new fade can stop one still running.
    /// </summary>
    private DispatcherTimer? _fadeTimer;
    private bool _hasNewGames;
    private bool _hasAllTime;
    private string _sessionText = "00:00:00";

    public ObservableCollection<Game> Games { get; } = [];
    public ObservableCollection<StatRow> Stats { get; } = [];
    public ObservableCollection<BarItem> Bars { get; } = [];
    public ObservableCollection<StatRow> NewGames { get; } = [];
    public ObservableCollection<StatRow> AllTimeTop { get; } = [];

    private double _backgroundFade = 1;
    private IReadOnlyList<DonutSlice> _topSlices = [];
    private IReadOnlyList<DonutSlice> _shareSlices = [];
    private StatsViewModel? _overview;

    public MainViewModel()
    {
        Settings = new SettingsViewModel(SettingsStore.Load());
        // The last-played text uses a localized word and a culture date format, so every game's
        // play texts are rebuilt when the language changes, and so are the shown stats.
        Settings.LanguageChanged += () =>
        {
            OnPropertyChanged(nameof(Direction));
            OnPropertyChanged(nameof(LanguageLabel));
            OnPropertyChanged(nameof(PlayButtonText));
            // Sessions are loaded once and shared by all games instead of once per game.
            var sessions = PlaytimeStore.Load();
            foreach (var g in Games)
                UpdatePlaytime(g, sessions);
            // Stats are rebuilt only while visible; other views pick up new texts the next time
            // Stats is shown.
            if (CurrentView == "Stats")
                RefreshStats();
        };
        // A single session load is reused for every game at startup.
        var sessionsOnStart = PlaytimeStore.Load();
        foreach (var game in GameStore.Load())
        {
            UpdatePlaytime(game, sessionsOnStart);
            Games.Add(game);
        }

        // HasGames is computed from the count, so it must be raised by hand whenever the
        // collection changes.
        Games.CollectionChanged += (_, _) => OnPropertyChanged(nameof(HasGames));

        ShowLibraryCommand = new RelayCommand(() => CurrentView = "Library");
        ShowStatsCommand = new RelayCommand(() =>
        {
            CurrentView = "Stats";
            RefreshStats();
        });
        ShowSettingsCommand = new RelayCommand(() => CurrentView = "Settings");

        SetRangeWeekCommand = new RelayCommand(() => SetRange("week"));
        SetRangeMonthCommand = new RelayCommand(() => SetRange("month"));
        SetRangeYearCommand = new RelayCommand(() => SetRange("year"));

        AddGameCommand = new RelayCommand(() => OpenEditor(null));
        EditCommand = new RelayCommand(() => OpenEditor(SelectedGame), () => SelectedGame is not null);
        PlayCommand = new RelayCommand(PlayOrStop, () => SelectedGame is not null);
        ToggleLanguageMenuCommand = new RelayCommand(() => LanguageMenuOpen = !LanguageMenuOpen);

        // Setting the property marks the game as selected and loads its background; with no games
        // it stays null.
        SelectedGame = Games.FirstOrDefault();

        _clock.Tick += (_, _) => UpdateClock();
        _clock.Start();
        // Called once now so the clock text is not empty until the first tick.
        UpdateClock();
    }

    public bool HasGames => Games.Count > 0;

    public Game? SelectedGame
    {
        get => _selectedGame;
        set
        {
            // The old game is unmarked before the comparison, so setting the same game again would
            // leave it unmarked; the branch below marks it again and returns without raising
            // anything.
            if (_selectedGame is not null)
                _selectedGame.IsSelected = false;
            if (!SetProperty(ref _selectedGame, value))
            {
                if (value is not null) value.IsSelected = true;
                return;
            }
            if (value is not null)
                value.IsSelected = true;
            // Reached only on a real change; this re-raises every property that depends on the
            // selection.
            RaiseSelectedGameChanged();
        }
    }

    public ImageSource? BackgroundImage => _backgroundImage;

    /// <summary>Previous background, shown under the new one while fading out.</summary>
    public ImageSource? PreviousBackgroundImage { get; private set; }

    private void RefreshBackground()
    {
        // Falls back to the cover when the game has no background. The check compares references,
        // so the same image object never restarts a fade.
        var next = SelectedGame?.BackgroundImage ?? SelectedGame?.CoverImage;
        if (ReferenceEquals(next, _backgroundImage))
            return;

        // With no new image there is nothing to fade in over the old one, so it is dropped too
        // rather than left showing under an empty background.
        PreviousBackgroundImage = next is null ? null : _backgroundImage;
        _backgroundImage = next;
        OnPropertyChanged(nameof(PreviousBackgroundImage));
        OnPropertyChanged(nameof(BackgroundImage));

        // A fade runs only when there is an old image to fade from. A first image, or a cleared
        // one, is swapped at once.
        if (PreviousBackgroundImage is not null)
            StartBackgroundFade();
    }

    /// <summary>Crossfade progress of the background image: 0 = old image, 1 = new one.</summary>
    public double BackgroundFade
    {
        get => _backgroundFade;
        private set => SetProperty(ref _backgroundFade, value);
    }

    private void StartBackgroundFade()
    {
        // Stops a fade that is still running, so two timers never write BackgroundFade and the new
        // fade starts again from 0.
        _fadeTimer?.Stop();

        const double fadeMs = 350;
        BackgroundFade = 0;
        var began = DateTime.UtcNow;
        // Progress comes from elapsed wall time, not from the tick count, so late ticks do not
        // stretch the 350 ms. For example, 175 ms in gives t = 0.5. Ticks every 16 ms at render
        // priority; the timer stops itself once t reaches 1.
        _fadeTimer = new DispatcherTimer(TimeSpan.FromMilliseconds(16), DispatcherPriority.Render, (_, _) =>
        {
            var t = Math.Min(1, (DateTime.UtcNow - began).TotalMilliseconds / fadeMs);
            BackgroundFade = t;
            if (t >= 1)
                _fadeTimer?.Stop();
        }, Application.Current.Dispatcher);
        _fadeTimer.Start();
    }
    /// <summary>
    /// A game that asks for blur gets radius 28 and a darker 0.6 dim; otherwise 0 and 0.45.
    /// </summary>
    public double BackgroundBlur => SelectedGame?.BlurBackground == true ? 28 : 0;
    public double BackgroundDim => SelectedGame?.BlurBackground == true ? 0.6 : 0.45;
    public bool HasPublisher => SelectedGame?.HasPublisher ?? false;
    public bool HasPublisherLogo => SelectedGame?.HasPublisherLogo ?? false;
    public bool HasSelectedGame => SelectedGame is not null;

    public RelayCommand PlayCommand { get; }
    /// <summary>
    /// Constant false, so PlayButtonText always reads the "play" key.
    /// </summary>
    public bool IsPlaying => false; // Play launches the game and exits the launcher.

    public string PlayButtonText => IsPlaying ? Localizer.Instance["stop"] : Localizer.Instance["play"];

    public string SessionText
    {
        get => _sessionText;
        private set => SetProperty(ref _sessionText, value);
    }
    public RelayCommand EditCommand { get; }
    public RelayCommand AddGameCommand { get; }

    public string CurrentTime
    {
        get => _currentTime;
        private set => SetProperty(ref _currentTime, value);
    }

    public string CurrentView
    {
        get => _currentView;
        private set
        {
            // Nothing is raised on a repeat value; leaving Library also closes the language menu.
            if (!SetProperty(ref _currentView, value))
                return;
            if (value != "Library")
                LanguageMenuOpen = false;
            OnPropertyChanged(nameof(IsLibrary));
            OnPropertyChanged(nameof(IsStats));
            OnPropertyChanged(nameof(IsSettings));
        }
    }

    public bool IsLibrary => CurrentView == "Library";
    public bool IsStats => CurrentView == "Stats";
    public bool IsSettings => CurrentView == "Settings";

    public RelayCommand ShowLibraryCommand { get; }
    public RelayCommand ShowStatsCommand { get; }
    public RelayCommand ShowSettingsCommand { get; }
    public RelayCommand ToggleLanguageMenuCommand { get; }

    public GameEditorViewModel? Editor
    {
        get => _editor;
        private set => SetProperty(ref _editor, value);
    }

    public bool LanguageMenuOpen
    {
        get => _languageMenuOpen;
        set => SetProperty(ref _languageMenuOpen, value);
    }

    /// <summary>
    /// Uses the first option marked selected in Settings.Languages, or "English" if none is marked.
    /// </summary>
    public string LanguageLabel =>
        Settings.Languages.FirstOrDefault(o => o.IsSelected)?.Label ?? "English";

    /// <summary>
    /// Marks the item, closes the menu and re-raises the label read from Settings.Languages.
    /// </summary>
    public void SelectLanguage(OptionItem item)
    {
        item.IsSelected = true;
        LanguageMenuOpen = false;
        OnPropertyChanged(nameof(LanguageLabel));
    }

    public void OpenNewEditor() => OpenEditor(null);

    /// <summary>
    /// Moves by delta and clamps without wrapping. With no selection, the index is -1, so +1 gives
    /// the first game and -1 is clamped to it too. On the last game, +1 stays there.
    /// </summary>
    public void SelectRelative(int delta)
    {
        if (Games.Count == 0)
            return;
        var index = SelectedGame is null ? -1 : Games.IndexOf(SelectedGame);
        var next = Math.Clamp(index + delta, 0, Games.Count - 1);
        SelectedGame = Games[next];
    }

    public SettingsViewModel Settings { get; }

    public FlowDirection Direction =>
        Settings.IsRtl ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;

    public string StatsRange => _statsRange;
    public bool IsRangeWeek => _statsRange == "week";
    public bool IsRangeMonth => _statsRange == "month";
    public bool IsRangeYear => _statsRange == "year";

    public RelayCommand SetRangeWeekCommand { get; }
    public RelayCommand SetRangeMonthCommand { get; }
    public RelayCommand SetRangeYearCommand { get; }

    public string StatsTotalText
    {
        get => _statsTotalText;
        private set => SetProperty(ref _statsTotalText, value);
    }

    public bool HasStats
    {
        get => _hasStats;
        // NoStats is computed from HasStats, so it is raised only when HasStats really changes.
        private set
        {
            if (SetProperty(ref _hasStats, value))
                OnPropertyChanged(nameof(NoStats));
        }
    }

    public bool NoStats => !HasStats;

    /// <summary>
    /// No equality check, so picking the current range again still reloads and rebuilds the stats.
    /// </summary>
    private void SetRange(string range)
    {
        _statsRange = range;
        OnPropertyChanged(nameof(StatsRange));
        OnPropertyChanged(nameof(IsRangeWeek));
        OnPropertyChanged(nameof(IsRangeMonth));
        OnPropertyChanged(nameof(IsRangeYear));
        RefreshStats();
    }

    public IReadOnlyList<DonutSlice> TopSlices
    {
        get => _topSlices;
        private set => SetProperty(ref _topSlices, value);
    }

    public IReadOnlyList<DonutSlice> ShareSlices
    {
        get => _shareSlices;
        private set => SetProperty(ref _shareSlices, value);
    }

    public bool HasNewGames
    {
        get => _hasNewGames;
        private set => SetProperty(ref _hasNewGames, value);
    }

    public bool HasAllTime
    {
        get => _hasAllTime;
        private set => SetProperty(ref _hasAllTime, value);
    }

    /// <summary>The all-time overview StatsView shows; rebuilt with the range stats.</summary>
    public StatsViewModel? Overview
    {
        get => _overview;
        private set => SetProperty(ref _overview, value);
    }

    private void RefreshStats()
    {
        var sessions = PlaytimeStore.Load();
        // Week is the last 7×24 hours and month the last 30 days. Year starts at local midnight on
        // January 1, converted to UTC. Any other value passes null to PlaytimeStore.Total.
        DateTime? since = _statsRange switch
        {
            "week" => DateTime.UtcNow.AddDays(-7),
            "month" => DateTime.UtcNow.AddDays(-30),
            "year" => new DateTime(DateTime.Today.Year, 1, 1).ToUniversalTime(),
            _ => null
        };
        // Games with no time in the range are dropped and the rest are sorted longest first, so
        // ranked[0] is the maximum. Percent is relative to the top game: 4h and 2h give 1.0 and
        // 0.5.
        var ranked = Games
            .Select(g => (Game: g, Total: PlaytimeStore.Total(sessions, g.Id, since)))
            .Where(x => x.Total > TimeSpan.Zero)
            .OrderByDescending(x => x.Total)
            .ToList();
        var max = ranked.Count > 0 ? ranked[0].Total.Ticks : 1L;
        // Sum over ranked games only, so it is the range total of the listed games.
        var sum = ranked.Sum(x => x.Total.Ticks);

        Stats.Clear();
        foreach (var r in ranked)
        {
            Stats.Add(new StatRow
            {
                Game = r.Game,
                Percent = r.Total.Ticks / (double)max,
                TimeText = PlaytimeStore.Format(r.Total),
            });
        }

        StatsTotalText = PlaytimeStore.Format(TimeSpan.FromTicks(sum));
        HasStats = ranked.Count > 0;
        BuildBars(sessions);
        // BuildDonuts reads Stats[i].Name, so Stats must already hold the ranked rows in the same
        // order.
        BuildDonuts(ranked.Select(x => x.Total.Ticks).ToList(), sum);
        BuildNewGames(sessions);
        BuildAllTime(sessions);
        // A new overview object is built on every refresh, with all games, the same sessions and
        // the current accent colour.
        Overview = new StatsViewModel(Games, sessions, Accent());
    }

    private void BuildBars(List<PlaySession> sessions)
    {
        Bars.Clear();

        var culture = CultureInfo.CurrentCulture;
        var today = DateTime.Today;
        var buckets = new List<(DateTime From, DateTime To, string Label)>();
        // Year gives one bucket per month from January to the current month, each labelled with
        // the abbreviated month name.
        if (_statsRange == "year")
        {
            for (var m = 1; m <= today.Month; m++)
            {
                var start = new DateTime(today.Year, m, 1);
                buckets.Add((start, start.AddMonths(1), start.ToString("MMM", culture)));
            }
        }
        else
        {
            // Week gives 7 daily buckets labelled with the day name, and month gives 30 labelled
            // with the day number, oldest first and ending today. All boundaries are local
            // midnights.
            var days = _statsRange == "week" ? 7 : 30;
            for (var i = days - 1; i >= 0; i--)
            {
                var day = today.AddDays(-i);
                var label = _statsRange == "week"
                    ? day.ToString("ddd", culture)
                    : day.Day.ToString(culture);
                buckets.Add((day, day.AddDays(1), label));
            }
        }

        var totals = buckets.Select(b => SumBetween(sessions, b.From, b.To)).ToList();
        // Each bar is scaled to the largest bucket. The 0.01 floor keeps all-zero data at height 0
        // instead of dividing by zero. For example, 2h and 0.5h give heights 1 and 0.25 with
        // labels "2h" and "0.5h".
        var max = Math.Max(0.01, totals.Max(t => t.TotalHours));
        for (var i = 0; i < buckets.Count; i++)
            Bars.Add(new BarItem(
                buckets[i].Label,
                totals[i].TotalHours / max,
                $"{totals[i].TotalHours:0.#}h"));
    }

    /// <summary>
    /// A session counts in the bucket of its local start time, with its whole duration, even if it
    /// runs past the bucket end. For example, 23:30 to 01:00 adds 1.5h to the first day. Sessions
    /// of every game are counted.
    /// </summary>
    private static TimeSpan SumBetween(List<PlaySession> sessions, DateTime fromLocal, DateTime toLocal)
    {
        long ticks = 0;
        foreach (var s in sessions)
        {
            var start = s.StartUtc.ToLocalTime();
            if (start >= fromLocal && start < toLocal)
                ticks += (s.EndUtc - s.StartUtc).Ticks;
        }
        return TimeSpan.FromTicks(ticks);
    }

    private void BuildDonuts(List<long> rankedTicks, long totalTicks)
    {
        var neon = NeonPalette();
        // TopSlices are shares of the top three combined, not of the total: 5h, 3h and 2h give
        // 50%, 30% and 20%. Take(3) keeps the index within the four palette colours.
        var top = rankedTicks.Take(3).ToList();
        var topSum = top.Sum();

        var slices = new List<DonutSlice>();
        for (var i = 0; i < top.Count; i++)
            slices.Add(new DonutSlice(Share(top[i], topSum), Solid(neon[i]), Stats[i].Name,
                PercentOf(top[i], topSum)));
        TopSlices = slices;

        // ShareSlices split the range total into the top three against the rest. With no ranked
        // games both sums are 0, so both slices read "0%" and TopSlices is empty.
        var others = totalTicks - topSum;
        ShareSlices =
        [
            new DonutSlice(Share(topSum, totalTicks), Solid(neon[0]), Localizer.Instance["stats_top3"],
                PercentOf(topSum, totalTicks)),
            new DonutSlice(Share(others, totalTicks), Solid(Hex("#3A3F4B")),
                Localizer.Instance["stats_others"], PercentOf(others, totalTicks)),
        ];
    }

    /// <summary>
    /// Lists games added in the last 30 days, ranked by all-time playtime. Unlike the all-time
    /// list, games with no time yet are kept.
    /// </summary>
    private void BuildNewGames(List<PlaySession> sessions)
    {
        NewGames.Clear();
        var cutoff = DateTime.UtcNow.AddDays(-30);
        var list = Games
            .Where(g => g.AddedUtc >= cutoff)
            .Select(g => (Game: g, Total: PlaytimeStore.Total(sessions, g.Id)))
            .OrderByDescending(x => x.Total)
            .ToList();
        AddRows(NewGames, list);
        HasNewGames = NewGames.Count > 0;
    }

    /// <summary>
    /// The six games with the most all-time playtime, leaving out games never played.
    /// </summary>
    private void BuildAllTime(List<PlaySession> sessions)
    {
        AllTimeTop.Clear();
        var list = Games
            .Select(g => (Game: g, Total: PlaytimeStore.Total(sessions, g.Id)))
            .Where(x => x.Total > TimeSpan.Zero)
            .OrderByDescending(x => x.Total)
            .Take(6)
            .ToList();
        AddRows(AllTimeTop, list);
        HasAllTime = AllTimeTop.Count > 0;
    }

    private static void AddRows(ObservableCollection<StatRow> target,
        List<(Game Game, TimeSpan Total)> list)
    {
        // The one-tick floor lets a list where every total is zero (possible for new games) give
        // Percent 0 instead of dividing by zero.
        var max = list.Count > 0 ? Math.Max(1L, list.Max(x => x.Total.Ticks)) : 1L;
        foreach (var r in list)
        {
            target.Add(new StatRow
            {
                Game = r.Game,
                Percent = r.Total.Ticks / (double)max,
                TimeText = PlaytimeStore.Format(r.Total),
            });
        }
    }

    /// <summary>
    /// Returns 0 when whole is zero or negative, so callers never divide by zero.
    /// </summary>
    internal static double Share(long part, long whole) => whole > 0 ? part / (double)whole : 0;

    /// <summary>
    /// Math.Round rounds halves to even, so 12.5 shows as "12%", and slice labels may not add up to
    /// 100.
    /// </summary>
    internal static string PercentOf(long part, long whole) =>
        $"{Math.Round(Share(part, whole) * 100)}%";

    // Four distinct steps of a neon key colour, the darkest first.
    private static Color[] NeonPalette()
    {
        var key = Accent();
        return [Shade(key, 0.0), Shade(key, 0.25), Shade(key, 0.5), Shade(key, 0.75)];
    }

    /// <summary>
    /// Below t = 0.5 it darkens toward black by (0.5 − t) × 1.2; from 0.5 up it lightens toward
    /// white by t − 0.5. With R = 200: t = 0 gives 80, t = 0.25 gives 140, t = 0.5 keeps 200, and t
    /// = 0.75 gives 213 because the cast truncates.
    /// </summary>
    public static Color Shade(Color c, double t)
    {
        static double Mix(byte v, double target, double p) => v + (target - v) * p;

        t = Math.Clamp(t, 0, 1);
        if (t < 0.5)
        {
            var p = (0.5 - t) * 1.2;
            return Color.FromRgb(
                (byte)Mix(c.R, 0, p), (byte)Mix(c.G, 0, p), (byte)Mix(c.B, 0, p));
        }
        var q = t - 0.5;
        return Color.FromRgb(
            (byte)Mix(c.R, 255, q), (byte)Mix(c.G, 255, q), (byte)Mix(c.B, 255, q));
    }

    /// <summary>
    /// Uses the AccentColor application resource, or red when it is missing or not a Color.
    /// </summary>
    private static Color Accent() =>
        Application.Current.Resources["AccentColor"] is Color color
            ? color
            : Colors.Red;

    private static Color Hex(string hex) =>
        (Color)ColorConverter.ConvertFromString(hex);

    /// <summary>
    /// Freezing makes the brush unchangeable, so one instance can be shared by the slices.
    /// </summary>
    internal static SolidColorBrush Solid(Color color)
    {
        var brush = new SolidColorBrush(color);
        brush.Freeze();
        return brush;
    }

    /// <summary>
    /// A null game opens the editor for a new one; the close callback clears Editor.
    /// </summary>
    private void OpenEditor(Game? game)
    {
        Editor = new GameEditorViewModel(
            game,
            OnGameSaved,
            OnGameDeleted,
            () => Editor = null);
    }

    private void OnGameSaved(Game game, bool isNew)
    {
        if (isNew)
        {
            Games.Add(game);
        }
        else
        {
            // When the game is found, a remove and re-insert at the same index raises collection
            // events, so the list shows the edited item.
            var index = Games.IndexOf(game);
            if (index >= 0)
            {
                Games.RemoveAt(index);
                Games.Insert(index, game);
            }
        }

        // Texts are recomputed before the list is saved and selected, since the game may be new or
        // reloaded.
        UpdatePlaytime(game, PlaytimeStore.Load());
        GameStore.Save(Games);
        SelectedGame = game;
        // Selecting the same game again raises nothing, so this call still pushes changes made in
        // the editor to the background and flags.
        RaiseSelectedGameChanged();
        if (CurrentView == "Stats")
            RefreshStats();
    }

    private void OnGameDeleted(Game game)
    {
        Games.Remove(game);
        // Removes the game's stored assets by id, then writes the shortened list.
        GameStore.DeleteAssets(game.Id);
        GameStore.Save(Games);
        // A deleted selection moves to the first remaining game, or to null; otherwise dependent
        // properties are just re-raised.
        if (SelectedGame == game)
            SelectedGame = Games.FirstOrDefault();
        else
            RaiseSelectedGameChanged();
        if (CurrentView == "Stats")
            RefreshStats();
    }

    private void RaiseSelectedGameChanged()
    {
        OnPropertyChanged(nameof(SelectedGame));
        RefreshBackground();
        OnPropertyChanged(nameof(BackgroundBlur));
        OnPropertyChanged(nameof(BackgroundDim));
        OnPropertyChanged(nameof(HasPublisher));
        OnPropertyChanged(nameof(HasPublisherLogo));
        OnPropertyChanged(nameof(HasSelectedGame));
        OnPropertyChanged(nameof(IsPlaying));
        OnPropertyChanged(nameof(PlayButtonText));
    }

    private void UpdateClock()
    {
        // A 12-hour clock with AM/PM in the invariant culture, whatever the UI language.
        CurrentTime = DateTime.Now.ToString("hh:mm tt", CultureInfo.InvariantCulture);
    }

    private void PlayOrStop()
    {
        var game = SelectedGame;
        if (game is null)
            return;
        StartGame(game);
    }

    /// <summary>
    /// Warns and returns if the executable is missing.
    /// </summary>
    private static void StartGame(Game game)
    {
        var exePath = game.ExePath;
        if (!File.Exists(exePath))
        {
            MessageBox.Show(Localizer.Instance["err_not_found"] + "\n" + exePath,
                "Gaming Launcher", MessageBoxButton.OK, MessageBoxImage.Warning);
            return;
        }

        var launcher = Environment.ProcessPath!;
        // Starts this same executable, not the game. It passes "--track", the game id, the start
        // time in UTC ticks, the game path, the reopen setting read from freshly loaded settings,
        // its own path and the admin flag. If the start fails, a warning is shown and the launcher
        // stays open; otherwise the launcher exits.
        var psi = new ProcessStartInfo(launcher)
        {
            UseShellExecute = false,
            CreateNoWindow = true,
        };
        psi.ArgumentList.Add("--track");
        psi.ArgumentList.Add(game.Id);
        psi.ArgumentList.Add(DateTime.UtcNow.Ticks.ToString());
        psi.ArgumentList.Add(exePath);
        psi.ArgumentList.Add(SettingsStore.Load().ReopenAfterGame ? "1" : "0");
        psi.ArgumentList.Add(launcher);
        psi.ArgumentList.Add(game.RunAsAdmin ? "1" : "0");
        try
        {
            Process.Start(psi);
        }
        catch (Exception ex)
        {
            MessageBox.Show(Localizer.Instance["err_start"] + "\n" + ex.Message,
                "Gaming Launcher", MessageBoxButton.OK, MessageBoxImage.Warning);
            return;
        }
        Application.Current.Shutdown();
    }

    /// <summary>
    /// Materializes the sessions once because they are read three times. The month text covers the
    /// last 30 days. Last played is the session with the latest EndUtc, shown as a short local date
    /// in the current culture, or the localized "never" when the game has no sessions.
    /// </summary>
    public static void UpdatePlaytime(Game game, IEnumerable<PlaySession> sessions)
    {
        var all = sessions.ToList();
        var monthSince = DateTime.UtcNow.AddDays(-30);
        var month = PlaytimeStore.Total(all, game.Id, monthSince);
        var total = PlaytimeStore.Total(all, game.Id);
        game.MonthPlayText = PlaytimeStore.Format(month);
        game.TotalPlayText = PlaytimeStore.Format(total);

        var last = all.Where(s => s.GameId == game.Id).OrderByDescending(s => s.EndUtc).FirstOrDefault();
        game.LastPlayedText = last is null
            ? Localizer.Instance["never"]
            : last.EndUtc.ToLocalTime().ToString("d", CultureInfo.CurrentCulture);
    }
}
