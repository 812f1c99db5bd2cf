// Stand-in for the AdMob plug-in (namespace GoogleMobileAds.Api): a loaded ad is ready and showing it
// prints it. InterstitialAd.noAds, set only by tests, makes AdMob have no interstitial to load.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class BannerView
	{
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd (AdRequest request)
		{
			Engine.Print ("AdMob banner loaded");
		}

		public void Show ()
		{
			Engine.Print ("AdMob banner shown");
		}

		public void Hide ()
		{
			Engine.Print ("AdMob banner hidden");
		}

		public void Destroy ()
		{
			Engine.Print ("AdMob banner destroyed");
		}
	}

	public class InterstitialAd
	{
		public static bool noAds;
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = !noAds;
			Engine.Print (loaded ? "AdMob interstitial loaded: " + adUnitId : "AdMob has no interstitial");
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			loaded = false;
			Engine.Print ("AdMob interstitial shown: " + adUnitId);
		}

		public void Destroy ()
		{
			loaded = false;
			Engine.Print ("AdMob interstitial destroyed: " + adUnitId);
		}
	}

	public class RewardBasedVideoAd { }
}
