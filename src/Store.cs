/*
 * A store screen that shows the saved cash and plays a click on each button press. Each pack
 * button adds its amount to the saved CurrentCash only when Billing.Purchase returns true for that
 * pack.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Store : MonoBehaviour {

    public AudioSource buttonClick;

    public Text currentCash;
	void Start () {

        Time.timeScale = 1;
    }
	
	void Update () {

        // This runs every frame, so the label follows any change to the saved value.
        currentCash.text = "x " + PlayerPrefs.GetInt("CurrentCash");
    }

    public void onClick60000()
    {
        buttonClick.Play();
        buyCash(60000);
    }

    public void onClick150000()
    {
        buttonClick.Play();
        buyCash(150000);
    }

    public void onClick350000()
    {
        buttonClick.Play();
        buyCash(350000);
    }

    // Cash is added only when the billing answers that the pack was paid for.
    void buyCash(int cash)
    {
        // The product id is "cash" followed by the amount, so buyCash(60000) asks for "cash60000".
        if (Billing.Purchase("cash" + cash))
        {
            PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") + cash);
        }
    }

    public void onClickBack()
    {
        buttonClick.Play();
        SceneManager.LoadScene(StaticSctipt.storeScene);
    }
}
