using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class AdsManagerKG : MonoBehaviour {
	//---------Ad Ids
	//Google Admob
	static string id_Banner_Admob ="YOUR_ADMOB_BANNER_AD_UNIT_ID";
	static string id_StaticInterstitial_Admob ="YOUR_ADMOB_STATIC_INTERSTITIAL_AD_UNIT_ID";
	static string id_VideoInterstitial_Admob = "YOUR_ADMOB_VIDEO_INTERSTITIAL_AD_UNIT_ID";
	static string id_RewardedVideo_Admob = "unused";
	//Unity
	static string id_Game_UnityAd = "YOUR_UNITY_ADS_GAME_ID";
	static bool testMode_UnityAd = false;
	static string id_NormalVideoZone_UnityAd ="video"; //by unity             
	static string id_RewardedVideoZone_UnityAd = "rewardedVideo"; //by unity
	//AdColony
	static string id_AppInfo_AdColony = "1.0"; //by adcolony
	static string id_App_AdColony = "YOUR_ADCOLONY_APP_ID"; //by adcolony
	static string id_NormalVideoZone_AdColony = "YOUR_ADCOLONY_VIDEO_ZONE_ID"; //by adcolony
	static string id_RewardedVideoZone_AdColony = "YOUR_ADCOLONY_REWARDED_ZONE_ID"; //by adcolony

	//-------------------------------------
	static BannerView bannerViewAdmob;
	static InterstitialAd staticInterstitialAdmob;
	static InterstitialAd videoInterstitialAdmob;
	static RewardBasedVideoAd rewardedVideoAdmob;
	public static bool rewardedVideoAvailability = false;
	public static bool rewardedVideoCompleted = false;
	public static bool rewardedVideoCallBackReturned = false;
	
	void Start () {
		//Initialize Ad SDKs
		InitializeSDKs ();
		// GetInt returns 0 for a missing key, so ads load by default until "Ads" is saved as
		// nonzero.
		if (PlayerPrefs.GetInt ("Ads") == 0) {
		//load and cache banner and static interstitital ads	
		FetchBanner ();
		FetchStaticInterstitial ();
			}
	}

	
	void Update () {
		
	}

	//called at start, can also be used as button calls
	private void InitializeSDKs(){
		//Unity Initialize
		if(Advertisement.isSupported && !Advertisement.isInitialized){
			// The isInitialized guard lets this method run again, such as from a button, without
			// initializing Unity Ads twice.
			Advertisement.Initialize (id_Game_UnityAd, testMode_UnityAd); 
		}
		//AdColony Initialize
		AdColony.OnVideoFinished = AdColonyVideoFinished;
		AdColony.OnV4VCResult = AdColonyRewardedVideoFinished;
		AdColony.Configure (id_AppInfo_AdColony, id_App_AdColony, new string[] { id_NormalVideoZone_AdColony, id_RewardedVideoZone_AdColony });
		//All S.D.Ks are Initialized now
	}
	//AdColony Callbacks
	void AdColonyVideoFinished(bool status)
	{
		Time.timeScale = 1;
	}
	void AdColonyRewardedVideoFinished(bool success, string name, int amount)
	{
		if (success) {
			rewardedVideoCompleted = true;
		} else {
			rewardedVideoCompleted = false;
		}
		// Set after rewardedVideoCompleted so code waiting on this flag reads a settled outcome.
		rewardedVideoCallBackReturned = true;
		
	}
	//Fetch Banner Ad
	public static void FetchBanner(){
		bannerViewAdmob = new BannerView(id_Banner_Admob, AdSize.SmartBanner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		bannerViewAdmob.LoadAd(request);
	}

	//Fetch Static Interstitial Ad
	public static void FetchStaticInterstitial(){
		
		// Each scene fetches anew, so the ad it replaces is destroyed first.
		if (staticInterstitialAdmob != null) {
			DestroyStaticInterstitial ();
		}
		staticInterstitialAdmob = new InterstitialAd(id_StaticInterstitial_Admob);
		AdRequest request = new AdRequest.Builder().Build();
		staticInterstitialAdmob.LoadAd(request);
		}

	//Fetch Video Interstitial Ad
	public static void FetchVideoInterstitial(){
		
		if (videoInterstitialAdmob != null) {
			DestroyVideoInterstitial ();
		}
		videoInterstitialAdmob = new InterstitialAd(id_VideoInterstitial_Admob);
		AdRequest request = new AdRequest.Builder().Build();
		videoInterstitialAdmob.LoadAd(request);
		
		}

	//Fetch Rewarded Video Interstitial
	public static void FetchRewardedVideoInterstitial(){
		
		
		}

	//Show Banner
	public static void ShowBanner(){

		// bannerViewAdmob is null until FetchBanner has run.
		bannerViewAdmob.Show ();

		}
	//Show Static Interstitial Ad
	public static void ShowStaticInterstitial(){

		// Order is AdMob, then Unity Ads, then AdColony. If none is ready, nothing is shown.
		if (staticInterstitialAdmob.IsLoaded ()) {
			staticInterstitialAdmob.Show ();
		} else {
			if (Advertisement.IsReady ()) {
				Advertisement.Show (id_NormalVideoZone_UnityAd);
			} else {
				if (AdColony.IsVideoAvailable (id_NormalVideoZone_AdColony)) {
					AdColony.ShowVideoAd (id_NormalVideoZone_AdColony);
					// Pauses the game while AdColony plays. AdColonyVideoFinished restores
					// timeScale to 1.
					Time.timeScale = 0;
				}
			}
				}

	}

	//Show Video Interstitial Ad
	public static void ShowVideoInterstitial(){
		
		// Unity Ads comes first here, unlike ShowStaticInterstitial.
		if (Advertisement.IsReady (id_NormalVideoZone_UnityAd)) {
			Advertisement.Show (id_NormalVideoZone_UnityAd);
		}else {
			// videoInterstitialAdmob is assigned only by FetchVideoInterstitial, which Start does
			// not call.
			if (videoInterstitialAdmob.IsLoaded ()) {
				videoInterstitialAdmob.Show ();
			}else {
				if (AdColony.IsVideoAvailable (id_NormalVideoZone_AdColony)) {
					AdColony.ShowVideoAd (id_NormalVideoZone_AdColony);
					// Resumed to 1 by AdColonyVideoFinished.
					Time.timeScale = 0;
				}
					}
				}

		}

	//Check RewardedVideoInterstitial Availability
	public static void CheckRewardedVideoInterstitialAvailablity(){
	
		// Checks networks in the same order as ShowRewardedVideoInterstitial, so a true result
		// matches the network that will play.
		if (AdColony.IsV4VCAvailable (id_RewardedVideoZone_AdColony)) {
			rewardedVideoAvailability = true;		
					} else {
			if (Advertisement.IsReady (id_RewardedVideoZone_UnityAd)) {
				rewardedVideoAvailability = true;
							} else {
				rewardedVideoAvailability = false;
					}
			}
		}

	//Show RewardedVideoInterstitial Ad
	public static void ShowRewardedVideoInterstitial(){
		
		//AdColony Rewarded Video
		if (AdColony.IsV4VCAvailable (id_RewardedVideoZone_AdColony)) {
			AdColony.ShowV4VC (false,id_RewardedVideoZone_AdColony);
					}else { //Unity Rewarded Video
			if (Advertisement.IsReady (id_RewardedVideoZone_UnityAd)) {
				ShowOptions opt = new ShowOptions();
				// Only the Unity path needs a per-show callback. AdColony reports through
				// OnV4VCResult, set in InitializeSDKs.
				opt.resultCallback += UnityRewardedVideoFinished;
				Advertisement.Show (id_RewardedVideoZone_UnityAd, opt);
						}
				}
		}

	//after video is played
	private static void UnityRewardedVideoFinished(ShowResult result){
		if (result == ShowResult.Finished) {
			rewardedVideoCompleted = true;
		} else {
			rewardedVideoCompleted = false;
		}
		// Set last for the same reason as in AdColonyRewardedVideoFinished.
		rewardedVideoCallBackReturned = true;
		
		}

	//Hide Banner
	public static void HideBanner(){

		bannerViewAdmob.Hide ();
				
		}

	//Destroy Banner to be called before re getting the banner at first
	public static void DestroyBanner(){
		bannerViewAdmob.Destroy ();
		}

	//Destroy Static Interstitial
	public static void DestroyStaticInterstitial(){

		staticInterstitialAdmob.Destroy ();
		
		
		}
	//Destroy Video Interstitial
	public static void DestroyVideoInterstitial(){
		
		videoInterstitialAdmob.Destroy ();
		
		
		}



}
