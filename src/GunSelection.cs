/*
 * Runs the gun shop. The "GunSelected" preference is the index of the one visible child of Guns,
 * and the preference "Gun" + index is 1 once that gun is owned. Start, OnClickNext and
 * OnClickPrevious show the buy button, lock image and price only for a gun that is not owned.
 * gunPriceUpdating sets gunPriceInt, and OnClickBuyYes charges that amount against the
 * "CurrentCash" preference the end-of-level screen also adds to.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GunSelection : MonoBehaviour {

	public AudioSource buttonClick;
	public GameObject prevButton;
	public GameObject nextButton;
	public GameObject Guns;
	public GameObject confirmationScreen;
	public GameObject insufficientCash;
	public GameObject loadingScreen;
	public GameObject buyButton;
	public GameObject lockImage;
	public GameObject priceDetail;

	public Text currentCash;
	public Text gunPrice;
	private int gunPriceInt;
	public GoogleAnalyticsV4 gA;


	void Awake ()
	{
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
		Time.timeScale = 1;
		Guns.transform.GetChild (PlayerPrefs.GetInt ("GunSelected")).gameObject.SetActive (true);
		currentCash.text = "x " + PlayerPrefs.GetInt ("CurrentCash");
		// Gun 0 is marked owned on every visit, so it never shows a price.
		PlayerPrefs.SetInt ("Gun" + 0, 1);

		if(PlayerPrefs.GetInt ("Gun" + PlayerPrefs.GetInt ("GunSelected"))==0)
		{
			buyButton.SetActive (true);
			lockImage.SetActive (true);
			gunPriceUpdating ();
			priceDetail.SetActive (true);

		}

		else 
		{
			buyButton.SetActive (false);
			lockImage.SetActive (false);
			priceDetail.SetActive (false);
		}


		Debug.Log ("Gun" + PlayerPrefs.GetInt ("GunSelected"));


	}
	
	// Update is called once per frame
	void Update ()
	{
		// Update only hides buttons; OnClickNext and OnClickPrevious show the opposite one again.
		// With n children, index 0 hides previous and index n-1 hides next. These hidden buttons
		// are the only bound on the index.
		if (PlayerPrefs.GetInt ("GunSelected") == 0)
		{
			prevButton.SetActive (false);

		}

		else if (PlayerPrefs.GetInt ("GunSelected") == Guns.transform.childCount-1)
		{
			nextButton.SetActive (false);
		}
			
	}

	/// <summary>
	/// The scene load is requested first; the interstitial, banner and event calls run after it in
	/// the same call.
	/// </summary>
	public void LoadNextScene ()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
		if ((PlayerPrefs.GetInt("Ads")==0))
		{
			AdsManagerKG.ShowStaticInterstitial ();
			AdsManagerKG.HideBanner ();
		}
		string source = "Selected Gun " + PlayerPrefs.GetInt ("GunSelected");
		gA.LogEvent("Guns","Pressed Button",source,1);
	}

	public void LoadPreviousScene ()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
	}

	public void OnClickStore ()
	{
		gA.LogEvent("Store","Button Pressed","From Gun Selection",2);
		buttonClick.Play ();
		// The current build index is stored in StaticSctipt.storeScene before the fixed scene 6
		// loads.
		StaticSctipt.storeScene = SceneManager.GetActiveScene ().buildIndex;
		SceneManager.LoadScene (6);
	}

	public void OnClickBuy ()
	{
		buttonClick.Play ();
		confirmationScreen.SetActive (true);
		// Guns stays hidden while the confirmation is open. "No", a successful "Yes" and the
		// insufficient-cash "OK" each turn it back on.
		Guns.SetActive (false);

	}

	public void OnClickBuyNo ()
	{
		buttonClick.Play ();
		confirmationScreen.SetActive (false);
		Guns.SetActive (true);

	}

	public void OnClickBuyYes ()
	{
		Debug.Log ("buy yes");
		buttonClick.Play ();
		confirmationScreen.SetActive (false);


		// The price checked is whatever the last gunPriceUpdating call set. For gun 1 that is
		// 125000, so 130000 cash leaves 5000.
		if (PlayerPrefs.GetInt ("CurrentCash") >= gunPriceInt)
		{
			PlayerPrefs.SetInt ("Gun" + PlayerPrefs.GetInt ("GunSelected"), 1);
			PlayerPrefs.SetInt ("CurrentCash", PlayerPrefs.GetInt ("CurrentCash") - gunPriceInt);
			currentCash.text = "x " + PlayerPrefs.GetInt ("CurrentCash");

			buyButton.SetActive (false);
			lockImage.SetActive (false);
			priceDetail.SetActive (false);

			Guns.SetActive (true);


		}

		else
		{
			insufficientCash.SetActive (true);
		}

	}

	public void OnClickInsufficientOK ()
	{
		buttonClick.Play ();
		insufficientCash.SetActive (false);
		Guns.SetActive (true);


	}

	public void OnClickBack ()
	{
		buttonClick.Play ();
		LoadPreviousScene ();
	}

	public void OnClickSelect ()
	{
		buttonClick.Play ();
		Guns.SetActive (false);
		loadingScreen.SetActive (true);
		LoadNextScene ();
	}

	public void OnClickNext ()
	{
		buttonClick.Play ();
		Guns.transform.GetChild (PlayerPrefs.GetInt("GunSelected")).gameObject.SetActive (false);
		// The index changes before the new child is shown. Its isRotation is then set back to true
		// each time that gun appears.
		PlayerPrefs.SetInt ("GunSelected", PlayerPrefs.GetInt ("GunSelected")+1);
		Guns.transform.GetChild (PlayerPrefs.GetInt("GunSelected")).gameObject.SetActive (true);
		Guns.transform.GetChild (PlayerPrefs.GetInt("GunSelected")).GetComponent<GunRotator> ().isRotation = true;
		prevButton.SetActive (true);

		if(PlayerPrefs.GetInt ("Gun" + PlayerPrefs.GetInt ("GunSelected"))==0)
		{
			buyButton.SetActive (true);
			lockImage.SetActive (true);
			gunPriceUpdating ();
			priceDetail.SetActive (true);
			
		}

		else 
		{
			buyButton.SetActive (false);
			lockImage.SetActive (false);
			priceDetail.SetActive (false);
		}

	}

	public void OnClickPrevious ()
	{
		buttonClick.Play ();
		Guns.transform.GetChild (PlayerPrefs.GetInt("GunSelected")).gameObject.SetActive (false);
		PlayerPrefs.SetInt ("GunSelected", PlayerPrefs.GetInt ("GunSelected")-1);
		Guns.transform.GetChild (PlayerPrefs.GetInt("GunSelected")).gameObject.SetActive (true);
		Guns.transform.GetChild (PlayerPrefs.GetInt("GunSelected")).GetComponent<GunRotator> ().isRotation = true;
		nextButton.SetActive (true);

		if(PlayerPrefs.GetInt ("Gun" + PlayerPrefs.GetInt ("GunSelected"))==0)
		{
			buyButton.SetActive (true);
			lockImage.SetActive (true);
			gunPriceUpdating ();
			priceDetail.SetActive (true);

		}

		else 
		{
			buyButton.SetActive (false);
			lockImage.SetActive (false);
			priceDetail.SetActive (false);
		}

	}

	/// <summary>
	/// Prices are fixed per index: 0, 125000, 300000 and 700000 for indices 0 to 3. Any other index
	/// keeps gunPriceInt and the label from the previous gun.
	/// </summary>
	public void gunPriceUpdating ()
	{
		switch (PlayerPrefs.GetInt ("GunSelected"))
		{
		case 0:
			{
				gunPriceInt = 0;
				gunPrice.text = gunPriceInt.ToString ();
			}
			break;

		case 1:
			{
				gunPriceInt = 125000;
				gunPrice.text = gunPriceInt.ToString ();
			}
			break;

		case 2:
			{
				gunPriceInt = 300000;
				gunPrice.text = gunPriceInt.ToString ();

			}
			break;

		case 3:
			{
				gunPriceInt = 700000;
				gunPrice.text = gunPriceInt.ToString ();

			}
			break;
		}
			
	}


}
