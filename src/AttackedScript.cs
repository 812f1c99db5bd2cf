/*
 * Shows and slowly refills a shared life value: Start sets it to full and starts a self-restarting
 * coroutine that, while life is below 1, adds 0.0002 each tick and hides the blood screen every
 * 31st tick, while Update scales the life bar's width to the value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class AttackedScript : MonoBehaviour {

	public Player playerScript;
	public GameObject bloodScreen;

	bool lifeSaved;

	public Image lifeImage;
	private float life;

	int screenCount;

	bool withinTrigger;
	bool isAttacked;

	// Use this for initialization
	void Start () {
		StaticSctipt.life = 1.0f;
		isAttacked = true;
		screenCount = 0;
		life = 1.0f;
		StartCoroutine (lifeSavedWaiter (0.01f));
	}

	// Update is called once per frame
	void Update () {
		if (StaticSctipt.life > 0f || StaticSctipt.life < 1f) {
			lifeImage.rectTransform.localScale = new Vector3 (StaticSctipt.life, 1f, 1f);
		}
	}



	IEnumerator lifeSavedWaiter( float waitTime ){
		yield return new WaitForSeconds (waitTime);
		if (StaticSctipt.life < 1f) {
			// From empty, 5000 ticks of 0.01 seconds each give at least about 50 seconds to
			// refill.
			StaticSctipt.life += 0.0002f;
			if (screenCount <= 0) {
				screenCount = 30;
				bloodScreen.SetActive (false);
			} else {
				screenCount--;
			}
		}
		// Each run starts the next one, so the loop lasts as long as this component.
		StartCoroutine (lifeSavedWaiter (0.01f));
	}
}
