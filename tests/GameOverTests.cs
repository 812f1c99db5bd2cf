/*
 * Plays levels through to the result screen with the GameTest helpers. It checks the summary
 * texts, the CurrentCash and RateUs prefs, and the scene each button loads with the ad lines it
 * logs. Rewarded videos are steered by switching AdColony and Unity Ads off in turn.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The result screen, its buttons and the rewarded video.</summary>
public class GameOverTests : GameTest
{
	[Fact]
	public void WinShowsTheSummaryAndAddsItsTotalOnce ()
	{
		PlayerPrefs.SetInt ("Level", 10);
		ToLevel (11);
		Win ();
		Assert.True (Shown ("LevelCleared"));
		Assert.False (Shown ("GameOverPanel"));
		Assert.False (Shown ("RateUs"));
		// The total adds the win amount to the two products: 20100 + 2 × 70 + 2 × 180 = 20600.
		Assert.Equal ("20100", Text ("Win"));
		Assert.Equal ("2 x 70", Text ("KillsX"));
		Assert.Equal ("140", Text ("Kills"));
		Assert.Equal ("2 x 180", Text ("HeadshotsX"));
		Assert.Equal ("360", Text ("Headshots"));
		Assert.Equal ("20600", Text ("Total"));
		// The total reaches CurrentCash only after the wait, and only once: the 20000 granted at
		// menu start plus 20600 gives 40600.
		Do ("wait 1");
		Assert.Equal (40600, Pref ("CurrentCash"));
		Assert.Equal ("x 40600", Text ("Cash"));
		Assert.Equal ("+ 19250 Cash", Text ("FreeCash"));
	}

	[Fact]
	public void RateUsPromptFollowsItsStates ()
	{
		ToLevel (1);
		Win ();
		// RateUs works as a state counter: 1 after the first win with no prompt, a prompt on the
		// second win, 3 after No, and 4 after Yes or the Rate Us button, with no prompt once it is
		// 4.
		Assert.Equal (1, Pref ("RateUs"));
		Assert.False (Shown ("RateUs"));
		Do ("tap onClickRetry");
		Win ();
		Assert.True (Shown ("RateUs"));
		Do ("tap onClickRateUsNo");
		Assert.Equal (3, Pref ("RateUs"));
		Assert.False (Shown ("RateUs"));
		// After No, the prompt stays off for two wins and comes back on the third.
		foreach (bool prompted in new[] { false, false, true })
		{
			Do ("tap onClickRetry");
			Win ();
			Assert.Equal (prompted, Shown ("RateUs"));
		}
		Do ("tap onClickRateUsYes");
		Assert.Equal (4, Pref ("RateUs"));
		Assert.True (Logged ("Open market://details?id=com.example.zombie.killer"));
		Do ("tap onClickRetry");
		Win ();
		Assert.False (Shown ("RateUs"));
	}

	[Fact]
	public void ButtonsReplayMoveOnOrLeaveWithAds ()
	{
		ToLevel (1);
		Win ();
		Do ("tap onClickMissionSummaryOk", "tap onClickMoreGames", "tap onClickRateUs");
		Assert.False (Shown ("MissionSummary"));
		Assert.True (Logged ("Open market://search?q=pub:Example+Studio"));
		Assert.Equal (4, Pref ("RateUs"));
		// Cleared so that each Logged check below sees only the lines of the next tap.
		Engine.log.Clear ();
		Do ("tap onClickNext");
		Assert.Equal (4, Scene);
		// Next loads level 2 straight into the play scene (4), behind an AdMob interstitial with
		// the banner hidden.
		Assert.Equal (2, StaticSctipt.LevelSelected);
		Assert.True (Logged ("AdMob interstitial shown"));
		Assert.True (Logged ("AdMob banner hidden"));
		Win ();
		Engine.log.Clear ();
		Do ("tap onClickRetry");
		Assert.Equal (4, Scene);
		Assert.Equal (2, StaticSctipt.LevelSelected);
		Assert.True (Logged ("AdMob interstitial shown"));
		Win ();
		Do ("tap onClickSelectLevel");
		Assert.Equal (2, Scene);
		// Leaving for level selection shows a Unity Ads video instead of an AdMob interstitial.
		Assert.True (Logged ("Unity Ads video shown: video"));
		Do ("tap OnClickSelect", "tap onClick1");
		Win ();
		Do ("tap onClickMainMenu");
		Assert.Equal (1, Scene);
	}

	[Fact]
	public void FinishedRewardedVideoAddsCashOnceAndIsHandledOnce ()
	{
		ToLevel (1);
		Win ();
		int cash = Pref ("CurrentCash");
		// The short wait lets the reward land; each finished rewarded video adds 3750, so two add
		// 7500 to the cash before the first.
		Do ("tap onClickRewardedVideo", "wait 0.1");
		Assert.True (Logged ("AdColony rewarded video shown"));
		Assert.Equal (cash + 3750, Pref ("CurrentCash"));
		Assert.Equal ("Congrats!", Text ("Title"));
		Assert.Equal ("You have successfully earned: 3750 Cash.", Text ("Message"));
		// Counted before a further wait so the check below proves the finished video's analytics
		// event is not sent a second time.
		int events = Engine.log.FindAll (line => line.StartsWith ("Analytics: Rewarded Video")).Count;
		Do ("wait 1");
		Assert.Equal (events, Engine.log.FindAll (line => line.StartsWith ("Analytics: Rewarded Video")).Count);
		// With AdColony off, the same button falls back to the Unity Ads rewardedVideo placement.
		AdColony.noAds = true;
		Do ("tap onClickRewardedVideo", "wait 1");
		Assert.True (Logged ("Unity Ads video shown: rewardedVideo"));
		Assert.Equal (cash + 7500, Pref ("CurrentCash"));
		Do ("tap CloseReward");
		Assert.False (Shown ("Reward"));
		Assert.False (Shown ("RewardedVideo"));
	}

	[Fact]
	public void NoRewardedOfferSaysSorry ()
	{
		ToLevel (1);
		Win ();
		// With both rewarded networks off, the button shows the sorry message and logs an
		// UnAvailable analytics event.
		AdColony.noAds = Advertisement.noAds = true;
		Do ("tap onClickRewardedVideo");
		Assert.Equal ("Sorry!", Text ("Title"));
		Assert.Equal ("No Offers Currently Available", Text ("Message"));
		Assert.True (Logged ("Analytics: Rewarded Video / UnAvailable / From Game Over / 3"));
	}
}
