/*
 * Reacts to bullets hitting a zombie's head trigger. A hit counts while StaticSctipt reports a
 * shot and its trigger flag is set. Each hit vibrates the device, turns on the first child,
 * updates the shared counters, stops the NavMeshAgent, plays an animation and hides the zombie
 * after a delay. tagingWaiter works from the shared body-shot and head-shot flags instead. It uses
 * the agent's current speed to choose between a crawl sequence and a death. Speed is the state
 * that passes between these coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZombieHeadScript : MonoBehaviour {

    public GameObject zombie;

    private Animation zombieAnim;

    public GunHanddle gunHanddle;

    private int bodyshotCount;


    public Text shotChecker; // debugging ui text

    private bool bodyshotChecker;

    private bool deerShot = true;

    // Use this for initialization
    void Start() {

        bodyshotChecker = false;

        zombieAnim = zombie.gameObject.GetComponent<Animation>();

        // Makes sure the attack2 clip is not playing when the script starts.
        zombieAnim.Stop("attack2");
    }

    // Update is called once per frame
    void Update() {

    }

    private void OnTriggerStay(Collider col)
    {

        // as the player shot the zombie
        // deerShot is cleared on the first hit, so a bullet that stays inside kills and counts only once.
        if (deerShot && StaticSctipt.isShoot && StaticSctipt.triggerChecker && col.tag == "Bullet")
        {
            deerShot = false;
            Handheld.Vibrate();

            shotChecker.text = "Vibrate";

            transform.GetChild(0).gameObject.SetActive(true);

            Debug.Log("Deer");
            // A kill lowers deerCount by one and raises headShoot and deerCountToView by one.
            StaticSctipt.deerCount--;
            StaticSctipt.headShoot++;
            StaticSctipt.deerCountToView++;

            // Speed 0 stops the agent so the zombie stays in place while fallBack plays.
            zombie.gameObject.GetComponent<NavMeshAgent>().speed = 0;

            shotChecker.text = "head";
            Debug.Log("head");

            zombieAnim.Play("fallBack");
            // The whole zombie is hidden one second after the fall starts.
            StartCoroutine(deadWaiter(1));
        }
    }

    IEnumerator tagingWaiter(float waitTime)
    {

        // yield is like return but it doesn't return just wait
        yield return new WaitForSeconds(waitTime);

        Handheld.Vibrate();

        shotChecker.text = "Vibrate";

        transform.GetChild(0).gameObject.SetActive(true);


        // The body flag is checked first. If both shared flags are set, only the body branch runs
        // and the headshot flag stays set for later.
        if (StaticSctipt.zombieBodyshot)
        {
            shotChecker.text = "body";
            Debug.Log("body");

            // set off bool to shoot only once
            StaticSctipt.zombieBodyshot = false;

            // normal zombie
            if (zombie.gameObject.GetComponent<NavMeshAgent>().speed == 2 || zombie.gameObject.GetComponent<NavMeshAgent>().speed == 3.5 || zombie.gameObject.GetComponent<NavMeshAgent>().speed == 1.5)
            {
                // Speeds 2, 3.5 and 1.5 mark a normal zombie. It is stunned with hit1, then
                // bodyShotCrawlAnim makes it fall and crawl at speed 1.
                zombie.gameObject.GetComponent<NavMeshAgent>().speed = 0;

                Debug.Log("body 1");
                shotChecker.text = "body 1";
                zombieAnim.Play("hit1");
                StartCoroutine(bodyShotCrawlAnim(0.5f));
            }
            else //orange zombie
            {
                // Any other speed, such as 1 left by an earlier crawl or 0, counts as a kill and
                // hides the zombie after 3 seconds.
                zombie.gameObject.GetComponent<NavMeshAgent>().speed = 0;

                Debug.Log("body 2");
                shotChecker.text = "body 2";
                zombieAnim.Play("beginToCrawl");

                StaticSctipt.deerCount--;
                StaticSctipt.deerCountToView++;
                StartCoroutine(deadWaiter(3));
            }
        }
        else if (StaticSctipt.zombieHeadshot)
        {
            // set off shoot once
            StaticSctipt.zombieHeadshot = false;

            StaticSctipt.deerCount--;
            StaticSctipt.headShoot++;
            StaticSctipt.deerCountToView++;

            // Speed 1 is the value bodyShotCrawlAnim leaves, so such a zombie plays beginToCrawl
            // instead of fallBack.
            if (zombie.gameObject.GetComponent<NavMeshAgent>().speed == 1)
            {
                zombieAnim.Play("beginToCrawl");
                zombie.gameObject.GetComponent<NavMeshAgent>().speed = 0;
            }
            else
            {
                zombie.gameObject.GetComponent<NavMeshAgent>().speed = 0;

                shotChecker.text = "head";
                Debug.Log("head");

                zombieAnim.Play("fallBack");
            }

            // In both cases the zombie is hidden two seconds later.
            StartCoroutine(deadWaiter(2));

        }

    }

    IEnumerator deadWaiter(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // This disables the whole zombie object, not just the head collider.
        zombie.gameObject.SetActive(false);
    }

    /// <summary>
    /// Waits twice. fallToFace plays after the first wait, then crawl starts and the agent moves
    /// again at speed 1. With 0.5 s this takes 1 s in all.
    /// </summary>
    IEnumerator bodyShotCrawlAnim(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);


        zombieAnim.Play("fallToFace");

        yield return new WaitForSeconds(waitTime);

        zombieAnim.Play("crawl");

        zombie.gameObject.GetComponent<NavMeshAgent>().speed = 1;
    }

    IEnumerator bodyShotFallBackAnim(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        zombieAnim.Play("fallBack");
    }
}
