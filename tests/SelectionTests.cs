/*
 * Walks the gun selection scene (2) with its Previous and Next arrows, lock and price labels, and
 * purchase dialogs. It then walks the level selection scene (3), whose buttons lock levels past
 * the saved one. Cash, owned guns and the selected gun live in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

/// <summary>Choosing and buying a gun, and choosing a level.</summary>
public class SelectionTests : GameTest
{
	[Fact]
	public void GunsShowTheSavedOneWithLocksPricesAndEndArrows ()
	{
		// Saved gun 3 is the last, so Next is hidden; stepping back shows Sniper and Carbine
		// locked with their prices, and the first gun, Rifle, has no lock and no Previous arrow.
		PlayerPrefs.SetInt ("GunSelected", 3);
		ToMenu ();
		Do ("tap onClickPlay");
		Assert.True (Shown ("Barrett"));
		Assert.False (Shown ("Next"));
		Assert.Equal ("700000", Text ("Price"));
		string[] guns = { "Sniper", "Carbine" };
		string[] prices = { "300000", "125000" };
		for (int i = 0; i < 2; i++)
		{
			Do ("tap OnClickPrevious");
			Assert.True (Shown (guns[i]));
			Assert.True (Shown ("Lock"));
			Assert.Equal (prices[i], Text ("Price"));
		}
		Do ("tap OnClickPrevious");
		Assert.True (Shown ("Rifle"));
		Assert.False (Shown ("Carbine"));
		Assert.False (Shown ("Lock"));
		Assert.False (Shown ("Previous"));
		Assert.True (Shown ("Next"));
		// On this screen a drag turns the shown gun model: 10 by 0 gives -15 degrees.
		Do ("drag 10 0");
		Assert.Equal (-15, GameObject.Find ("Rifle").transform.eulerAngles.y);
	}

	[Fact]
	public void BuyingNeedsConfirmationAndEnoughCash ()
	{
		// With 105000, buying the gun after Rifle leaves 0, sets Gun1 to 1 and removes its lock;
		// with 0 left, the next purchase opens InsufficientCash and Gun2 stays 0.
		PlayerPrefs.SetInt ("CurrentCash", 105000);
		ToMenu ();
		Do ("tap onClickPlay", "tap OnClickNext", "tap OnClickBuy");
		// The confirmation dialog replaces the gun display until it is answered.
		Assert.True (Shown ("Confirmation"));
		Assert.False (Shown ("Guns"));
		Do ("tap OnClickBuyNo");
		Assert.False (Shown ("Confirmation"));
		Assert.True (Shown ("Carbine"));
		Do ("tap OnClickBuy", "tap OnClickBuyYes");
		Assert.Equal (0, Pref ("CurrentCash"));
		Assert.Equal (1, Pref ("Gun1"));
		Assert.Equal ("x 0", Text ("Cash"));
		Assert.False (Shown ("Lock"));
		Assert.True (Shown ("Carbine"));
		Do ("tap OnClickNext", "tap OnClickBuy", "tap OnClickBuyYes");
		Assert.True (Shown ("InsufficientCash"));
		Assert.Equal (0, Pref ("Gun2"));
		Do ("tap OnClickInsufficientOK");
		Assert.False (Shown ("InsufficientCash"));
		Assert.True (Shown ("Sniper"));
	}

	[Fact]
	public void SelectLoadsLevelsWithAnInterstitialAndBackReturnsToTheMenu ()
	{
		ToMenu ();
		Do ("tap onClickPlay", "tap OnClickBack");
		Assert.Equal (1, Scene);
		Do ("tap onClickPlay");
		// Called directly so the state between the tap and the scene load can be checked; one
		// engine step later the level selection scene (3) is active.
		Script<GunSelection> ().OnClickSelect ();
		Assert.True (Shown ("Loading"));
		Assert.False (Shown ("Guns"));
		Assert.True (Logged ("AdMob interstitial shown"));
		Assert.True (Logged ("Analytics: Guns / Pressed Button / Selected Gun 0 / 1"));
		Engine.Step ();
		Assert.Equal (3, Scene);
	}

	[Fact]
	public void LevelsUpToTheSavedOneAreOpenAndEachButtonPlaysItsLevel ()
	{
		PlayerPrefs.SetInt ("Level", 2);
		ToMenu ();
		Do ("tap onClickPlay", "tap OnClickSelect");
		Transform buttons = GameObject.Find ("Levels").transform;
		// Each button's second child is its lock; with Level 2 saved, the buttons for levels 1 to
		// 3 are open and the rest are locked.
		for (int i = 0; i < 30; i++)
			Assert.Equal (i > 2, buttons.GetChild (i).GetChild (1).gameObject.activeSelf);
		Do ("tap onClickBack");
		Assert.Equal (2, Scene);
		Do ("tap OnClickSelect", "tap onClick3");
		// The level button stores its number in LevelSelected and loads the play scene (4).
		Assert.Equal (3, StaticSctipt.LevelSelected);
		Assert.True (Logged ("Analytics: Levels / Pressed Button / Level 3 / 3"));
		Assert.Equal (4, Scene);
	}
}
