namespace GamingLauncher.Models
{
    public sealed class AppSettings
    {
        public string Language     { get; set; } = "en";
        /// <summary>dark | midnight | graphite | light</summary>
        public string Theme        { get; set; } = "dark";
        /// <summary>The accent colour as hex.</summary>
        public string Accent       { get; set; } = "#FF0000";
        /// <summary>
        /// When true, the launcher reopens after a game exits.
        /// </summary>
        public bool ReopenAfterGame{ get; set; } = true;
    }
}
