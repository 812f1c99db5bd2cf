/*
 * Cycles a cross-promotion button through a list of other games, keeping the current index in the
 * PlayerPrefs key "OtherGames".
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GamesData
{
    public string name;
    public string link;
    public Sprite icon;
}
public class OtherGames : MonoBehaviour {

    public AudioSource buttonClick;
    public GoogleAnalyticsV4 gA;
    public GamesData[] otherGamesData;
    void Awake()
    {
        IconActivation();
    }

    public void otherGames()
    {
        buttonClick.Play();
        // The logged value is the index plus one, so the first entry reports 1.
        gA.LogEvent("Other Games", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, otherGamesData[PlayerPrefs.GetInt("OtherGames")].name, PlayerPrefs.GetInt("OtherGames") + 1);
        Application.OpenURL(otherGamesData[PlayerPrefs.GetInt("OtherGames")].link);
        updatePlayerPrefs();

    }
    void updatePlayerPrefs()
    {
        // Wraps to 0 after the last entry, so with three games the index runs 0, 1, 2, 0; the icon
        // is then refreshed to the game the next press opens.
        if (PlayerPrefs.GetInt("OtherGames") == otherGamesData.Length - 1)
        {
            PlayerPrefs.SetInt("OtherGames", 0);
        }
        else
        {
            PlayerPrefs.SetInt("OtherGames", PlayerPrefs.GetInt("OtherGames") + 1);
        }
        IconActivation();
    }
    void IconActivation()
    {
        transform.GetChild(0).GetComponent<Image>().sprite = otherGamesData[PlayerPrefs.GetInt("OtherGames")].icon;
    }
}
