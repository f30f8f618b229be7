// Stand-ins for the ad services, not rebuilt: the AdMob plugin (namespace admob) and Unity Ads
// (UnityEngine.Advertisements). They show nothing and keep what was asked of them for the host
// to read.
using System.Collections.Generic;

namespace admob
{
	public enum AdSize
	{
		Banner
	}

	public enum AdPosition
	{
		TOP_LEFT
	}

	public class Admob
	{
		private static Admob instance;

		public string bannerID, interstitialID;

		public readonly HashSet<string> banners = new HashSet<string>();

		public bool interstitialLoaded;

		public int interstitialsShown;

		public static Admob Instance() => instance ??= new Admob();

		public void initAdmob(string bannerID, string interstitialID) => (this.bannerID, this.interstitialID) = (bannerID, interstitialID);

		public void removeBanner(string bannerName) => banners.Remove(bannerName);

		public void showBannerRelative(AdSize size, AdPosition position, int marginY, string bannerName) => banners.Add(bannerName);

		public void loadInterstitial() => interstitialLoaded = true;

		public void showInterstitial()
		{
			if (interstitialLoaded)
			{
				interstitialsShown++;
				interstitialLoaded = false;
			}
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static string gameId;

		public static void Initialize(string gameId) => Advertisement.gameId = gameId;
	}
}
