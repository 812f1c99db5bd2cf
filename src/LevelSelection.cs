/*
 * Lets the player pick a level. Each numbered handler stores its constant in
 * StaticSctipt.LevelSelected, which the following scenes read, then loads the next scene by build
 * index. Start reveals entries up to the saved "Level" preference. Ads are fetched and the banner
 * shown only when the "Ads" preference is 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	public AudioSource buttonClick;
	public GameObject selectLevel;
	public GameObject LoadingScreen;
	public GoogleAnalyticsV4 gA;

	void Awake ()
	{
		// Interstitials are only requested here; this scene itself shows just the banner.
		if ((PlayerPrefs.GetInt("Ads")==0))
		{
			AdsManagerKG.FetchStaticInterstitial ();
			AdsManagerKG.FetchVideoInterstitial ();
		}
		
	}



	// Use this for initialization
	void Start ()
	{
		if ((PlayerPrefs.GetInt("Ads")==0))
		{
			AdsManagerKG.ShowBanner ();
		}
		
		// The bound is inclusive: a saved "Level" of 0 still changes the first entry, and 4
		// changes five entries. For each entry, child 1 is hidden.
		for (int i = 0; i <= PlayerPrefs.GetInt ("Level"); i++)
		{
			selectLevel.transform.GetChild (i).gameObject.transform.GetChild (1).gameObject.SetActive (false);
		}
	}



	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// LevelSelected must be set before this runs, because the logged source and value both read
	/// it. Every onClick handler sets it first.
	/// </summary>
	public void LoadNextScene ()
	{
		string source = "Level " + StaticSctipt.LevelSelected;
		gA.LogEvent("Levels","Pressed Button",source,StaticSctipt.LevelSelected);
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
	}

	public void LoadPreviousScene ()
	{
		// Goes back one build index, the scene before level selection.
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
	}

	public void onClickBack ()
	{
		buttonClick.Play ();
		LoadPreviousScene ();
	}


	/// <summary>
	/// The numbered handlers differ only in their constant, 1 to 30. GameOver treats 30 as the last
	/// level.
	/// </summary>
	public void onClick1 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 1;
		LoadNextScene ();
	}

	public void onClick2 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 2;
		LoadNextScene ();
	}

	public void onClick3 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 3;
		LoadNextScene ();
	}

	public void onClick4 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 4;
		LoadNextScene ();
	}

	public void onClick5 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 5;
		LoadNextScene ();
	}

	public void onClick6 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 6;
		LoadNextScene ();
	}

	public void onClick7 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 7;
		LoadNextScene ();
	}

	public void onClick8 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 8;
		LoadNextScene ();
	}

	public void onClick9 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 9;
		LoadNextScene ();
	}

	public void onClick10 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 10;
		LoadNextScene ();
	}

	public void onClick11 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 11;
		LoadNextScene ();
	}

	public void onClick12 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 12;
		LoadNextScene ();
	}

	public void onClick13 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 13;
		LoadNextScene ();
	}

	public void onClick14 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 14;
		LoadNextScene ();
	}

	public void onClick15 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 15;
		LoadNextScene ();
	}

	public void onClick16 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 16;
		LoadNextScene ();
	}

	public void onClick17 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 17;
		LoadNextScene ();
	}

	public void onClick18 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 18;
		LoadNextScene ();
	}

	public void onClick19 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 19;
		LoadNextScene ();
	}

	public void onClick20 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 20;
		LoadNextScene ();
	}

	public void onClick21 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 21;
		LoadNextScene ();
	}

	public void onClick22 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 22;
		LoadNextScene ();
	}

	public void onClick23 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 23;
		LoadNextScene ();
	}

	public void onClick24 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 24;
		LoadNextScene ();
	}

	public void onClick25 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 25;
		LoadNextScene ();
	}

	public void onClick26 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 26;
		LoadNextScene ();
	}

	public void onClick27 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 27;
		LoadNextScene ();
	}

	public void onClick28 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 28;
		LoadNextScene ();
	}

	public void onClick29 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 29;
		LoadNextScene ();
	}

	/// <summary>
	/// For level 30, the end screen shows the all-levels-cleared panel instead of the level-cleared
	/// one.
	/// </summary>
	public void onClick30 ()
	{
		buttonClick.Play ();
		StaticSctipt.LevelSelected = 30;
		LoadNextScene ();
	}
		
}
