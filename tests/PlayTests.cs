/*
 * Plays level 1 and level 30 through the host. It checks zombie movement and attacks, the life bar
 * and its regrowth, the rules that count shots and kills, and how the result scene (5) and the
 * Level pref follow a win or a loss. Game state is read from StaticSctipt's shared fields.
 */
using UnityEngine;
using Xunit;

/// <summary>Playing a level, shooting and the end of a level.</summary>
public class PlayTests : GameTest
{
	[Fact]
	public void ZombiesWalkUpAndDrainLifeWhileTheGunAimsBySensitivity ()
	{
		ToMenu ();
		// Three taps set sensitivity to 4 x, saved as 2; at that setting a drag of 10 by 0 leaves
		// the player at 2 degrees of yaw.
		Do ("tap onClickSensitivity", "tap onClickSensitivity", "tap onClickSensitivity");
		Do ("tap onClickPlay", "tap OnClickSelect", "tap onClick1");
		Assert.Equal (1, StaticSctipt.deerCount);
		Assert.True (Shown ("Rifle"));
		GameObject zombie = GameObject.Find ("Zombie1");
		Transform model = zombie.transform.GetChild (0);
		Assert.Equal ("shamble", model.GetComponent<Animation> ().playing);
		Assert.NotNull (model.GetComponent<Renderer> ().material.mainTexture);
		Do ("drag 10 0");
		Assert.Equal (2, GameObject.Find ("Player").transform.eulerAngles.y, 3);
		// After 4 s the zombie is still 11 to 13 units away and life is untouched; by 12 s it
		// attacks, and life, between 0.5 and 0.99, is mirrored by the LifeBar's x scale.
		Do ("wait 4");
		Assert.InRange (zombie.GetComponent<NavMeshAgent> ().remainingDistance, 11, 13);
		Assert.Equal (1, StaticSctipt.life);
		Do ("wait 8");
		Assert.Equal ("attack2", model.GetComponent<Animation> ().playing);
		Assert.True (Shown ("BloodScreen"));
		Assert.InRange (StaticSctipt.life, 0.5f, 0.99f);
		Assert.Equal (StaticSctipt.life, GameObject.Find ("LifeBar").transform.localScale.x, 3);
		Do ("tap onClickFire", "hit Head", "wait 1.1");
		// Once this shot kills the level's only zombie, life grows again within half a second.
		float drained = StaticSctipt.life;
		Do ("wait 0.5");
		Assert.True (StaticSctipt.life > drained);
	}

	[Fact]
	public void OneShotCountsOnceAndOnlyAHeadShotKills ()
	{
		ToLevel (1);
		// A hit without a fire tap counts for nothing.
		Do ("hit Head");
		Assert.Equal (1, StaticSctipt.deerCount);
		// One fire tap counts only its first hit: the body hit uses it up, so the head hit after
		// it does not kill.
		Do ("tap onClickFire", "hit Body", "hit Head");
		Assert.True (GameObject.Find ("BodyShotSound").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (1, StaticSctipt.deerCount);
		// A head hit after a new fire tap kills: the zombie falls back, the live count drops to 0,
		// and the headshot and kill counters each reach 1.
		Do ("wait 1", "tap onClickFire", "hit Head", "hit Head");
		GameObject zombie = GameObject.Find ("Zombie1");
		Assert.True (Logged ("Vibrate"));
		Assert.Equal ("fallBack", zombie.GetComponent<Animation> ().playing);
		Assert.Equal (0, StaticSctipt.deerCount);
		Assert.Equal (1, StaticSctipt.headShoot);
		Assert.Equal (1, StaticSctipt.deerCountToView);
		Assert.True (GameObject.Find ("HeadShotSound").GetComponent<AudioSource> ().isPlaying);
		Assert.True (Shown ("HeadShotOverlay"));
		// A second later the zombie is deactivated and the headshot overlay is gone.
		Do ("wait 1");
		Assert.False (zombie.activeSelf);
		Assert.False (Shown ("HeadShotOverlay"));
	}

	[Fact]
	public void LosingAllLifeEndsTheLevelAsALoss ()
	{
		ToLevel (1);
		// Left alone for 40 s, the zombie drains all life; the loss screen changes neither the
		// cash nor the Level pref.
		Do ("wait 40");
		Assert.True (StaticSctipt.GameOver);
		Assert.Equal (5, Scene);
		Assert.True (Shown ("GameOverPanel"));
		Assert.False (Shown ("LevelCleared"));
		Assert.False (Shown ("MissionSummary"));
		Assert.Equal (20000, Pref ("CurrentCash"));
		Assert.Equal (0, Pref ("Level"));
	}

	[Fact]
	public void ClearingALevelOpensTheNextButNeverPast29NorDown ()
	{
		ToLevel (1);
		Win ();
		Assert.False (StaticSctipt.GameOver);
		Assert.Equal (5, Scene);
		Assert.Equal (1, Pref ("Level"));
		// Level only rises: clearing level 1 with 5 saved leaves it at 5.
		PlayerPrefs.SetInt ("Level", 5);
		Do ("tap onClickRetry");
		Win ();
		Assert.Equal (5, Pref ("Level"));
		PlayerPrefs.SetInt ("Level", 29);
		Do ("tap onClickSelectLevel", "tap OnClickSelect", "tap onClick30");
		// Level 30 starts with three zombies; clearing it keeps Level at 29 and shows
		// AllLevelsCleared in place of LevelCleared.
		Assert.Equal (3, StaticSctipt.deerCount);
		Win ();
		Assert.Equal (29, Pref ("Level"));
		Assert.True (Shown ("AllLevelsCleared"));
		Assert.False (Shown ("LevelCleared"));
	}
}
