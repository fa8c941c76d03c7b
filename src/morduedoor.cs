/*
 * Door and bed sequence. A Player entering the trigger shows the hand button, and any other
 * collider hides it. Pressing it hides the button, fires the door's "close" trigger and plays the
 * sound object for five seconds; only after that wait does it fire the bed's "close" trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class morduedoor : MonoBehaviour
{
    [SerializeField] private GameObject doorToOpen;
    public GameObject morguebed;
    [SerializeField] public UnityEngine.UI.Button hand;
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
        else
        {
            hand.gameObject.SetActive(false);
        }
    }
    IEnumerator mordueedoor()
    {
        hand.gameObject.SetActive(false);
        doorToOpen.GetComponent<Animator>().SetTrigger("close");
        dooropensound.SetActive(true);
        yield return new WaitForSeconds(5f);
        dooropensound.SetActive(false);
        morguebed.GetComponent<Animator>().SetTrigger("close");
    }
    public void actionbtndoor()
    {
        StartCoroutine(mordueedoor());

    }
}
