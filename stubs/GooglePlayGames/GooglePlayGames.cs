// Stand-in for Google Play Games (GooglePlayGames..., Com.Google.Android.Gms...). The sign-in
// service is not rebuilt: PlayGamesPlatform signs the local player in and prints the leaderboard
// it is asked to show. The other types are plain declarations for src/GPGSIds.cs,
// src/GoogleMobileAds/Api/Types.cs and src/Com/Google/Android/Gms/Games/Stats/Stats.cs.
using System;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            Console.WriteLine("Play Games: signed in");
            callback(true);
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Console.WriteLine("Play Games leaderboard: " + leaderboardId);
        }
    }

    public interface TokenClient
    {
    }
}

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
    }

    public class PlayerStats
    {
    }

    public enum CommonStatusCodes
    {
        Success = 0,
    }

    public enum ResponseStatus
    {
        Success = 1,
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }

    public class Status
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats
    {
    }

    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
