using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GamingLauncher.Models;
using GamingLauncher.Services;

namespace GamingLauncher.ViewModels;

/// <summary>
/// The settings page: language, theme, accent and reopen-after-game. Every change is applied and
/// saved at once.
/// </summary>
public sealed class SettingsViewModel : ObservableObject
{
    /// <summary>Each language is labelled in its own language, so it can be found from any other.</summary>
    private static readonly (string Code, string Label)[] LanguageNames =
    [
        ("en", "English"), ("fa", "فارسی"), ("ar", "العربية"),
        ("fr", "Français"), ("de", "Deutsch"), ("es", "Español"),
    ];

    private readonly AppSettings _settings;
    private string _accentHex;

    /// <summary>
    /// Applies the stored language and theme first, so texts built after this are already in the
    /// right language.
    /// </summary>
    public SettingsViewModel(AppSettings settings)
    {
        _settings = settings;
        _accentHex = settings.Accent;
        Localizer.Instance.SetLanguage(settings.Language);
        ThemeService.Apply(settings.Theme, settings.Accent);

        Languages = LanguageNames
            .Select(l => new OptionItem(l.Code, l.Label, l.Code == settings.Language, SelectLanguage))
            .ToList();
        Themes = ThemeService.Presets.Keys
            .Select(k => new OptionItem(k, Localizer.Instance["theme_" + k], k == settings.Theme, SelectTheme))
            .ToList();

        ApplyAccentCommand = new RelayCommand(ApplyAccent);
        ResetAccentCommand = new RelayCommand(() =>
        {
            AccentHex = ThemeService.DefaultAccent;
            ApplyAccent();
        });
    }

    /// <summary>Raised after the language has switched and been saved.</summary>
    public event Action? LanguageChanged;

    public IReadOnlyList<OptionItem> Languages { get; }
    public IReadOnlyList<OptionItem> Themes { get; }
    public bool IsRtl => Localizer.Instance.IsRtl;

    /// <summary>The accent as typed; only ApplyAccentCommand takes it over.</summary>
    public string AccentHex { get => _accentHex; set => SetProperty(ref _accentHex, value); }
    public RelayCommand ApplyAccentCommand { get; }
    public RelayCommand ResetAccentCommand { get; }

    public bool ReopenAfterGame
    {
        get => _settings.ReopenAfterGame;
        set
        {
            if (_settings.ReopenAfterGame == value) return;
            _settings.ReopenAfterGame = value;
            SettingsStore.Save(_settings);
            OnPropertyChanged();
        }
    }

    private void SelectLanguage(OptionItem item)
    {
        foreach (var other in Languages.Where(o => o != item))
            other.IsSelected = false;
        Localizer.Instance.SetLanguage(item.Key);
        _settings.Language = item.Key;
        SettingsStore.Save(_settings);
        foreach (var theme in Themes)
            theme.Label = Localizer.Instance["theme_" + theme.Key];
        OnPropertyChanged(nameof(IsRtl));
        LanguageChanged?.Invoke();
    }

    private void SelectTheme(OptionItem item)
    {
        foreach (var other in Themes.Where(o => o != item))
            other.IsSelected = false;
        _settings.Theme = item.Key;
        ApplyThemeAndSave();
    }

    /// <summary>
    /// Only a six-digit #RRGGBB is taken, because ThemeService.SetAccent builds its soft accent
    /// from exactly those digits; anything else changes nothing.
    /// </summary>
    private void ApplyAccent()
    {
        if (!Regex.IsMatch(AccentHex, "^#[0-9A-Fa-f]{6}$")) return;
        _settings.Accent = AccentHex;
        ApplyThemeAndSave();
    }

    private void ApplyThemeAndSave()
    {
        ThemeService.Apply(_settings.Theme, _settings.Accent);
        SettingsStore.Save(_settings);
    }
}

/// <summary>
/// One choice in a settings list. Setting IsSelected to true hands the item to its list's owner,
/// which deselects the others and applies the choice.
/// </summary>
public sealed class OptionItem : ObservableObject
{
    private readonly Action<OptionItem> _onSelected;
    private string _label;
    private bool _isSelected;

    public OptionItem(string key, string label, bool isSelected, Action<OptionItem> onSelected)
    {
        Key = key;
        _label = label;
        _isSelected = isSelected;
        _onSelected = onSelected;
    }

    public string Key { get; }
    public string Label { get => _label; set => SetProperty(ref _label, value); }

    public bool IsSelected
    {
        get => _isSelected;
        set
        {
            if (SetProperty(ref _isSelected, value) && value)
                _onSelected(this);
        }
    }
}
