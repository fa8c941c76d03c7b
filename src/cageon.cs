/*
 * Decides a cage scene by distance and contact: success when ped reaches the cube while the player
 * stays away, failure when the player touches this trigger. cageoon only reveals the cage object.
 */
using UnityEngine;

public class cageon : MonoBehaviour
{
    public Transform cubep;
    public Transform pedop;
    public Transform mplayer;
    public GameObject eventcam,laugh,moral,gameplaymusic;
    private bool triggered;
    public GameObject cage;
    public GameObject myPlayer; 
    void Start()
    {

    }

    void Update()
    {
        float pedDistance = Vector3.Distance(pedop.position, cubep.position);
        float playerDistance = Vector3.Distance(mplayer.position, cubep.position);

        // Both distances are measured from cubep: ped must be under 1 unit away and the player
        // over 3 units away.
        if (pedDistance<1 && playerDistance>3 )
        {
            eventcam.SetActive(true);
            gameplaymusic.SetActive(false);
        
            laugh.SetActive(true);
            moral.SetActive(true);
            GameManager.Instance.onSuccess();
        }

    }

    public void cageoon()
    {
        cage.SetActive(true);
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player") 
        {
            GameManager.Instance.onFail();
        }
    }

    /// <summary>
    /// Unlike the enter handler, this runs on every physics step in which a ped-tagged collider
    /// stays inside the trigger.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "ped")
        {
            eventcam.SetActive(true);
            GameManager.Instance.onSuccess();
            
        }
    }
}
