/*
 * Applies a named palette and an accent colour to the application resources, storing each entry as
 * a frozen SolidColorBrush under a "…Brush" key and as a Color under the matching "…Color" key.
 * Apply resolves the preset, writes every palette entry plus a transparent background colour, then
 * calls SetAccent, and raises Changed last so subscribers see the complete palette. SetAccent can
 * also be called on its own; it lightens accents that are too dark and derives the lighter,
 * translucent and on-accent colours from the result.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace GamingLauncher.Services
{
    /// <summary>Entire palette of one preset.</summary>
    public sealed record ThemePreset(
        string Bg, string Panel, string Card, string Line, string Text,
        string Muted, string Chip, string Input, string Hover,
        string BtnLight, string BtnLightFg, string Ghost);

    public static class ThemeService
    {
        public const string DefaultTheme = "dark";
        public const string DefaultAccent = "#FF0000";
        public static Color CurrentBackground { get; private set; } = Colors.Black;

        /// <summary>Raised after the theme and accent have been applied.</summary>
        public static event Action? Changed;

        public static readonly IReadOnlyDictionary<string, ThemePreset> Presets
            = new Dictionary<string, ThemePreset>
            {
                ["dark"] = new(
                    Bg: "#0b0b0d", Panel: "#141417", Card: "#0DFFFFFF", Line: "#1FFFFFFF",
                    Text: "#f4f4f6", Muted: "#a7a9b2", Chip: "#14FFFFFF", Input: "#24242a", Hover: "#12FFFFFF",
                    BtnLight: "#ffffff", BtnLightFg: "#000000", Ghost: "#44444b"),
                ["midnight"] = new(
                    Bg: "#070b16", Panel: "#0e1526", Card: "#0F78A0FF", Line: "#2978A0FF",
                    Text: "#eef3ff", Muted: "#9fb0d6", Chip: "#1F78A0FF", Input: "#17213a", Hover: "#1A78A0FF",
                    BtnLight: "#ffffff", BtnLightFg: "#0b1020", Ghost: "#2a3a5e"),
                ["graphite"] = new(
                    Bg: "#151515", Panel: "#1d1d1d", Card: "#0AFFFFFF", Line: "#1AFFFFFF",
                    Text: "#ececec", Muted: "#8e8e8e", Chip: "#12FFFFFF", Input: "#2a2a2a", Hover: "#0FFFFFFF",
                    BtnLight: "#f0f0f0", BtnLightFg: "#111111", Ghost: "#3a3a3a"),
                ["light"] = new(
                    Bg: "#eef0f4", Panel: "#ffffff", Card: "#0A000000", Line: "#1F000000",
                    Text: "#15161a", Muted: "#5d6170", Chip: "#0F000000", Input: "#e7e9ef", Hover: "#0D000000",
                    BtnLight: "#15161a", BtnLightFg: "#ffffff", Ghost: "#d5d8e0"),
            };

        public static void Apply(string presetName = DefaultTheme, string accentHex = DefaultAccent)
        {
            // Unknown preset names fall back to the dark palette instead of throwing.
            var p = Presets.TryGetValue(presetName, out var found) ? found : Presets[DefaultTheme];

            Set("BgBrush", p.Bg);
            var bgColor = ToColor(p.Bg);
            CurrentBackground = bgColor;
            // This keeps the background's RGB with alpha 0, so a fade to transparent keeps the
            // background hue instead of blending through transparent black.
            Application.Current.Resources["BgTransparentColor"] =
                Color.FromArgb(0, bgColor.R, bgColor.G, bgColor.B);

            Set("PanelBrush", p.Panel);
            Set("CardBrush", p.Card);
            Set("LineBrush", p.Line);
            Set("TextBrush", p.Text);
            Set("MutedBrush", p.Muted);
            Set("ChipBrush", p.Chip);
            Set("InputBrush", p.Input);
            Set("HoverBrush", p.Hover);
            Set("BtnLightBrush", p.BtnLight);
            Set("BtnLightFgBrush", p.BtnLightFg);
            Set("GhostBrush", p.Ghost);

            SetAccent(accentHex);
            Changed?.Invoke();
        }

        public static void SetAccent(string accentHex)
        {
            // An accent that is too dark would be lost on a dark background,
            // so it is lightened step by step.
            string a = accentHex;
            // Each pass moves the colour 8% of the way to white until its luminance reaches 0.14,
            // and the 40-pass cap ends the loop in every case. Black, for example, becomes #141414
            // after the first pass (255 × 0.08 = 20.4, rounded to 20).
            for (int i = 0; i < 40 && Luminance(a) < 0.14; i++)
                a = MixWithWhite(a, 0.08);
            Set("AccentBrush", a);
            Set("AccentLightBrush", MixWithWhite(a, 0.35));
            // Puts alpha 0x59 (89 of 255, about 35%) in front of the RGB digits, so #FF0000
            // becomes #59FF0000.
            Set("AccentSoftBrush", "#59" + a.Substring(1));
            // Only bright accents get dark text; the default #FF0000 has a luminance of 0.2126, so
            // it gets white.
            Set("OnAccentBrush", Luminance(a) > 0.45 ? "#111111" : "#FFFFFF");
        }

        static void Set(string key, string hex)
        {
            var c = ToColor(hex);
            var b = new SolidColorBrush(c);
            b.Freeze();
            Application.Current.Resources[key] = b;
            // For example, BgBrush also yields a BgColor resource holding the plain Color.
            Application.Current.Resources[key.Replace("Brush", "Color")] = c;
        }

        static Color ToColor(string hex) =>
            (Color)ColorConverter.ConvertFromString(hex);

        // relative luminance (0 = black, 1 = white)
        static double Luminance(string hex)
        {
            double L(byte v)
            {
                double c = v / 255.0;
                return c <= 0.03928 ? c / 12.92 : Math.Pow((c + 0.055) / 1.055, 2.4);
            }
            var c = ToColor(hex);
            // Channels are linearized from sRGB and then weighted by perceived brightness, so pure
            // white gives 1 and pure black gives 0.
            return 0.2126 * L(c.R) + 0.7152 * L(c.G) + 0.0722 * L(c.B);
        }

        // mix with white; p = 0.35 -> a light shade, p = 0.08 -> more contrast against a dark background
        static string MixWithWhite(string hex, double p)
        {
            // Moves a channel the fraction p toward 255; with p = 0.35, channel 0 becomes 89
            // (0x59), so #FF0000 becomes #FF5959.
            byte M(byte v) => (byte)Math.Round(v + (255 - v) * p);
            var c = ToColor(hex);
            // The output is always #RRGGBB, so any alpha in the input is dropped.
            return $"#{M(c.R):X2}{M(c.G):X2}{M(c.B):X2}";
        }
    }
}
