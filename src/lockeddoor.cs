/*
 * Door opened with a key. The hand button appears when the player enters while key1 is active.
 * Pressing it reveals the spear, fires the door's "close" trigger, plays the sound object for five
 * seconds, hides key1, disables the key panel button and completes ObjectiveName.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lockeddoor : MonoBehaviour
{
    [SerializeField] private GameObject doorToOpen;
    [SerializeField] public UnityEngine.UI.Button hand, keypanelbtn;

    public GameObject dooropensound;

    [SerializeField] public GameObject key1;
    public string ObjectiveName;


    void Start()
    {


    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && key1.activeInHierarchy)
        {
            hand.gameObject.SetActive(true);
        }
    }

    public void actionbtndoor()
    {

        inventory.instance.spear.SetActive(true);
        doorToOpen.GetComponent<Animator>().SetTrigger("close");
        hand.gameObject.SetActive(false);
        StartCoroutine(doorsound());



        key1.SetActive(false);
        keypanelbtn.interactable = false;

        // ObjectiveName is passed as the task id, so it must match one LevelManager expects.
        LevelManager.instance.TaskCompleted(ObjectiveName);
    }
    IEnumerator doorsound()
    {
        dooropensound.SetActive(true);
        yield return new WaitForSeconds(5f);
        dooropensound.SetActive(false);
    }

}
