/*
 * Holds the player's pushball animator flag true while a Player-tagged collider is inside this
 * trigger and clears it on exit.
 */
using UnityEngine;

public class ballmove : MonoBehaviour
{
    public GameObject myplayer;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            myplayer.GetComponent<Animator>().SetBool("pushball", true);
        }
       
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            myplayer.GetComponent<Animator>().SetBool("pushball", false);
        }

    }
}
