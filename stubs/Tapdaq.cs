// Stand-in for the Tapdaq ads SDK: no network and no real ads. Loading a tag readies that ad at
// once and reports it through TDCallbacks.AdAvailable; showing a ready ad records it in Shown and
// uses it up. The host delivers the ad config with DeliverConfig.
using System;
using System.Collections.Generic;

namespace Tapdaq
{
	public class TDAdEvent
	{
		public string adType;
		public string tag;
	}

	public enum TDMBannerSize
	{
		Banner_320x50
	}

	public enum TDBannerPosition
	{
		TopCenter
	}

	public static class TDCallbacks
	{
		public static event Action TapdaqConfigLoaded;
		public static event Action<TDAdEvent> AdAvailable;

		internal static void OnConfigLoaded()
		{
			TapdaqConfigLoaded?.Invoke();
		}

		internal static void OnAdAvailable(string adType, string tag)
		{
			AdAvailable?.Invoke(new TDAdEvent { adType = adType, tag = tag });
		}
	}

	public static class AdManager
	{
		/// <summary>Each ad shown, as its type and tag, such as "VIDEO VideoAd".</summary>
		public static readonly List<string> Shown = new List<string>();
		static readonly HashSet<string> ready = new HashSet<string>();
		static bool initialised;

		/// <summary>Starts a session with no ad loaded or shown.</summary>
		public static void Init()
		{
			initialised = true;
			ready.Clear();
			Shown.Clear();
		}

		/// <summary>The host delivers the ad config, as the SDK does once it has fetched it.</summary>
		public static void DeliverConfig()
		{
			TDCallbacks.OnConfigLoaded();
		}

		public static void LoadInterstitialWithTag(string tag)
		{
			Load("INTERSTITIAL", tag);
		}

		public static void ShowInterstitial(string tag)
		{
			Show("INTERSTITIAL", tag);
		}

		public static void LoadVideoWithTag(string tag)
		{
			Load("VIDEO", tag);
		}

		public static void ShowVideo(string tag)
		{
			Show("VIDEO", tag);
		}

		public static void LoadRewardedVideoWithTag(string tag)
		{
			Load("REWARDED", tag);
		}

		public static bool IsRewardedVideoReadyWithTag(string tag)
		{
			return ready.Contains("REWARDED " + tag);
		}

		public static void ShowRewardVideo(string tag)
		{
			Show("REWARDED", tag);
		}

		public static void RequestBanner(TDMBannerSize size)
		{
			Load("BANNER", size.ToString());
		}

		public static void ShowBanner(TDBannerPosition position)
		{
			Shown.Add("BANNER " + position);
		}

		static void Load(string adType, string tag)
		{
			if (initialised)
			{
				ready.Add(adType + " " + tag);
				TDCallbacks.OnAdAvailable(adType, tag);
			}
		}

		static void Show(string adType, string tag)
		{
			if (ready.Remove(adType + " " + tag))
			{
				Shown.Add(adType + " " + tag);
			}
		}
	}
}
