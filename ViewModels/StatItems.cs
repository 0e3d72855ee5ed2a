using System.Windows.Media;
using GamingLauncher.Models;

namespace GamingLauncher.ViewModels;

/// <summary>
/// Ratio is the bar's share of the tallest bar; ValueText is the label shown for it.
/// </summary>
public sealed record BarItem(string Label, double Ratio, string ValueText);
public sealed record DonutSlice(double Fraction, Brush Brush, string Label, string PercentText);
/// <summary>A slice as StatsView's legend shows it: Color is the slice's brush.</summary>
public sealed record LegendItem(Brush Color, DonutSlice Slice);
/// <summary>Bars for a run of days, with the dates they cover as a caption.</summary>
public sealed class DailyBars(IEnumerable<BarItem> bars, string dailyRange) : List<BarItem>(bars)
{
    public string DailyRange { get; } = dailyRange;
}
/// <summary>
/// One ranked most-played row; Name and Thumb read through to Game, so Game must be set before
/// either is read.
/// </summary>
public sealed class StatRow
{
    public Game Game { get; init; } = null!;
    public string Name => Game.Name;
    public ImageSource? Thumb => Game.CoverImage;
    public double Percent { get; init; }
    public string TimeText { get; init; } = "";
    /// <summary>Place in the ranking, from 1.</summary>
    public int Rank { get; init; }
    /// <summary>The name's first letter, shown where there is no thumb.</summary>
    public string NameInitial => Name.Length > 0 ? Name[..1] : "";
}
