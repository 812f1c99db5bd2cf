/*
 * Plays the intro. waiter pauses, runs the fade on the DefaultScreenFader of dsf, pauses again and
 * hides shg. It then shows a local promo panel only when another app is not installed and the
 * "Ads" preference is 0; otherwise it goes straight to the loading text. Each promo button closes
 * the panel and starts the same loading coroutine, which ends by loading scene 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TelreDexScript : MonoBehaviour {


	public AudioSource menuSound;
	public Text loading;
	public GameObject shg;
	public GameObject dsf;
	public GameObject localAd;
	public GoogleAnalyticsV4 gA;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine(waiter(0.6f));
	}

	IEnumerator waiter (float w)
	{
		// The two fixed waits put the fade at 2.5 seconds and the promo decision at 3.8 seconds
		// after Start.
		yield return new WaitForSeconds (2.5f);
		dsf.GetComponent<DefaultScreenFader>().myScreenFadeerFunction();

		yield return new WaitForSeconds (1.3f);
		shg.SetActive(false);

		if (!IsAppInstalled("com.example.zombie.slayer") && PlayerPrefs.GetInt("Ads")==0)
		{
			AdsManagerKG.HideBanner ();
			gA.LogEvent("Zombie Hunter 3D Zombie Slayer Ad","Displayed","at INTRO",1);
			localAd.SetActive (true);
		}

		else 
		{
			localAd.SetActive (false);
			StartCoroutine (loadingWaiter (0.6f));
		}


	}



	/// <summary>
	/// Eight waits of w seconds cycle the dots before the scene loads: 4.8 seconds at 0.6 and 4
	/// seconds at 0.5.
	/// </summary>
	IEnumerator loadingWaiter (float w)
	{
		yield return new WaitForSeconds (w);
		loading.text = "Loading.";
		yield return new WaitForSeconds (w);
		loading.text = "Loading..";
		yield return new WaitForSeconds (w);
		loading.text = "Loading...";
		yield return new WaitForSeconds (w);
		loading.text = "Loading";
		yield return new WaitForSeconds (w);
		loading.text = "Loading.";
		yield return new WaitForSeconds (w);
		loading.text = "Loading..";
		yield return new WaitForSeconds (w);
		loading.text = "Loading...";
		yield return new WaitForSeconds (w);


		menuSound.Play ();
		// The music source survives the scene load, so it keeps playing into scene 1 and beyond.
		DontDestroyOnLoad (menuSound);

		SceneManager.LoadScene(1);
	}

	public void OnClickAd ()
	{
		gA.LogEvent("Zombie Hunter 3D Zombie Slayer Ad","Clicked Ad","at INTRO",1);
		Application.OpenURL("market://details?id=com.example.zombie.slayer");
		localAd.SetActive (false);
		StartCoroutine (loadingWaiter (0.5f));
	}

	public void OnClickInstall ()
	{
		gA.LogEvent("Zombie Hunter 3D Zombie Slayer Ad","Clicked Install","at INTRO",2);
		Application.OpenURL("market://details?id=com.example.zombie.slayer");
		localAd.SetActive (false);
		StartCoroutine (loadingWaiter (0.5f));
	}

	public void OnCloseAd ()
	{
		gA.LogEvent("Zombie Hunter 3D Zombie Slayer Ad","Clicked Later","at INTRO",3);
		localAd.SetActive (false);
		StartCoroutine (loadingWaiter (0.5f));
	}

		/// <summary>
		/// Asks the Android package manager for a launch intent through the Java bridge. A null
		/// intent and a caught exception, which is logged, both return false.
		/// </summary>
		public bool IsAppInstalled(string bundleID) {
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject packageManager = ca.Call<AndroidJavaObject> ("getPackageManager");
		Debug.Log (" ********LaunchOtherApp ");
		AndroidJavaObject launchIntent =null;
		try
		{
			launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage",bundleID);
		}
		catch(System.Exception e)
		{
			Debug.Log("exception"+e.Message);
		}
		if(launchIntent == null)
			return false;
		return true;
	}
}
