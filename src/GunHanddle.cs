using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the gun saved in "GunSelected" (one child of Guns each, as in GunSelection). The fire
/// button makes the next bullet contact count as a shot.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public GameObject Guns;

	// Use this for initialization
	void Start ()
	{
		Guns.transform.GetChild (PlayerPrefs.GetInt ("GunSelected")).gameObject.SetActive (true);
	}

	public void onClickFire ()
	{
		StaticSctipt.isShoot = true;
		StartCoroutine (shootWaiter (0.2f));
	}

	IEnumerator shootWaiter (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		StaticSctipt.isShoot = false;
	}
}
