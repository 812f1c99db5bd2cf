/*
 * Runs the main menu. Awake preloads ads and starts or reactivates the Facebook SDK. Start
 * schedules a repeating notification, shows the banner, restores the sensitivity label, grants a
 * one-time cash bonus and syncs the mute cross with the listener volume. The public methods serve
 * as button handlers. State is shared through PlayerPrefs: "Ads" at 0 keeps ads on and at 1 hides
 * the purchase buttons, and "Sensitivity" holds one of four multipliers.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public AudioSource buttonClick;
    public GameObject settingsDetail;
    public GameObject cross;
    public Text sensitivityText;
    public GameObject removeAds;
    public GameObject restore;
    public GoogleAnalyticsV4 gA;

    void Awake()
    {
        // An unset "Ads" key reads as 0, so the interstitial is fetched until the key becomes 1;
        // the rewarded video is fetched either way.
        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            AdsManagerKG.FetchStaticInterstitial();
        }
        AdsManagerKG.FetchRewardedVideoInterstitial();
        // InitCallback calls ActivateApp once init completes, so the activation event is sent on
        // both branches.
        if (!Facebook.Unity.FB.IsInitialized)
        {
            Facebook.Unity.FB.Init(InitCallback, OnHideUnity);
        }
        else
        {
            Facebook.Unity.FB.ActivateApp();
        }
    }

    // Use this for initialization
    void Start()
    {
        // 86400 is the number of seconds in a day.
        LocalNotification.SendRepeatingNotification(1, 86400, 0, "Zombies are Coming!", "Defend!!!", new Color32(0, 0, 0, 0), true, true, true, "app_icon");
        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            AdsManagerKG.ShowBanner();
        }
        // An unset key reads as 0, so a first launch stores 1 before the label is chosen.
        if(PlayerPrefs.GetFloat("Sensitivity")== 0)
        {
            PlayerPrefs.SetFloat("Sensitivity", 1);
        }
        if (PlayerPrefs.GetFloat("Sensitivity") == 1)
        {
            sensitivityText.text = "1 x";
        }
        else if (PlayerPrefs.GetFloat("Sensitivity") == 1.3f)
        {
            sensitivityText.text = "2 x";
        }
        else if (PlayerPrefs.GetFloat("Sensitivity") == 1.6f)
        {
            sensitivityText.text = "3 x";
        }
        else if (PlayerPrefs.GetFloat("Sensitivity") == 2)
        {
            sensitivityText.text = "4 x";
        }
        else
        {
            // Any stored value other than the four steps is reset to 1, so onClickSensitivity
            // finds a value it can advance.
            PlayerPrefs.SetFloat("Sensitivity", 1);
            sensitivityText.text = "1 x";
        }
        StartingReward();
        // The cross is shown exactly when the global listener volume is zero, matching the state
        // onClickSound toggles.
        if(AudioListener.volume!=0)
        {
            cross.SetActive(false);
        }
        else if(AudioListener.volume == 0)
        {
            cross.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (PlayerPrefs.GetInt("Ads") == 1)
        {
            // Checking removeAds alone is enough because both buttons are hidden together, so
            // after ads are removed this body runs only on the first frame it sees them active.
            if(removeAds.activeSelf)
            {
                removeAds.SetActive(false);
                restore.SetActive(false);
            }
        }
	}

    public void LoadNextScene()
    {
       UnityEngine.SceneManagement.SceneManager.LoadScene( UnityEngine.SceneManagement. SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void onClickPlay()
    {
        buttonClick.Play();
        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            AdsManagerKG.ShowStaticInterstitial();
        }        
        LoadNextScene();
    }

    public void onClickSettings()
    {
        buttonClick.Play();
        settingsDetail.SetActive(true);        
    }

    public void onClickCross()
    {
        buttonClick.Play();
        settingsDetail.SetActive(false);
    }

    public void onClickSound()
    {
        buttonClick.Play();
        // Toggles between muted (volume 0, cross shown) and full volume 1; a volume between 0 and
        // 1 counts as unmuted and is silenced.
        if(AudioListener.volume!=0)
        {            
            cross.SetActive(true);
            AudioListener.volume = 0;
        }
        else if(AudioListener.volume==0)
        {           
            buttonClick.Play();
            cross.SetActive(false);
            AudioListener.volume = 1;
        }
    }

    /// <summary>
    /// Adds 20000 to "CurrentCash" only while "StartingReward" is unset, then sets it to 1, so the
    /// bonus is paid once for as long as PlayerPrefs persist.
    /// </summary>
    public void StartingReward()
    {
        if(PlayerPrefs.GetInt("StartingReward")==0)
        {
            PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") + 20000);
            PlayerPrefs.SetInt("StartingReward", 1);
        }
    }

    public void OnClickStore()
    {
        gA.LogEvent("Store", "Button Pressed", "From Main Menu", 1);
        buttonClick.Play();
        StaticSctipt.storeScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
        UnityEngine.SceneManagement.SceneManager.LoadScene(6);
    }

    public void onClickSensitivity()
    {
        buttonClick.Play();
        // Advances the multiplier in the cycle 1, 1.3, 1.6, 2 and back to 1, with labels "1 x" to
        // "4 x"; a value outside these four is left unchanged.
        if(PlayerPrefs.GetFloat("Sensitivity")==1)
        {
            PlayerPrefs.SetFloat("Sensitivity", 1.3f);
            sensitivityText.text = "2 x";
        }
        else if (PlayerPrefs.GetFloat("Sensitivity") == 1.3f)
        {
            PlayerPrefs.SetFloat("Sensitivity", 1.6f);
            sensitivityText.text = "3 x";
        }
        else if (PlayerPrefs.GetFloat("Sensitivity") == 1.6f)
        {
            PlayerPrefs.SetFloat("Sensitivity", 2);
            sensitivityText.text = "4 x";
        }
        else if (PlayerPrefs.GetFloat("Sensitivity") == 2)
        {
            PlayerPrefs.SetFloat("Sensitivity", 1);
            sensitivityText.text = "1 x";
        }
    }

    public void onClickMoreGames()
    {
        // onClickMoreGames, onClickFacebook, onClickTweeter and onClickRateUs each log a Google
        // Analytics event with value 1 before opening an external page.
        gA.LogEvent("More Games", "Button Pressed", "From Main Menu", 1);
        buttonClick.Play();
        Application.OpenURL("market://search?q=pub:Example+Studio");
    }

    public void onClickFacebook()
    {
        gA.LogEvent("Facebook Page", "Button Pressed", "From Main Menu", 1);
        buttonClick.Play();
        Application.OpenURL("https://www.facebook.com/ExampleStudio/");        
    }

    public void onClickTweeter()
    {
        gA.LogEvent("Tweeter Page", "Button Pressed", "From Main Menu", 1);
        buttonClick.Play();
        Application.OpenURL("https://twitter.com/example_studio");
    }

    public void onClickExit()
    {
        buttonClick.Play();
        Application.Quit();
    }

    public void onClickRateUs()
    {
        gA.LogEvent("Rate Us", "Button Pressed", "From Main Menu", 1);
        buttonClick.Play();
        Application.OpenURL("market://details?id=com.example.zombie.hunter.zombie.killer");
    }

    void InitCallback()
    {
        if (Facebook.Unity.FB.IsInitialized)
        {
            // Signal an app activation App Event
            Facebook.Unity.FB.ActivateApp();
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

    void OnHideUnity(bool isGameShown)
    {
        // Setting Time.timeScale to 0 stops time-scaled updates such as physics and WaitForSeconds
        // while the Facebook overlay hides the game.
        if (!isGameShown)
        {
            // Pause the game - we will need to hide
            Time.timeScale = 0;
        }
        else
        {
            // Resume the game - we're getting focus again
            Time.timeScale = 1;
        }
    }
}
