/*
 * Holds leaderboard id strings as compile-time constants for best score, best distance and total
 * coins.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using UnityEngine;
using static GooglePlayGames.PlayGamesPlatform;

public static class GPGSIds
{
    /// <summary>
    /// Being const, each value is copied into calling code when it is compiled.
    /// </summary>
    public const string leaderboard_best_score = "YOUR_LEADERBOARD_BEST_SCORE_ID";
    public const string leaderboard_best_distance = "YOUR_LEADERBOARD_BEST_DISTANCE_ID";
    public const string leaderboard_total_coins = "YOUR_LEADERBOARD_TOTAL_COINS_ID";
}
