// Stand-in for the AdColony plug-in: configured zones have a video, and a shown video reports a
// finished view on the next frame. AdColony.noAds, set only by tests, makes it have no ad.
using UnityEngine;

public static class AdColony
{
	public static bool noAds;
	internal static bool configured;
	public static System.Action<bool> OnVideoFinished;
	public static System.Action<bool, string, int> OnV4VCResult;

	public static void Configure (string appVersion, string appId, string[] zoneIds)
	{
		configured = true;
	}

	public static bool IsVideoAvailable (string zoneId)
	{
		return configured && !noAds;
	}

	public static bool IsV4VCAvailable (string zoneId)
	{
		return IsVideoAvailable (zoneId);
	}

	public static void ShowVideoAd (string zoneId)
	{
		Engine.Print ("AdColony video shown: " + zoneId);
		Engine.Later (() => OnVideoFinished (true));
	}

	public static void ShowV4VC (bool showPopup, string zoneId)
	{
		Engine.Print ("AdColony rewarded video shown: " + zoneId);
		Engine.Later (() => OnV4VCResult (true, "", 0));
	}
}
