/*
 * Records one play period of a game, matched by GameId, with UTC start and end.
 */
using System;

namespace GamingLauncher.Models
{
    public sealed class PlaySession
    {
        public string GameId    { get; set; } = "";
        public DateTime StartUtc{ get; set; }
        public DateTime EndUtc  { get; set; }
    }
}
