using System.Windows.Media;
using GamingLauncher.Models;

namespace GamingLauncher.ViewModels;

/// <summary>
/// Ratio is the bar's share of the tallest bar; ValueText is the label shown for it.
/// </summary>
public sealed record BarItem(string Label, double Ratio, string ValueText);
public sealed record DonutSlice(double Fraction, Brush Brush, string Label, string PercentText);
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
}
