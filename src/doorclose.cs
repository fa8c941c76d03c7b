/*
 * Shows an action button while the player is inside this trigger. Pressing it calls actionbtndoor,
 * which plays the door's close animation and enables a door sound object for five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class doorclose : MonoBehaviour
{
    [SerializeField] private GameObject doorToOpen;
    public Button hand;
    public GameObject dooropensound;

    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            hand.gameObject.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            hand.gameObject.SetActive(false);
        }
    }

    public void actionbtndoor()
    {
        // The sound coroutine runs alongside the animation, so the sound object is turned off
        // after 5 seconds whatever the animation is doing.
        doorToOpen.GetComponent<Animator>().SetTrigger("close");
        StartCoroutine(doorsound());
    }

    private IEnumerator doorsound()
    {
        dooropensound.SetActive(true);
        yield return new WaitForSeconds(5);
        dooropensound.SetActive(false);
    }
}
