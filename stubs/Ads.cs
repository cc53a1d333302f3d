// Stand-ins for the ad SDKs: StartApp, Heyzap (video and interstitial) and AdMob (interstitial and
// banner). No ad network is reached: each logs what it would load, show or hide.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd() { Debug.Log("StartApp: ad loaded"); }

		public static void showAd() { Debug.Log("StartApp: ad shown"); }
	}
}

public static class HZVideoAd
{
	/// <summary>No video is ever ready unless a test says so.</summary>
	public static bool available;

	public static bool isAvailable(string tag) { return available; }

	public static void show(string tag) { Debug.Log("Heyzap: video shown"); }
}

public static class HZInterstitialAd
{
	/// <summary>No interstitial is ever ready unless a test says so.</summary>
	public static bool available;

	public static bool isAvailable(string tag) { return available; }

	public static void show(string tag) { Debug.Log("Heyzap: interstitial shown"); }
}

/// <summary>Added to a new object wherever the game wants an AdMob interstitial.</summary>
public class AdmobInterstitial : MonoBehaviour
{
	public void Start() { Debug.Log("AdMob: interstitial loaded and shown"); }
}

/// <summary>The AdMob banner of the menu.</summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void Start() { Debug.Log("AdMob: banner shown"); }

	public void hide_ads() { Debug.Log("AdMob: banner hidden"); }
}
