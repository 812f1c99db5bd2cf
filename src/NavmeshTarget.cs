/*
 * Sends a zombie toward a target on the NavMesh and picks its starting animation from the agent
 * speed. After a five-second wait, once within 2.2 units, it plays an attack and starts draining
 * the shared StaticSctipt.life. The drain is a coroutine that reschedules itself every 0.01
 * seconds while this zombie's hp stays above zero, and sets StaticSctipt.Attacked when life runs
 * out.
 */
using UnityEngine;
using System.Collections;

public class NavmeshTarget : MonoBehaviour {

    NavMeshAgent navMeshAgent;
    public Transform target;
    public bool stop;
    Animation zombieAnim;
    /// <summary>
    /// checker is cleared on the first attack, so Update starts the attack and drain only once per
    /// zombie.
    /// </summary>
    bool checker;
    bool distanceChecker;
    public GameObject bloodScreen;
    int screenCount;
    public AudioSource killSound;

    // Use this for initialization
    void Start () {
        screenCount = 0;
        distanceChecker = false;
        checker = true;
        //Get the NavMeshAgent Component
        navMeshAgent = GetComponent<NavMeshAgent>();
        if(stop)
        {
            navMeshAgent.Stop();
        }

        // Set the agent to go to the currently selected destination
        navMeshAgent.destination = target.position;

        zombieAnim = transform.GetChild(0).gameObject.GetComponent<Animation>();
        // Only the exact speeds 1.5, 2, 3.5 and 0 select a clip; any other speed starts no clip
        // here.
        if (gameObject.GetComponent<NavMeshAgent>().speed == 2 || gameObject.GetComponent<NavMeshAgent>().speed == 1.5)
        {
            zombieAnim.Play("shamble");
        }
        else if (gameObject.GetComponent<NavMeshAgent>().speed == 3.5)
        {
            zombieAnim.Play("zombieRun");
        }
        else if (gameObject.GetComponent<NavMeshAgent>().speed == 0)
        {
            zombieAnim.Play("idle");
        }

        StartCoroutine(distaceCheckerWaiter(5));
    }

    // Update is called once per frame
    void Update () {        
        if (distanceChecker&&navMeshAgent.remainingDistance <= 2.2&&checker)
        {
            checker = false;
            Debug.Log("inside");
            if (GetComponent<ZombieDamageManager>().hp > 0)
            {
                // A zombie already crawling or falling keeps crawling while it attacks instead of
                // switching to the standing attack.
                if (zombieAnim.IsPlaying("crawl") || zombieAnim.IsPlaying("beginToCrawl") || zombieAnim.IsPlaying("fallToFace") || zombieAnim.IsPlaying("hit1"))
                {
                    zombieAnim.CrossFade("crawl", 0.1f);
                }
                else
                {
                    zombieAnim.Play("attack2");
                }
                killSound.Play();
                StartCoroutine(lifeWaiter(0.01f));
            }            
        }        
    }

    IEnumerator lifeWaiter(float waitTime)
    {        
        // hp is checked only at the start of each step, before the wait; each step removes 0.001,
        // so draining a life of 1 takes a thousand steps, at least ten seconds.
        if(GetComponent<ZombieDamageManager>().hp >0)
        {
            yield return new WaitForSeconds(waitTime);
            if (StaticSctipt.life > 0)
            {
                StaticSctipt.life -= 0.001f;
                bloodScreen.SetActive(true);
                StartCoroutine(lifeWaiter(0.01f));
            }
            else if (StaticSctipt.life <= 0)
            {
                StaticSctipt.Attacked = true;
            }
        }        
        
    }

    IEnumerator distaceCheckerWaiter(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        distanceChecker = true;
    }
}
