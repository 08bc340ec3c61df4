using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// AdMob interstitials. The first one is requested at start, and each one shown requests the next.
/// </summary>
public class AdmobBannerController : MonoBehaviour
{
    public static AdmobBannerController Instance;

    /// <summary>
    /// Must match the interstitial ad unit configured for the game.
    /// </summary>
    public string interstitialAdUnitId = "YOUR_ADMOB_INTERSTITIAL_ID";

    private InterstitialAd interstitial;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialAdUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        RequestInterstitial();
    }
}
