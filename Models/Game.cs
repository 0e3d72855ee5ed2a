/*
 * Describes one launcher entry. The plain properties (id, name, executable, publisher, image file
 * names, flags, added time) are serialized. The [JsonIgnore] members hold display text, run and
 * selection state, and images that load only on first read. Observable setters notify bindings
 * through SetProperty, and some computed flags depend on the lazily loaded images, so ReloadImages
 * resets the image caches and re-announces every property that depends on them.
 */
using System;
using System.Windows.Media;
using System.Text.Json.Serialization;
using GamingLauncher.Services;
using GamingLauncher.ViewModels;

namespace GamingLauncher.Models
{
    public sealed class Game : ObservableObject
    {
        /// <summary>
        /// New entries get a 32-character hex id without hyphens, and the id also locates the
        /// game's asset files through AppPaths.AssetFile.
        /// </summary>
        public string Id            { get; set; } = Guid.NewGuid().ToString("N");
        public string Name          { get; set; } = "";
        public string ExePath       { get; set; } = "";
        public string? Publisher     { get; set; }
        public string? CoverFile     { get; set; }
        public string? BackgroundFile{ get; set; }
        public string? PublisherLogoFile { get; set; }
        /// <summary>Blur the background behind the game.</summary>
        public bool BlurBackground   { get; set; }
        /// <summary>Start the game with administrator rights.</summary>
        public bool RunAsAdmin       { get; set; }
        public DateTime AddedUtc     { get; set; } = DateTime.UtcNow;

        bool _isSelected;
        string _totalPlayText = "";
        [JsonIgnore]
        public string TotalPlayText   { get => _totalPlayText; set => SetProperty(ref _totalPlayText, value); }
        bool _isRunning;
        [JsonIgnore]
        public bool IsRunning         { get => _isRunning; set => SetProperty(ref _isRunning, value); }
        string _monthPlayText = "";
        [JsonIgnore]
        public string MonthPlayText   { get => _monthPlayText; set => SetProperty(ref _monthPlayText, value); }
        string _lastPlayedText = "";
        [JsonIgnore]
        public string LastPlayedText  { get => _lastPlayedText; set => SetProperty(ref _lastPlayedText, value); }
        [JsonIgnore]
        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }
        [JsonIgnore]
        public bool HasPublisher       => !string.IsNullOrWhiteSpace(Publisher);
        [JsonIgnore]
        public bool HasPublisherLogo   => PublisherLogoImage != null;
        /// <summary>
        /// Reading this forces the cover to load, and the name is shown only when there is no cover
        /// image.
        /// </summary>
        [JsonIgnore]
        public bool NameVisible        => CoverImage == null;

        ImageSource? _cover, _background, _logo;
        /// <summary>
        /// Each flag marks its image as fetched, so a null result is cached as well and is not
        /// retried until ReloadImages clears the flags.
        /// </summary>
        bool _coverLoaded, _backgroundLoaded, _logoLoaded;
        [JsonIgnore]
        public ImageSource? CoverImage    { get { if (!_coverLoaded)      { _cover = ImageLoader.Load(AppPaths.AssetFile(Id, CoverFile), 480);   _coverLoaded = true; } return _cover; } }
        [JsonIgnore]
        public ImageSource? BackgroundImage { get { if (!_backgroundLoaded) { _background = ImageLoader.Load(AppPaths.AssetFile(Id, BackgroundFile), 1280); _backgroundLoaded = true; } return _background; } }
        [JsonIgnore]
        public ImageSource? PublisherLogoImage { get { if (!_logoLoaded)  { _logo = ImageLoader.Load(AppPaths.AssetFile(Id, PublisherLogoFile), 128);    _logoLoaded = true; } return _logo; } }

        /// <summary>Reloads the images after the files in the game's folder were replaced.</summary>
        public void ReloadImages()
        {
            // The flags must be cleared before the notifications, otherwise bindings re-reading
            // the properties would get the old cached images.
            _coverLoaded = _backgroundLoaded = _logoLoaded = false;
            OnPropertyChanged(nameof(CoverImage));
            OnPropertyChanged(nameof(BackgroundImage));
            OnPropertyChanged(nameof(PublisherLogoImage));
            // NameVisible and HasPublisherLogo are computed from the images, so they are notified
            // as well.
            OnPropertyChanged(nameof(NameVisible));
            OnPropertyChanged(nameof(HasPublisherLogo));
        }
    }
}
