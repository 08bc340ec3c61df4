using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Play Games leaderboard and the store page, for the home screen's buttons.
/// </summary>
public class LeaderboardController : MonoBehaviour
{
    /// <summary>
    /// The game's page in the store.
    /// </summary>
    public string storeUrl = "market://details?id=YOUR_PACKAGE_NAME";

    void Start()
    {
        PlayGamesPlatform.Activate();
    }

    public void ShowLB()
    {
        PlayGamesPlatform.Instance.Authenticate(success =>
        {
            if (success)
            {
                PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_best_score);
            }
        });
    }

    public void RateGame()
    {
        Application.OpenURL(storeUrl);
    }
}
