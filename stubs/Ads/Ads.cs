// Stand-in for the two ad SDKs (Unity Ads: UnityEngine.Advertisements; AdMob: GoogleMobileAds.Api).
// Ads are a service not rebuilt here: each "plays" a test ad at once and prints it. A test's own
// call may make a network not ready, or a Unity ad end otherwise than finished.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;
		public static bool isShowing => false;
		public static bool IsReady(string placementId) => ready;
		public static void Show(string placementId, ShowOptions options = null)
		{
			Console.WriteLine("[ad] Unity Ads test ad: " + placementId);
			options?.resultCallback?.Invoke(result);
		}
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	public class Reward : EventArgs { }

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;
		public void Show()
		{
			Console.WriteLine(loaded ? "[ad] AdMob test interstitial: " + adUnitId : "[ad] AdMob interstitial not loaded");
			loaded = false;
		}
	}

	public class RewardBasedVideoAd
	{
		/// <summary>Whether the network has an ad to fill a request with.</summary>
		public static bool fill = true;
		public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();
		public event EventHandler<Reward> OnAdRewarded;
		bool loaded;

		public void LoadAd(AdRequest request, string adUnitId) => loaded = true;
		public bool IsLoaded() => loaded && fill;
		/// <summary>Plays the test ad; the reward is raised when it has ended, on the next frame.</summary>
		public void Show()
		{
			Console.WriteLine("[ad] AdMob test rewarded video");
			loaded = false;
			Engine.later.Add(() => OnAdRewarded?.Invoke(this, new Reward()));
		}

		internal static void Reset()
		{
			fill = true;
			Instance = new RewardBasedVideoAd();
		}
	}
}
