// Stand-in for the StartApp ad SDK: reports the banners and interstitials it is asked for; shows none.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { BOTTOM, TOP }

		static bool loaded;

		public static void addBanner(BannerType type, BannerPosition position) { Debug.Log("StartApp banner: " + type + " at " + position); }

		public static void loadAd()
		{
			loaded = true;
			Debug.Log("StartApp interstitial loading");
		}

		/// <summary>Shows an interstitial only when one was loaded.</summary>
		public static void showAd()
		{
			if (loaded) Debug.Log("StartApp interstitial shown");
			loaded = false;
		}
	}
}
