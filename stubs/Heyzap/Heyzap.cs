// A plain stand-in for the Heyzap ad SDK, not the SDK itself: no network and no ads. It reports to
// the Unity console what the SDK would show.
using UnityEngine;

/// <summary>
/// Starts the ad SDK.
/// </summary>
public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	internal static bool started;

	public static void start(string publisherId, int options)
	{
		started = true;
	}
}

/// <summary>
/// Interstitial ads, shown only once the SDK is started.
/// </summary>
public static class HZInterstitialAd
{
	public static void show(string tag)
	{
		if (HeyzapAds.started)
			Debug.Log("Heyzap: interstitial shown: " + tag);
		else
			Debug.Log("Heyzap: ads not started, no interstitial shown");
	}
}
