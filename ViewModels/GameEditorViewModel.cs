/*
 * Backs the dialog that adds, edits or deletes a single game. The constructor copies the game's
 * fields into working values, which the bound properties and commands change without touching the
 * Game, and image picks and removals are only staged as paths and flags with a preview. Save
 * writes the working values onto the Game, deletes removed image files, hands the staged paths to
 * GameStore.ImportAssets, then calls the save and close callbacks. Deleting goes through a
 * confirmation flag first.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using GamingLauncher.Models;
using GamingLauncher.Services;

namespace GamingLauncher.ViewModels;

/// <summary>Add / edit / delete one game. Edits are staged until Save; the caller applies them to the collection.</summary>
public sealed class GameEditorViewModel : ObservableObject
{
    /// <summary>
    /// The Game being edited; when adding, it is a fresh Game that reaches the caller only through
    /// the save callback.
    /// </summary>
    private readonly Game _game;
    private readonly bool _isNew;
    /// <summary>
    /// Called by Save with the updated game and whether it is new.
    /// </summary>
    private readonly Action<Game, bool> _onSave;
    private readonly Action<Game> _onDelete;
    private readonly Action _onClose;

    // working values
    private string _name;
    private string _exePath;
    private string _publisher;
    private bool _blurBackground;
    private bool _runAsAdmin;
    private bool _confirmDeleteOpen;

    // image sources: null = unchanged; non-null = new file to import. Flags = remove.
    private string? _coverSrc, _backgroundSrc, _logoSrc;
    /// <summary>
    /// A pick clears the matching removed flag and a removal clears the path, so for each image at
    /// most one of the two is set when Save runs.
    /// </summary>
    private bool _coverRemoved, _backgroundRemoved, _logoRemoved;
    /// <summary>
    /// Previews start from the game's current images and change at once, unlike the stored files.
    /// </summary>
    private System.Windows.Media.ImageSource? _coverPreview, _backgroundPreview, _logoPreview;

    public GameEditorViewModel(Game? existing, Action<Game, bool> onSave, Action<Game> onDelete, Action onClose)
    {
        // A null game means adding; Title, IsEditing and DeleteCommand's can-execute all follow
        // this flag.
        _isNew = existing is null;
        _game = existing ?? new Game();
        _onSave = onSave;
        _onDelete = onDelete;
        _onClose = onClose;

        _name = _game.Name;
        _exePath = _game.ExePath;
        // Publisher may be null on the Game; the editor works with a string and Save turns a blank
        // value back into null.
        _publisher = _game.Publisher ?? "";
        _blurBackground = _game.BlurBackground;
        _runAsAdmin = _game.RunAsAdmin;
        _coverPreview = _game.CoverImage;
        _backgroundPreview = _game.BackgroundImage;
        _logoPreview = _game.PublisherLogoImage;

        ChooseCoverCommand      = new RelayCommand(ChooseCover);
        RemoveCoverCommand      = new RelayCommand(RemoveCover);
        ChooseBackgroundCommand = new RelayCommand(ChooseBackground);
        RemoveBackgroundCommand = new RelayCommand(RemoveBackground);
        ChooseLogoCommand       = new RelayCommand(ChooseLogo);
        RemoveLogoCommand       = new RelayCommand(RemoveLogo);
        ChooseExeCommand        = new RelayCommand(ChooseExe);
        ResetExeCommand         = new RelayCommand(() => ExePath = "");
        // Save is enabled only while CanSave holds: a non-blank name and an existing file at
        // ExePath.
        SaveCommand             = new RelayCommand(Save, () => CanSave);
        CancelCommand           = new RelayCommand(() => onClose());
        // Delete only opens the confirmation, and ConfirmDeleteYesCommand does the deletion; a new
        // game can't be deleted.
        DeleteCommand           = new RelayCommand(() => ConfirmDeleteOpen = true, () => !_isNew);
        ConfirmDeleteYesCommand = new RelayCommand(ConfirmDelete);
        ConfirmDeleteNoCommand  = new RelayCommand(() => ConfirmDeleteOpen = false);
    }

    public string Title => _isNew ? Localizer.Instance["add_game_title"] : Localizer.Instance["edit_game"];
    public bool IsEditing => !_isNew;
    public bool ConfirmDeleteOpen { get => _confirmDeleteOpen; private set => SetProperty(ref _confirmDeleteOpen, value); }

    /// <summary>
    /// CanSave depends on Name and ExePath, so their setters raise its change notice whenever the
    /// value really changes.
    /// </summary>
    public string Name { get => _name; set { if (SetProperty(ref _name, value)) OnPropertyChanged(nameof(CanSave)); } }
    public string ExePath { get => _exePath; private set { if (SetProperty(ref _exePath, value)) OnPropertyChanged(nameof(CanSave)); } }
    public string Publisher { get => _publisher; set => SetProperty(ref _publisher, value); }
    public bool RunAsAdmin { get => _runAsAdmin; set => SetProperty(ref _runAsAdmin, value); }
    public bool BlurBackground { get => _blurBackground; set => SetProperty(ref _blurBackground, value); }

    public System.Windows.Media.ImageSource? CoverPreview      { get => _coverPreview;      private set => SetProperty(ref _coverPreview, value); }
    public System.Windows.Media.ImageSource? BackgroundPreview { get => _backgroundPreview; private set => SetProperty(ref _backgroundPreview, value); }
    public System.Windows.Media.ImageSource? LogoPreview       { get => _logoPreview;       private set => SetProperty(ref _logoPreview, value); }

    /// <summary>
    /// File.Exists returns false for a missing or invalid path, so a reset ExePath blocks saving.
    /// </summary>
    public bool CanSave => !string.IsNullOrWhiteSpace(Name) && File.Exists(ExePath);

    public RelayCommand ChooseCoverCommand { get; }
    public RelayCommand RemoveCoverCommand { get; }
    public RelayCommand ChooseBackgroundCommand { get; }
    public RelayCommand RemoveBackgroundCommand { get; }
    public RelayCommand ChooseLogoCommand { get; }
    public RelayCommand RemoveLogoCommand { get; }
    public RelayCommand ChooseExeCommand { get; }
    public RelayCommand ResetExeCommand { get; }
    public RelayCommand SaveCommand { get; }
    public RelayCommand CancelCommand { get; }
    public RelayCommand DeleteCommand { get; }
    public RelayCommand ConfirmDeleteYesCommand { get; }
    public RelayCommand ConfirmDeleteNoCommand { get; }

    // ---------- image pickers ----------

    private void ChooseCover()
    {
        var path = PickImage();
        if (path is null) return;
        _coverSrc = path; _coverRemoved = false;
        // Only the preview is loaded now; the picked path waits in _coverSrc for Save. The
        // background and logo pickers follow the same pattern with their own preview sizes.
        CoverPreview = ImageLoader.Load(path, 480);
    }
    private void RemoveCover() { _coverSrc = null; _coverRemoved = true; CoverPreview = null; }

    private void ChooseBackground()
    {
        var path = PickImage();
        if (path is null) return;
        _backgroundSrc = path; _backgroundRemoved = false;
        BackgroundPreview = ImageLoader.Load(path, 640);
    }
    private void RemoveBackground() { _backgroundSrc = null; _backgroundRemoved = true; BackgroundPreview = null; }

    private void ChooseLogo()
    {
        var path = PickImage();
        if (path is null) return;
        _logoSrc = path; _logoRemoved = false;
        LogoPreview = ImageLoader.Load(path, 128);
    }
    private void RemoveLogo() { _logoSrc = null; _logoRemoved = true; LogoPreview = null; }

    /// <summary>Folder of the current EXE, or "" if there isn't one - used to start the file dialogs where the game lives.</summary>
    private string CurrentExeFolder()
    {
        // GetDirectoryName can throw on a malformed path; any failure falls back to the same
        // result as having no folder.
        try
        {
            var dir = Path.GetDirectoryName(ExePath);
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) return "";
            return dir;
        }
        catch { return ""; }
    }

    // ---------- executable ----------

    private void ChooseExe()
    {
        ChooseGameFile("Game files (*.exe, *.bat)|*.exe;*.bat|Programs (*.exe)|*.exe|Batch files (*.bat)|*.bat|All files (*.*)|*.*",
            Localizer.Instance["choose_exe"]);
    }

    private void ChooseGameFile(string filter, string title)
    {
        var dlg = new OpenFileDialog
        {
            Title = title,
            Filter = filter,
            CheckFileExists = true,
            // Start where this game already lives (when editing) so picking a different file is quick
            InitialDirectory = CurrentExeFolder(),
        };
        // A cancelled dialog leaves every field as it was.
        if (dlg.ShowDialog() != true) return;

        ExePath = dlg.FileName;
        // Auto-fill the fields the user left blank, app-launcher style
        if (string.IsNullOrWhiteSpace(Name))
        {
            // The name comes from the file's parent folder: C:\Games\Foo\bin\foo.exe gives "bin",
            // while for C:\foo.exe the folder name is blank, so the file name "foo" is used.
            var folder = Path.GetFileName(Path.GetDirectoryName(dlg.FileName) ?? "");
            Name = string.IsNullOrWhiteSpace(folder) ? Path.GetFileNameWithoutExtension(dlg.FileName) : folder;
        }
        if (string.IsNullOrWhiteSpace(Publisher))
        {
            try
            {
                // CompanyName comes from the file's version resource and is null when there is
                // none, as for a batch file; a failure to read it is ignored and Publisher stays
                // blank.
                var company = FileVersionInfo.GetVersionInfo(dlg.FileName).CompanyName;
                if (!string.IsNullOrWhiteSpace(company)) Publisher = company.Trim();
            }
            catch { }
        }
    }

    // ---------- save / delete ----------

    private void Save()
    {
        // Until here the Game is unchanged, which is why Cancel can simply close.
        _game.Name = Name.Trim();
        _game.ExePath = ExePath;
        _game.Publisher = string.IsNullOrWhiteSpace(Publisher) ? null : Publisher.Trim();
        _game.BlurBackground = BlurBackground;
        _game.RunAsAdmin = RunAsAdmin;

        // Apply staged image changes
        if (_coverRemoved) { DeleteAsset(_game, _game.CoverFile); _game.CoverFile = null; }
        if (_backgroundRemoved) { DeleteAsset(_game, _game.BackgroundFile); _game.BackgroundFile = null; }
        if (_logoRemoved) { DeleteAsset(_game, _game.PublisherLogoFile); _game.PublisherLogoFile = null; }

        GameStore.ImportAssets(_game, _coverSrc, _backgroundSrc, _logoSrc);

        _onSave(_game, _isNew);
        _onClose();
    }

    private void ConfirmDelete()
    {
        // The flag is cleared first so the confirmation closes before the game is handed to the
        // delete callback.
        ConfirmDeleteOpen = false;
        _onDelete(_game);
        _onClose();
    }

    private static string? PickImage()
    {
        var dlg = new OpenFileDialog
        {
            Title = Localizer.Instance["choose_image"],
            Filter = Localizer.Instance["filter_images"],
            CheckFileExists = true,
        };
        return dlg.ShowDialog() == true ? dlg.FileName : null;
    }

    private static void DeleteAsset(Game game, string? fileName)
    {
        // AssetFile maps the game's Id and stored file name to a path; nothing happens when it
        // yields null or the file is already gone.
        var p = AppPaths.AssetFile(game.Id, fileName);
        if (p is not null && File.Exists(p)) File.Delete(p);
    }
}
