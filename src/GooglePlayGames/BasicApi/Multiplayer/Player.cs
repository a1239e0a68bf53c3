namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Represents a player in a multiplayer match.
    /// </summary>
    public class Player : PlayGamesUserProfile
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly creates players.
        /// </summary>
        internal Player(string displayName, string playerId, string avatarUrl)
            : base(displayName, playerId, avatarUrl)
        {
        }
    }
}
