// Stand-ins for the other plug-ins the scripts call: Google Analytics, the Facebook SDK, local
// notifications, the screen-fade asset and the store's billing. Each prints what it does.
using UnityEngine;

/// <summary>Stand-in for the Google Analytics plug-in: each event is printed and kept in Engine.log.</summary>
public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogEvent (string eventCategory, string eventAction, string eventLabel, long value)
	{
		Engine.Print ("Analytics: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
}

/// <summary>Stand-in for the local notifications plug-in.</summary>
public static class LocalNotification
{
	public static void SendRepeatingNotification (int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
	{
		Engine.Print ("Notification " + id + " repeating, first after " + delay + " s: " + title + " " + message);
	}
}

/// <summary>Stand-in for the screen-fade asset: the fade runs from clear (0) to black (1) over a second.</summary>
public class DefaultScreenFader : MonoBehaviour
{
	public float fade;
	bool fading;

	public void myScreenFadeerFunction ()
	{
		fading = true;
		Engine.Print ("Screen fades");
	}

	void Update ()
	{
		if (fading && fade < 1)
			fade = System.Math.Min (1, fade + Engine.frameTime);
	}
}

/// <summary>Stand-in for the store's billing: it answers unpaid unless a test sets paid.</summary>
public static class Billing
{
	public static bool paid;

	public static bool Purchase (string productId)
	{
		Engine.Print ("Billing: " + productId + (paid ? " paid" : " not paid"));
		return paid;
	}
}

namespace Facebook.Unity
{
	public delegate void InitDelegate ();

	public delegate void HideUnityDelegate (bool isUnityShown);

	/// <summary>Stand-in for the Facebook SDK: Init calls back on the next frame.</summary>
	public static class FB
	{
		public static bool IsInitialized { get; internal set; }

		public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			Engine.Print ("Facebook initialising");
			Engine.Later (() => { IsInitialized = true; onInitComplete (); });
		}

		public static void ActivateApp ()
		{
			Engine.Print ("Facebook app activated");
		}
	}
}
