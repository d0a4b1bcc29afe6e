/*
 * Wraps Tapdaq's AdManager for a Unity game: Awake starts the SDK, keeps the object across scene
 * loads and exposes it through a static instance. Interstitials and banners work through Tapdaq
 * events, so loading waits for the config callback and showing waits for an AdAvailable event that
 * matches the ad type. Video and rewarded ads call AdManager directly with fixed tags.
 */
using UnityEngine;
using Tapdaq;

public class AlratoAds : MonoBehaviour
{
	public static AlratoAds instance;

	void Awake()
	{
		AdManager.Init ();
		DontDestroyOnLoad (transform.gameObject);
		// The instance is set only when the object is active in the hierarchy, so an inactive copy
		// leaves it unchanged.
		if (transform.gameObject.activeInHierarchy)
			instance = this;
	}

	public void LoadInterOnStart()
	{
		TDCallbacks.TapdaqConfigLoaded += LoadIntertisial;
	}

	public void LoadIntertisial()
	{
		AdManager.LoadInterstitialWithTag ("bootup");
	}

	public void ShowIntertitial()
	{
		// Removing before adding keeps repeated calls from stacking duplicate handlers.
		TDCallbacks.AdAvailable -= OnIntertitialAdAvailable;
		TDCallbacks.AdAvailable += OnIntertitialAdAvailable;
	}

	public void LoadBanner()
	{
		TDCallbacks.TapdaqConfigLoaded += OnTapdaqBannerLoaded;
	}

	public void ShowBanner()
	{
		// This handler is never removed, so any later BANNER event shows the banner again.
		TDCallbacks.AdAvailable += OnBannerAvailable;
	}

	public void LoadVideoAd()
	{
		AdManager.LoadVideoWithTag ("VideoAd");
	}

	public void ShowVideoAd()
	{
		AdManager.ShowVideo ("VideoAd");
	}

	public void LoadRewardedVideoAd()
	{
		AdManager.LoadRewardedVideoWithTag ("RewardedAd");
	}
	public bool IsRewardedAvailable()
	{
		if (AdManager.IsRewardedVideoReadyWithTag ("RewardedAd")) {

			return true;
		}
		return false;
	}
	public void ShowRewardedVideoAd()
	{
		AdManager.ShowRewardVideo ("RewardedAd");
	}

	void OnIntertitialAdAvailable(TDAdEvent e)

	{
		if (e.adType == "INTERSTITIAL"&&e.tag=="bootup") {
			AdManager.ShowInterstitial ("bootup");
			// Unsubscribing after the show means one ShowIntertitial call shows at most one bootup
			// interstitial.
			TDCallbacks.AdAvailable -= OnIntertitialAdAvailable;
		}
	}

	void OnTapdaqBannerLoaded(){
		AdManager.RequestBanner (TDMBannerSize.Banner_320x50);
	}

	void OnBannerAvailable(TDAdEvent e){
		if (e.adType == "BANNER") {
			AdManager.ShowBanner (TDBannerPosition.TopCenter);
		}
	} 
}
