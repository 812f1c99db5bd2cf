// Stand-in for Unity Ads (namespace UnityEngine.Advertisements): ready a frame after Initialize,
// showing a video prints it and a finished view is reported on the next frame. Advertisement.noAds,
// set only by tests, makes it have no ad.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool noAds;
		public static bool isSupported = true;
		public static bool isInitialized;

		public static void Initialize (string gameId, bool testMode)
		{
			Engine.Later (() => isInitialized = true);
		}

		public static bool IsReady ()
		{
			return isInitialized && !noAds;
		}

		public static bool IsReady (string placementId)
		{
			return IsReady ();
		}

		public static void Show (string placementId)
		{
			Show (placementId, new ShowOptions ());
		}

		public static void Show (string placementId, ShowOptions showOptions)
		{
			Engine.Print ("Unity Ads video shown: " + placementId);
			if (showOptions.resultCallback != null)
				Engine.Later (() => showOptions.resultCallback (ShowResult.Finished));
		}
	}
}
