/*
 * Runs the end-of-level screen. Start reads the shared StaticSctipt state and shows either the
 * failure panel or the cleared panels, and on a win it adds the level payout to the "CurrentCash"
 * preference. Update keeps the cash label in step with that preference and polls the ad manager's
 * static flags for a finished rewarded video, which RewardedVideoStatus pays out. Button handlers
 * show interstitials only when the "Ads" preference is 0, then load other scenes by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{

	public AudioSource ButtonClick;
	public GameObject gameOver;
	public GameObject levelCleared;
	public GameObject RateUsScreen;
	public GameObject LoadingScreen;
	public GameObject missionSummaryScreen;
	public GameObject nextBtn;
	public GameObject allLevelsCleared;

	int winInt;
	public Text winText;

	int killsInt;
	public Text killsXText;
	public Text killsText;

	int headshotInt;
	public Text headshotXText;
	public Text headshotText;

	public Text totalText;
	int totalInt;

	public Text currentCash;

	public Text freeCashButtonText;
	private string rewardedText;
	private int rewardedCash;

	public GameObject removeAds;
	public GameObject rewardedVideoButton;
	public GameObject reward;

	public GoogleAnalyticsV4 gA;

	private GameObject menuSound;

	void Awake ()
	{
		// Interstitials are fetched early so the button handlers can show them. The rewarded video
		// is fetched whatever the "Ads" preference says, so the free-cash offer works after ads
		// are removed.
		if ((PlayerPrefs.GetInt("Ads")==0))
		{
			AdsManagerKG.FetchStaticInterstitial ();
			AdsManagerKG.FetchVideoInterstitial ();
		}
		AdsManagerKG.FetchRewardedVideoInterstitial ();
	}

	// Use this for initialization
	void Start ()
	{
		// Find returns null when no object named "MenuSound" is loaded, and then the pause is
		// skipped.
		menuSound = GameObject.Find ("MenuSound");
		if (menuSound)
		{
			menuSound.GetComponent<AudioSource> ().Pause ();
		}
		if ((PlayerPrefs.GetInt("Ads")==0))
		{
			AdsManagerKG.ShowBanner ();
		}

		// The reward grows by 1550 per level: level 5 gives 2200 + 5 * 1550 = 9950. Both texts are
		// built once here from the level selected when this screen opened.
		rewardedCash = 2200 + StaticSctipt.LevelSelected*1550;
		freeCashButtonText.text = "+ " + rewardedCash + " Cash";
		rewardedText = "You have successfully earned: " + rewardedCash + " Cash.";



		// A loss changes neither the rate-us counter nor the cash. Only a win runs rateUsPopUp and
		// updateScores.
		if (StaticSctipt.GameOver)
		{
			gameOver.SetActive (true);
		}

		else
		{
			rateUsPopUp ();

			if (StaticSctipt.LevelSelected < 30)
			{
				levelCleared.SetActive (true);
			}
			else if (StaticSctipt.LevelSelected == 30)
			{
				allLevelsCleared.SetActive (true);
			}

			updateScores ();
			missionSummaryScreen.SetActive (true);


		}
	}

	
	// Update is called once per frame
	void Update ()
	{

		// The label is refreshed every frame, so it also shows cash added by the rewarded video
		// payout.
		currentCash.text = "x " + PlayerPrefs.GetInt ("CurrentCash");
		if (PlayerPrefs.GetInt ("Ads") == 1 && removeAds.activeSelf == true)
		{
			removeAds.SetActive (false);
		}

		// The ad result arrives through the ad manager's static flags, so it is polled every
		// frame. Both flags are cleared after handling, so each result is handled once.
		if (AdsManagerKG.rewardedVideoCallBackReturned)
		{
			RewardedVideoStatus (AdsManagerKG.rewardedVideoCompleted);
			AdsManagerKG.rewardedVideoCompleted = false;
			AdsManagerKG.rewardedVideoCallBackReturned = false;
		}
	}

	/// <summary>
	/// The payout is written straight into saved cash, so each call credits the level again.
	/// Example: level 5 with 3 kills and 2 headshots gives 2500 + 5 * 1600 = 10500, plus 3 * 70 =
	/// 210, plus 2 * 180 = 360, for 11070.
	/// </summary>
	public void updateScores ()
	{
			winInt = 2500 + StaticSctipt.LevelSelected * 1600;
			winText.text = winInt.ToString ();

			killsInt = StaticSctipt.deerCountToView * 70;
			killsXText.text = StaticSctipt.deerCountToView + " x " + 70;
			killsText.text = killsInt.ToString ();

			headshotInt = StaticSctipt.headShoot * 180;
			headshotXText.text = StaticSctipt.headShoot + " x " + 180;
			headshotText.text = headshotInt.ToString ();

			totalInt = winInt + headshotInt  + killsInt;
			totalText.text = totalInt.ToString ();

			PlayerPrefs.SetInt ("CurrentCash", PlayerPrefs.GetInt ("CurrentCash") + totalInt);
			
	}

	public void LoadNextScene ()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
	}

	public void LoadPreviousScene ()
	{
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex - 1);
	}




	public void onClickRateUsYes ()
	{
		gA.LogEvent("Rate Us","Button Pressed","From Game Over PopUp",1);
		ButtonClick.Play ();
		RateUsScreen.SetActive (false);
		PlayerPrefs.SetInt ("RateUs", 4);
		Application.OpenURL ("market://details?id=com.example.zombie.killer");
	}

	/// <summary>
	/// "RateUs" works as a countdown. 0 becomes 1 silently. 1 shows the popup and stays 1 until a
	/// button is pressed. Other values below 4 drop by one per win, and 4 or more never shows it.
	/// After "No" sets 3, the popup returns on the third win: 3 → 2 → 1 → shown.
	/// </summary>
	public void rateUsPopUp ()
	{
		if (PlayerPrefs.GetInt ("RateUs") < 4)
		{
			if (PlayerPrefs.GetInt ("RateUs") == 0)
			{
				PlayerPrefs.SetInt ("RateUs", PlayerPrefs.GetInt ("RateUs") + 1);
			} 

			else if (PlayerPrefs.GetInt ("RateUs") == 1)
			{
				RateUsScreen.SetActive (true);
			}

			else
			{
				PlayerPrefs.SetInt ("RateUs", PlayerPrefs.GetInt ("RateUs") - 1);
			}
		}
	}

	/// <summary>
	/// Setting 3 rather than 4 lets the countdown in rateUsPopUp bring the popup back later.
	/// </summary>
	public void onClickRateUsNo ()
	{
		ButtonClick.Play ();
		PlayerPrefs.SetInt ("RateUs", 3);
		RateUsScreen.SetActive (false);
	}

	public void onClickMissionSummaryOk ()
	{
		ButtonClick.Play ();
		missionSummaryScreen.SetActive (false);
	}

	public void onClickRateUs ()
	{
		PlayerPrefs.SetInt ("RateUs", 4);
		gA.LogEvent("Rate Us","Button Pressed","From Game Over",2);
		ButtonClick.Play ();

		Application.OpenURL ("market://details?id=com.example.zombie.killer");
	}

	public void onClickNext ()
	{

		ButtonClick.Play ();


		// The source string is built before the increment below, so it names the level just
		// played. The scene one build index lower then starts with the next level.
		string source = "From Game Over Level " + StaticSctipt.LevelSelected;
		gA.LogEvent("Next","Pressed Button",source,2);

		if ((PlayerPrefs.GetInt("Ads")==0))
		{
			AdsManagerKG.ShowStaticInterstitial ();
			AdsManagerKG.HideBanner ();
		}
		LoadingScreen.SetActive (true);


		StaticSctipt.LevelSelected = StaticSctipt.LevelSelected + 1;
		LoadPreviousScene ();

	}



	public void onClickRetry ()
	{

		ButtonClick.Play ();

		string source = "From Game Over Level " + StaticSctipt.LevelSelected;
		gA.LogEvent("Restart","Pressed Button",source,2);

		if ((PlayerPrefs.GetInt("Ads")==0))
		{
			AdsManagerKG.ShowStaticInterstitial ();
			AdsManagerKG.HideBanner ();
		}
		LoadingScreen.SetActive (true);
		LoadPreviousScene ();
	}

	public void onClickSelectLevel ()
	{

		ButtonClick.Play ();
		if ((PlayerPrefs.GetInt("Ads")==0))
		{
			AdsManagerKG.ShowVideoInterstitial ();
			AdsManagerKG.ShowBanner ();
		}
		SceneManager.LoadScene(2);

	}

	public void onClickMainMenu ()
	{

		ButtonClick.Play ();
		gA.LogEvent("Main Menu","Pressed Button","From Game Over",2);
		if ((PlayerPrefs.GetInt("Ads")==0))
		{
			AdsManagerKG.ShowVideoInterstitial ();
			AdsManagerKG.ShowBanner ();
		}
		SceneManager.LoadScene(1);


	}



	public void onClickMoreGames ()
	{
		gA.LogEvent("More Games","Button Pressed","From Game Over",2);
		ButtonClick.Play ();
		Application.OpenURL ("market://search?q=pub:Example+Studio");
	}

	public void onClickRewardedVideo ()
	{
		AdsManagerKG.CheckRewardedVideoInterstitialAvailablity ();
		gA.LogEvent("Rewarded Video","Button Pressed","From Game Over",1);
		Time.timeScale = 1;
		if (AdsManagerKG.rewardedVideoAvailability == true)
		{
			AdsManagerKG.ShowRewardedVideoInterstitial ();
			gA.LogEvent("Rewarded Video","Available","From Game Over",2);
		} 

		else
		{
			// With no video available, the reward panel doubles as a message box by rewriting the
			// first two text children of its first child.
			reward.transform.GetChild(0).GetChild (0).GetComponent<Text> ().text = "Sorry!";
			reward.transform.GetChild(0).GetChild (1).GetComponent<Text> ().text = "No Offers Currently Available";
			reward.SetActive (true);
			gA.LogEvent("Rewarded Video","UnAvailable","From Game Over",3);
		}



	}

	/// <summary>
	/// Closing the panel also hides the free-cash button, so the offer ends for this screen after
	/// one result or one no-offer message.
	/// </summary>
	public void CloseReward ()
	{
		reward.SetActive (false);
		rewardedVideoButton.SetActive (false);

	}

	/// <summary>
	/// Update calls this once per returned callback. A completed video adds rewardedCash and shows
	/// the text built in Start. Either way a new rewarded video is fetched.
	/// </summary>
	void RewardedVideoStatus(bool completed) 
	{
		if (completed)
		{
			gA.LogEvent("Rewarded Video","Complete","From Main Menu",4);
			PlayerPrefs.SetInt ("CurrentCash", PlayerPrefs.GetInt ("CurrentCash") + rewardedCash);
			currentCash.text = "x " + PlayerPrefs.GetInt ("CurrentCash");
			reward.transform.GetChild(0).GetChild (0).GetComponent<Text> ().text = "Congrats!";
			reward.transform.GetChild(0).GetChild (1).GetComponent<Text> ().text = rewardedText;
			reward.SetActive (true);
		}

		else
		{
			gA.LogEvent("Rewarded Video","Incomplete","From Main Menu",5);
		}
		AdsManagerKG.FetchRewardedVideoInterstitial ();

	}

}
