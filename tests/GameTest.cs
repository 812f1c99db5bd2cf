using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh device: no saved values, services as at launch, the game's shared
/// state as the game starts it. Scenes are laid out by the example host and driven by its typed lines.
/// </summary>
public abstract class GameTest
{
	protected GameTest ()
	{
		Engine.Reset ();
		StaticSctipt.LevelSelected = StaticSctipt.deerCount = StaticSctipt.deerCountToView = StaticSctipt.headShoot = StaticSctipt.storeScene = 0;
		StaticSctipt.GameOver = StaticSctipt.Attacked = StaticSctipt.isShoot = StaticSctipt.zombieHeadshot = StaticSctipt.zombieBodyshot = false;
		StaticSctipt.life = 1;
		StaticSctipt.triggerChecker = true;
		AdsManagerKG.rewardedVideoAvailability = AdsManagerKG.rewardedVideoCompleted = AdsManagerKG.rewardedVideoCallBackReturned = false;
	}

	protected static void Do (params string[] lines)
	{
		foreach (string line in lines)
			Host.Do (line);
	}

	/// <summary>From scene 0 to the main menu; the promoted app is installed, so no promo stops the intro.</summary>
	protected static void ToMenu ()
	{
		AndroidJavaObject.installedPackages.Add ("com.example.zombie.slayer");
		Host.Start ();
		Engine.Run (9);
	}

	protected static void ToLevel (int level)
	{
		ToMenu ();
		Do ("tap onClickPlay", "tap OnClickSelect", "tap onClick" + level);
	}

	/// <summary>Fires at the zombies' heads, one a second, until the result scene is loaded.</summary>
	protected static void Win ()
	{
		for (int shot = 0; shot < 10 && Scene == 4; shot++)
			Do ("tap onClickFire", "hit Head", "wait 1.1");
	}

	protected static int Scene
	{
		get { return SceneManager.GetActiveScene ().buildIndex; }
	}

	protected static bool Shown (string name)
	{
		return GameObject.Find (name) != null;
	}

	protected static string Text (string name)
	{
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	protected static int Pref (string key)
	{
		return PlayerPrefs.GetInt (key);
	}

	protected static bool Logged (string part)
	{
		return Engine.log.Any (line => line.Contains (part));
	}

	protected static T Script<T> () where T : Behaviour
	{
		return Engine.Behaviours ().OfType<T> ().First ();
	}
}
