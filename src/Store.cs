using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Store : MonoBehaviour {

    public AudioSource buttonClick;

    public Text currentCash;
	void Start () {

        // Resets time scale so the store runs at normal speed even if entered from a paused scene.
        Time.timeScale = 1;
    }
	
	void Update () {

        // Reads saved cash every frame, so the label follows any change to the stored value.
        currentCash.text = "x " + PlayerPrefs.GetInt("CurrentCash");
    }

    public void onClick60000()
    {
        buttonClick.Play();
    }

    public void onClick150000()
    {
        buttonClick.Play();
    }

    public void onClick350000()
    {
        buttonClick.Play();
    }

    public void onClickBack()
    {
        buttonClick.Play();
        SceneManager.LoadScene(StaticSctipt.storeScene);
    }
}
