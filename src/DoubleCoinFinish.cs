/*
 * Handles the double-coin button: it hides the animation, sets a static flag, and asks for a
 * rewarded ad whose callback grants coins and clears the flag.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class DoubleCoinFinish : MonoBehaviour {
	public static int CheckDoubleCoin = 0;

	// Use this for initialization
	void Start () {
		CheckDoubleCoin = 0;
	}

	public void DoubleCoinGrab()
	{	
		SoundController.Sound.ClickBtn();		
		FindObjectOfType<DoubleCoinAnimation>().HideDoubleCoinstAnimation();		
		CheckDoubleCoin = 1;

		// With no ready ad, only a disabled-button sound plays and CheckDoubleCoin stays at 1.
		if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
		{
			FindObjectOfType<AdManagerUnity>().ShowAd("rewardedVideo");
		}
		else
		{
			SoundController.Sound.DisactiveButtonSound();
		}
	}

	public void DoubleCoinAfterWatchAdsCallback()
	{
		SoundController.Sound.CallBackSuccess();
		FindObjectOfType<Player2D>().CoinAfterWatchAds();
		CheckDoubleCoin = 0;
	}
}
