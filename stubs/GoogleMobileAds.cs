// Stand-in for the Google Mobile Ads (AdMob) SDK: reports the banners and interstitials it is asked for; shows none.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize { public static readonly AdSize SmartBanner = new AdSize(); }

	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		string adUnitId;
		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { Debug.Log("AdMob banner loading: " + adUnitId); }
		public void Show() { Debug.Log("AdMob banner shown"); }
		public void Hide() { Debug.Log("AdMob banner hidden"); }
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;
		static InterstitialAd shown;
		public event EventHandler<EventArgs> OnAdClosed;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		/// <summary>For the host: the user closes the interstitial on screen, if one is.</summary>
		public static void CloseShown()
		{
			var ad = shown;
			shown = null;
			ad?.OnAdClosed?.Invoke(ad, EventArgs.Empty);
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Debug.Log("AdMob interstitial loading: " + adUnitId);
		}

		public bool IsLoaded() => loaded;
		public void Show()
		{
			shown = this;
			Debug.Log("AdMob interstitial shown");
		}
		public void Destroy() { loaded = false; }
	}
}
