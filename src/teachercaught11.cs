/*
 * Patrols between points with a NavMeshAgent and fails the level whenever mplayer comes closer
 * than x. x is chosen each frame from the PlayerPrefs key "clowns" through
 * selectmode.instance.speed. On a fail the character turns toward the player, shows failcam and
 * moves the player back to playerrespwanposition. Between 2 and 7 units it walks straight at the
 * player; otherwise it schedules the next patrol point. onfailresume clears the fail screens and
 * shows the HUD again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class teachercaught11 : MonoBehaviour
{
    public GameObject teacher;
    public GameObject mplayer;
    public GameObject fAILSOUND;
    public GameObject failcam;
    /// <summary>
    /// Static handle set in Start; if several instances exist, the last one to start is kept.
    /// </summary>
    public static teachercaught11 instance;

    public Transform[] points;
    private int destPoint;
    NavMeshAgent agent;
    public bool MoveToStart;
    public bool isRandom;
    Animator anim;
    bool go;
    public int x;
    bool a;
    public int level;
    public Transform playerrespwanposition;
    public GameObject failpopup;

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Pauses scaled time as soon as this starts, so WaitForSeconds in GotoNextPoint and agent
        // movement do not advance until timeScale is raised again.
        Time.timeScale = 0;
       instance = this;
        Debug.Log(x);
        a = false;
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
       
        GotoNextPoint();

    }


    /// <summary>
    /// After four seconds of scaled time, targets a random point or points[destPoint]; with
    /// MoveToStart set, destPoint cycles 0, 1, up to Length-1, then 0.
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
        
        // Stores "clowns" (0 if unset) into selectmode.instance.speed every frame, then maps it to
        // the catch distance: 2 gives 2, 3 gives 4, 4 gives 5, and anything else gives 2.
        selectmode.instance.speed = PlayerPrefs.GetInt("clowns");
        if (selectmode.instance.speed == 2)
        {
            x = 2;


        }
        else if (selectmode.instance.speed == 3)
        {
            x = 4;

        }
        else if (selectmode.instance.speed == 4)
        {
            x = 5;
          
           
        }
        else
        {
          

            x = 2;
        }

        float dotProduct = Vector3.Dot((mplayer.transform.position - transform.position).normalized, mplayer.transform.forward);
        // Checked before the chase band, so with x = 5 the chase runs only from 5 to 7 units, and
        // with x = 2 it runs from 2 to 7.
        if (Vector3.Distance(transform.position, mplayer.transform.position) < x)
        {
            transform.rotation = Quaternion.LookRotation(Vector3.RotateTowards(transform.forward, mplayer.transform.position - transform.position, Time.deltaTime * 15f, 0.0f));

            failcam.SetActive(true);
            GameManager.Instance.onFail();
            
            // Because the player is moved to the respawn point in the same frame, the next frame
            // measures distance from there.
            mplayer.transform.position = playerrespwanposition.transform.position;
            fAILSOUND.SetActive(false);
            

        }



        else if (Vector3.Distance(transform.position, mplayer.transform.position) < 7 && Vector3.Distance(transform.position, mplayer.transform.position) > 2)
        {
            Debug.Log("follow");

            transform.position = Vector3.MoveTowards(transform.position, mplayer.transform.position, Time.deltaTime * 1f);
            transform.rotation = Quaternion.LookRotation(Vector3.RotateTowards(transform.forward, mplayer.transform.position - transform.position, Time.deltaTime * 15f, 0.0f));
            anim.SetFloat("x", agent.velocity.x);
            anim.SetFloat("y", agent.velocity.z);
        }
        else
        {

            // go is set before the coroutine starts, so no second wait begins while one is
            // pending.
            if (!agent.pathPending && agent.remainingDistance < 0.5f && !go)
            {

                go = true;
                StartCoroutine(GotoNextPoint());
            }

            anim.SetFloat("x", agent.velocity.x);
            anim.SetFloat("y", agent.velocity.z);
        }
    }
    IEnumerator timescale0()
    {
        yield return new WaitForSeconds(4f);
        Time.timeScale = 0;
    }

    /// <summary>
    /// Undoes a fail: hides failcam, the fail sound, the HUD fail popup and failpopup, disables the
    /// popup canvas, shows the HUD and moves the player to the respawn point again.
    /// </summary>
    public void onfailresume() {
        failcam.SetActive( false );
        fAILSOUND.SetActive(false);
        HUD_PopupManager.Instance.LevelFailPopup.SetActive(false);
        HUD_PopupManager.Instance.PopCanvas.enabled = false;
        HUD_PopupManager.Instance.onShowHUD();
        mplayer.transform.position =  playerrespwanposition.transform.position;
        failpopup.SetActive( false );
        
 }
}
