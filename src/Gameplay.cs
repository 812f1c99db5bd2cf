/*
 * Registers where a shot lands while the shared StaticSctipt flags allow it. A collider tagged
 * "Head" or "Body" raises the matching flag and plays its sound, and a headshot also shows a
 * one-second animation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gameplay : MonoBehaviour {

	public Text bodyShootText;
	public Text headShootText;
	public AudioSource headShotSound;
	public AudioSource bodyShotSound;
	public GameObject headShotAnim;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerStay (Collider col)
	{
		if (StaticSctipt.isShoot == true && StaticSctipt.triggerChecker == true)
		{
			// Clearing triggerChecker straight away lets only one hit register.
			// triggerCheckerWaiter sets it again after one second, and any contact in between is
			// ignored.
			StaticSctipt.triggerChecker = false;
		
			if (col.tag == "Head")
			{
				StaticSctipt.zombieHeadshot = true;
				Debug.Log ("HeadShot");
			

				headShotSound.Play ();
				headShotAnim.SetActive (true);
				StartCoroutine (headShotAnimWaiter (1));
			}

			if (col.tag == "Body")
			{
				StaticSctipt.zombieBodyshot = true;
				Debug.Log ("BodyShot");
		
				bodyShotSound.Play ();
			}
		
			StartCoroutine (triggerCheckerWaiter (1));
		}


	}


	IEnumerator triggerCheckerWaiter (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		StaticSctipt.triggerChecker = true;
	}

	IEnumerator headShotAnimWaiter	(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		headShotAnim.SetActive (false);
	}



}
