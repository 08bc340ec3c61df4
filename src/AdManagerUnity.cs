using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows Unity Ads placements. A finished "rewardedVideo" pays the double coins that
/// DoubleCoinFinish asked for.
/// </summary>
public class AdManagerUnity : MonoBehaviour
{
    public void ShowAd(string placement)
    {
        if (Advertisement.IsReady(placement))
        {
            ShowOptions options = new ShowOptions { resultCallback = result => HandleShowResult(placement, result) };
            Advertisement.Show(placement, options);
        }
    }

    void HandleShowResult(string placement, ShowResult result)
    {
        if (result == ShowResult.Finished && placement == "rewardedVideo" && DoubleCoinFinish.CheckDoubleCoin == 1)
        {
            FindObjectOfType<DoubleCoinFinish>().DoubleCoinAfterWatchAdsCallback();
        }
    }
}
