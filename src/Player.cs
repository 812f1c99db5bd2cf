using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Each child of levels holds one level's zombies; the selected one is shown. The level ends when
/// life runs out (Attacked) or every zombie is down, and the next build scene shows the result.
/// </summary>
public class Player : MonoBehaviour {

	public GameObject levels;

	bool levelEnded;

	// Use this for initialization
	void Start ()
	{
		StaticSctipt.headShoot = 0;
		StaticSctipt.deerCountToView = 0;
		StaticSctipt.Attacked = false;
		StaticSctipt.isShoot = false;
		StaticSctipt.triggerChecker = true;
		GameObject zombies = levels.transform.GetChild (StaticSctipt.LevelSelected - 1).gameObject;
		zombies.SetActive (true);
		StaticSctipt.deerCount = zombies.transform.childCount;
	}

	// Update is called once per frame
	void Update ()
	{
		// Aims like GunRotator turns a gun, scaled by the sensitivity saved in the main menu.
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Moved)
		{
			Vector2 touchDeltaPosition = Input.GetTouch (0).deltaPosition;
			float sensitivity = PlayerPrefs.GetFloat ("Sensitivity");
			transform.Rotate (-touchDeltaPosition.y * sensitivity * 0.1f, touchDeltaPosition.x * sensitivity * 0.1f, 0, Space.World);
		}

		if (levelEnded)
		{
			return;
		}
		if (StaticSctipt.Attacked)
		{
			levelEnded = true;
			StaticSctipt.GameOver = true;
			StartCoroutine (gameOverWaiter (2));
		}
		else if (StaticSctipt.deerCount <= 0)
		{
			levelEnded = true;
			StaticSctipt.GameOver = false;
			// "Level" is the 0-based index of the highest open button, so clearing level N opens
			// index N. It never passes the last button and never goes down on a replay.
			if (StaticSctipt.LevelSelected > PlayerPrefs.GetInt ("Level") && StaticSctipt.LevelSelected <= 29)
			{
				PlayerPrefs.SetInt ("Level", StaticSctipt.LevelSelected);
			}
			StartCoroutine (gameOverWaiter (2));
		}
	}

	// The last zombie's fall is seen before the result scene loads.
	IEnumerator gameOverWaiter (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1);
	}
}
