/*
 * Moves a NavMeshAgent character between patrol points and checks mplayer every frame. The player
 * is noticed only when their forward direction points away from the character, within about 37
 * degrees, because dotProduct must exceed 0.8. Within 2 units the player is caught: the level
 * fails once, time freezes four seconds later and the agent is disabled. Within the chase radius
 * (7 on level 4, otherwise 5), with less than 3 units of height between them, the character steps
 * straight at the player. Otherwise it schedules the next patrol point through GotoNextPoint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class teachercaught : MonoBehaviour
{
    public GameObject teacher;
    public GameObject mplayer;
    public GameObject playe;
    public GameObject fAILSOUND;
    public Transform[] points;
    private int destPoint;
    NavMeshAgent agent;
    public bool MoveToStart;
    public bool isRandom;
    Animator anim;
    public GameObject Sound1;
    public GameObject sound2;
    /// <summary>
    /// go stops a second GotoNextPoint from starting while one is waiting; caught makes the fail
    /// report and the time freeze happen once.
    /// </summary>
    bool go, caught;
    public int level;
    int chaseRadius;

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        caught = false;



        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        GotoNextPoint();



    }


    /// <summary>
    /// After four seconds of scaled time, sets the destination to a random point when isRandom is
    /// set, else to points[destPoint]. destPoint advances only when MoveToStart is set, so with 3
    /// points it goes 0, 1, 2, 0.
    /// </summary>
    IEnumerator GotoNextPoint()
    {

        yield return new WaitForSeconds(4f);

        if (isRandom)
        {
            agent.destination = points[Random.Range(0, points.Length)].position;

        }
        else
        {
            agent.destination = points[destPoint].position;

        }
        if (MoveToStart)
        {
            destPoint = (destPoint + 1) % points.Length;

        }
        go = false;
    }
    void Update()
    {
        // Reads the level from the PlayerPrefs key "key" every frame (0 if unset) to choose the
        // chase radius.
        level = PlayerPrefs.GetInt("key");
        if (level ==4)
        {
            chaseRadius = 7;
        }
        else
        {
            chaseRadius = 5;
        }

        // Example: the player standing straight ahead and walking directly away gives 1, and
        // walking straight toward the character gives -1, so a head-on approach is never noticed.
        float dotProduct = Vector3.Dot((mplayer.transform.position - transform.position).normalized, mplayer.transform.forward);

        // Inside 2 units this branch runs every frame; only onFail and the freeze are guarded by
        // caught, while the talk trigger and the sound swap repeat.
        if (Vector3.Distance(transform.position, mplayer.transform.position) < 2 && dotProduct > 0.8)
        {

            anim.SetTrigger("talk");
            transform.rotation = Quaternion.LookRotation(Vector3.RotateTowards(transform.forward, mplayer.transform.position - transform.position, Time.deltaTime * 15f, 0.0f));

            if (!caught)
            {
                GameManager.Instance.onFail();
                fAILSOUND.SetActive (false);
                StartCoroutine(timescale0());
            }

            Sound1.SetActive(true);
            sound2.SetActive(false);

            agent.enabled = false;
            caught = true;
        }
        else if (Vector3.Distance(transform.position, mplayer.transform.position) < chaseRadius && Vector3.Distance(transform.position, mplayer.transform.position) > 2 && (Mathf.Abs(transform.position.y - mplayer.transform.position.y) < 3) && dotProduct > 0.8)
        {


            // The chase moves the transform directly at 1 unit per second rather than through the
            // agent, yet the animator floats still read the agent's velocity.
            transform.position = Vector3.MoveTowards(transform.position, mplayer.transform.position, Time.deltaTime * 1f);
            transform.rotation = Quaternion.LookRotation(Vector3.RotateTowards(transform.forward, mplayer.transform.position - transform.position, Time.deltaTime * 15f, 0.0f));

            if (!caught)
            {
                   Sound1.SetActive(false);
                sound2.SetActive(true);
            }

         

            anim.SetFloat("x", agent.velocity.x);
            anim.SetFloat("y", agent.velocity.z);
        }
      else
        {
            Sound1.SetActive(true);
            sound2.SetActive(false);
            // go is set before the coroutine starts, so later frames near the same destination
            // don't start another wait.
            if (!agent.pathPending && agent.remainingDistance < 0.5f && !go)
            {

                go = true;
                StartCoroutine(GotoNextPoint());
            }

             anim.SetFloat("x", agent.velocity.x);
              anim.SetFloat("y", agent.velocity.z);
        }
    }
    /// <summary>
    /// Four seconds of scaled time after the catch, sets timeScale to 0, which also stops
    /// scaled-time coroutines and movement.
    /// </summary>
    IEnumerator timescale0()
    {
        yield return new WaitForSeconds(4f);
        Time.timeScale = 0;
    }
}
