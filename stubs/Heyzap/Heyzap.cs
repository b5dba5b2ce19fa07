// Stand-in for the Heyzap ad mediation SDK (plugin not available): no network, so no ad is ever
// available and no display event is raised; fetches and shows are only logged.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisher_id, int options) { Debug.Log("Heyzap: start " + publisher_id); }
		public static void ShowDebugLogs() { }
		public static void ShowThirdPartyDebugLogs() { }
		public static void ShowMediationTestSuite() { Debug.Log("Heyzap: no mediation test suite"); }
	}

	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		public static void SetDisplayListener(AdDisplayListener listener) { }
		public static void Fetch() { }
		public static void Show() { Debug.Log("Heyzap: no interstitial ad"); }
		public static bool IsAvailable() { return false; }
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		public static void SetDisplayListener(AdDisplayListener listener) { }
		public static void Fetch() { }
		public static void Show() { Debug.Log("Heyzap: no incentivized ad"); }
		public static bool IsAvailable() { return false; }
	}

	public static class HZBannerAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		public static void SetDisplayListener(AdDisplayListener listener) { }
		public static void ShowWithOptions(HZBannerShowOptions showOptions) { Debug.Log("Heyzap: no banner ad (" + showOptions.Position + ")"); }
		public static void Hide() { }
		public static void Destroy() { }
	}

	/// <summary>Where a banner goes and the size asked of each network.</summary>
	[System.Serializable]
	public class HZBannerShowOptions
	{
		public enum AdMobSize { BANNER, LARGE_BANNER, LEADERBOARD, MEDIUM_RECTANGLE, SMART_BANNER }
		public enum FacebookSize { BANNER_HEIGHT_50, BANNER_HEIGHT_90, BANNER_320_50 }
		public enum InmobiSize { BANNER_320_50, BANNER_468_60, BANNER_728_90 }

		public string Position { get; set; } = "bottom";
		public AdMobSize SelectedAdMobSize { get; set; }
		public FacebookSize SelectedFacebookSize { get; set; }
		public InmobiSize SelectedInmobiSize { get; set; }
	}
}
