// Stand-ins for two outside services, which are not rebuilt: Unity's ad service
// (UnityEngine.Advertisements), which shows no ad and only writes out that one is shown, and Google
// Play Games' sign-in types (GooglePlayGames), which only hold what the scripts hand them.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() => System.Console.WriteLine("Advertisement shown");
    }
}

namespace GooglePlayGames.BasicApi
{
    // Success values are above zero; failures are zero or below, as CommonTypesUtil reads them.
    public enum ResponseStatus
    {
        Success = 1,
        SuccessWithStale = 2,
        InternalError = -1,
        NotAuthorized = -2,
        Timeout = -3,
    }
}

namespace GooglePlayGames
{
    public class PlayGamesUserProfile
    {
        public PlayGamesUserProfile(string displayName, string playerId, string avatarUrl)
        {
            DisplayName = displayName;
            PlayerId = playerId;
            AvatarUrl = avatarUrl;
        }

        public string DisplayName { get; }
        public string PlayerId { get; }
        public string AvatarUrl { get; }
    }
}
