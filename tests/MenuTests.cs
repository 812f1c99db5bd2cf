/*
 * Covers launch from the intro scene to the menu, with and without the promoted app installed. It
 * also covers the main menu's controls: sensitivity, sound, settings, links, the rotating
 * other-games icon, and the store with its billing. Time is advanced with Engine.Run, and taps are
 * typed lines handed to the host.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The intro, the main menu and the store.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void IntroFadesThenShowsThePromoWhenTheAppIsMissing ()
	{
		Host.Start ();
		// At 2.4 s the ads are loaded but the screen has not faded; the fade is logged by 2.6 s,
		// and by 3.9 s the splash has given way to the promo.
		Engine.Run (2.4f);
		Assert.False (Logged ("Screen fades"));
		Assert.True (Logged ("AdMob banner loaded"));
		Assert.True (Logged ("AdMob interstitial loaded"));
		Assert.True (UnityEngine.Advertisements.Advertisement.IsReady ());
		Engine.Run (0.2f);
		Assert.True (Logged ("Screen fades"));
		Engine.Run (1.3f);
		Assert.False (Shown ("Splash"));
		Assert.True (Shown ("PromoAd"));
		Assert.True (Logged ("AdMob banner hidden"));
		// Without the app installed the promo waits for a tap, so 8 s later the intro scene (0) is
		// still active.
		Engine.Run (8);
		Assert.Equal (0, Scene);
	}

	[Fact]
	public void IntroLoadsTheMenuWithItsMusicWhenTheAppIsInstalled ()
	{
		AndroidJavaObject.installedPackages.Add ("com.example.zombie.slayer");
		Host.Start ();
		// The loading label gains dots over time, one at 4.5 s and three at 5.7 s, and the menu
		// (scene 1) is active by 8.7 s.
		Engine.Run (4.5f);
		Assert.False (Shown ("PromoAd"));
		Assert.Equal ("Loading.", Text ("Loading"));
		Engine.Run (1.2f);
		Assert.Equal ("Loading...", Text ("Loading"));
		Engine.Run (3);
		Assert.Equal (1, Scene);
		Assert.True (GameObject.Find ("MenuSound").GetComponent<AudioSource> ().isPlaying);
	}

	/// <summary>
	/// Every promo button hides the promo and logs its own analytics event; only Ad and Install
	/// open the store page, and all three reach the menu 4.1 s later.
	/// </summary>
	[Theory]
	[InlineData ("OnClickAd", "/ Clicked Ad /", true)]
	[InlineData ("OnClickInstall", "/ Clicked Install /", true)]
	[InlineData ("OnCloseAd", "/ Clicked Later /", false)]
	public void PromoButtonsHideThePromoAndLoadTheMenu (string button, string analyticsEvent, bool opensStore)
	{
		Host.Start ();
		// 4 s is past the 3.9 s at which the intro test finds the promo shown.
		Engine.Run (4);
		Do ("tap " + button);
		Assert.False (Shown ("PromoAd"));
		Assert.True (Logged (analyticsEvent));
		Assert.Equal (opensStore, Logged ("Open market://details?id=com.example.zombie.slayer"));
		Engine.Run (4.1f);
		Assert.Equal (1, Scene);
	}

	[Fact]
	public void MenuStartSetsUpServicesAndTheOneTimeReward ()
	{
		ToMenu ();
		Assert.True (Logged ("Facebook initialising"));
		Assert.True (Logged ("Facebook app activated"));
		// Menu start initialises Facebook, schedules a notification repeating a day (86400 s)
		// apart, shows the banner and grants the one-time 20000 cash.
		Assert.True (Logged ("Notification 1 repeating, first after 86400 s"));
		Assert.True (Logged ("AdMob banner shown"));
		Assert.Equal (20000, Pref ("CurrentCash"));
		Assert.Equal ("1 x", Script<MainMenu> ().sensitivityText.text);
		Assert.False (Shown ("SoundCross"));
		Assert.True (Shown ("RemoveAds"));
		// Coming back from the store runs menu start again: Facebook is activated twice but
		// initialised once, and the cash is not granted again.
		Do ("tap OnClickStore", "tap onClickBack");
		Assert.Single (Engine.log, "Facebook initialising");
		Assert.Equal (2, Engine.log.FindAll (line => line == "Facebook app activated").Count);
		Assert.Equal (20000, Pref ("CurrentCash"));
	}

	[Fact]
	public void SensitivityStepsThroughFourValuesAndBack ()
	{
		ToMenu ();
		// Each tap moves to the next of four steps and wraps back to 1 x; the saved float follows
		// the label: 2 x is 1.3, 3 x is 1.6, 4 x is 2 and 1 x is 1.
		string[] labels = { "2 x", "3 x", "4 x", "1 x" };
		float[] values = { 1.3f, 1.6f, 2, 1 };
		for (int i = 0; i < 4; i++)
		{
			Do ("tap onClickSensitivity");
			Assert.Equal (labels[i], Script<MainMenu> ().sensitivityText.text);
			Assert.Equal (values[i], PlayerPrefs.GetFloat ("Sensitivity"));
		}
	}

	[Fact]
	public void UnknownSensitivityIsResetToOne ()
	{
		// 1.45 matches none of the four steps, so the menu shows 1 x and saves 1.
		PlayerPrefs.SetFloat ("Sensitivity", 1.45f);
		ToMenu ();
		Assert.Equal ("1 x", Script<MainMenu> ().sensitivityText.text);
		Assert.Equal (1, PlayerPrefs.GetFloat ("Sensitivity"));
	}

	[Fact]
	public void SoundMutesWithTheCrossAndSettingsOpenAndClose ()
	{
		ToMenu ();
		// Muting sets AudioListener.volume to 0 and shows the cross, which survives a trip to the
		// store and back.
		Do ("tap onClickSound");
		Assert.Equal (0, AudioListener.volume);
		Assert.True (Shown ("SoundCross"));
		Do ("tap OnClickStore", "tap onClickBack");
		Assert.True (Shown ("SoundCross"));
		Do ("tap onClickSound");
		Assert.Equal (1, AudioListener.volume);
		Assert.False (Shown ("SoundCross"));
		Do ("tap onClickSettings");
		Assert.True (Shown ("SettingsDetail"));
		Do ("tap onClickCross");
		Assert.False (Shown ("SettingsDetail"));
	}

	[Fact]
	public void PlayShowsAnInterstitialThenGunSelection ()
	{
		ToMenu ();
		Do ("tap onClickPlay");
		Assert.True (Logged ("AdMob interstitial shown"));
		Assert.Equal (2, Scene);
	}

	[Fact]
	public void LinksOpenTheirPagesAndExitOrEscapeQuits ()
	{
		ToMenu ();
		Do ("tap onClickMoreGames", "tap onClickFacebook", "tap onClickTweeter", "tap onClickRateUs");
		Assert.True (Logged ("Open market://search?q=pub:Example+Studio"));
		Assert.True (Logged ("Open https://www.facebook.com/ExampleStudio/"));
		Assert.True (Logged ("Open https://twitter.com/example_studio"));
		Assert.True (Logged ("Open market://details?id=com.example.zombie.hunter.zombie.killer"));
		Assert.True (Logged ("Analytics: Tweeter Page / Button Pressed / From Main Menu / 1"));
		Do ("tap onClickExit");
		// Application.quit is a flag that stays set, so it is cleared to show that Escape quits on
		// its own.
		Assert.True (Application.quit);
		Application.quit = false;
		Do ("key Escape");
		Assert.True (Application.quit);
	}

	[Fact]
	public void OtherGamesOpensTheCurrentGameAndWrapsAround ()
	{
		ToMenu ();
		// Each tap opens the shown game's link, logs it and moves the icon on; three taps come
		// back to the first entry with the saved OtherGames index at 0.
		GamesData[] games = Script<OtherGames> ().otherGamesData;
		Image icon = GameObject.Find ("Icon").GetComponent<Image> ();
		Assert.Same (games[0].icon, icon.sprite);
		Do ("tap otherGames");
		Assert.True (Logged ("Open " + games[0].link));
		Assert.True (Logged ("Analytics: Other Games / MainMenu / " + games[0].name + " / 1"));
		Assert.Same (games[1].icon, icon.sprite);
		Do ("tap otherGames", "tap otherGames");
		Assert.True (Logged ("Open " + games[2].link));
		Assert.Equal (0, Pref ("OtherGames"));
		Assert.Same (games[0].icon, icon.sprite);
	}

	[Fact]
	public void StoreShowsCashAndReturnsWhereItWasOpened ()
	{
		ToMenu ();
		Do ("tap OnClickStore");
		// The store is scene 6 and returns to its caller: the menu (1) or gun selection (2).
		Assert.Equal (6, Scene);
		Assert.Equal ("x 20000", Text ("Cash"));
		Do ("tap onClickBack");
		Assert.Equal (1, Scene);
		Do ("tap onClickPlay", "tap OnClickStore", "tap onClickBack");
		Assert.Equal (2, Scene);
	}

	[Fact]
	public void StorePacksAddCashOnlyWhenPaid ()
	{
		ToMenu ();
		// Pack taps change nothing while Billing.paid is false; once paid, the 150000 pack lands
		// after the wait: 20000 + 150000 = 170000.
		Do ("tap OnClickStore", "tap onClick60000", "tap onClick350000");
		Assert.Equal (20000, Pref ("CurrentCash"));
		Billing.paid = true;
		Do ("tap onClick150000", "wait 1");
		Assert.Equal (170000, Pref ("CurrentCash"));
		Assert.Equal ("x 170000", Text ("Cash"));
	}
}
