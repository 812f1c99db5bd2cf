/*
 * Drives the ad wrapper directly and through menu taps, then checks the lines it writes to the
 * engine log. Each network's static noAds flag switches that network off, which shows which
 * provider the wrapper turns to next. Setting the Ads pref to 1 before launch must keep every ad
 * line out of the log.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The ad manager.</summary>
public class AdsTests : GameTest
{
	[Fact]
	public void BannerShowsHidesAndIsDestroyed ()
	{
		ToMenu ();
		AdsManagerKG.HideBanner ();
		AdsManagerKG.ShowBanner ();
		AdsManagerKG.DestroyBanner ();
		Assert.Equal (new[] { "AdMob banner hidden", "AdMob banner shown", "AdMob banner destroyed" }, Engine.log.GetRange (Engine.log.Count - 3, 3));
	}

	[Fact]
	public void InterstitialsAndVideosFallBackInTheirOrders ()
	{
		ToMenu ();
		Do ("tap onClickPlay");
		// Clearing after the Play tap drops the interstitial that tap logged, so the list below
		// holds only these four calls.
		Engine.log.Clear ();
		AdsManagerKG.ShowStaticInterstitial ();
		AdsManagerKG.ShowVideoInterstitial ();
		// With Unity Ads off, the next two video calls log an AdMob video interstitial and then
		// AdColony, as listed below.
		Advertisement.noAds = true;
		AdsManagerKG.ShowVideoInterstitial ();
		AdsManagerKG.ShowVideoInterstitial ();
		Assert.Equal (new[] {
			"AdMob interstitial shown: YOUR_ADMOB_STATIC_INTERSTITIAL_AD_UNIT_ID",
			"Unity Ads video shown: video",
			"AdMob interstitial shown: YOUR_ADMOB_VIDEO_INTERSTITIAL_AD_UNIT_ID",
			"AdColony video shown: YOUR_ADCOLONY_VIDEO_ZONE_ID" }, Engine.log);
	}

	[Fact]
	public void PlayFallsBackToUnityAdsThenToAdColonyWhichPausesTheGame ()
	{
		// AdMob interstitials are off before launch, so the Play tap falls to Unity Ads; turning
		// Unity Ads off too sends the gun Select to AdColony.
		GoogleMobileAds.Api.InterstitialAd.noAds = true;
		ToMenu ();
		Do ("tap onClickPlay");
		Assert.True (Logged ("Unity Ads video shown: video"));
		Advertisement.noAds = true;
		Script<GunSelection> ().OnClickSelect ();
		Assert.True (Logged ("AdColony video shown"));
		// The game stays at timeScale 0 during the AdColony video and is back at 1 after one
		// engine step.
		Assert.Equal (0, Time.timeScale);
		Engine.Step ();
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void AdsOneSkipsEveryAdCall ()
	{
		// The pref is saved before Host.Start so the game reads it at launch; the run then clears
		// two levels and returns to the menu without any line from the three networks.
		PlayerPrefs.SetInt ("Ads", 1);
		Host.Start ();
		Engine.Run (9);
		Assert.Equal (1, Scene);
		Assert.False (Shown ("RemoveAds"));
		Assert.False (Shown ("Restore"));
		Do ("tap onClickPlay", "tap OnClickSelect", "tap onClick1");
		Win ();
		Assert.False (Shown ("RemoveAds"));
		Do ("tap onClickNext");
		Win ();
		Do ("tap onClickSelectLevel", "tap OnClickBack");
		Assert.Equal (1, Scene);
		Assert.DoesNotContain (Engine.log, line => line.StartsWith ("AdMob") || line.StartsWith ("Unity Ads") || line.StartsWith ("AdColony"));
	}
}
