/*
 * Final mission trigger. When the player enters, it makes the first-aid panel button usable and
 * shows the last action button only if the first-aid kit is in hand. Pressing that button swaps
 * the bro objects, starts the cutscene, enables the event camera, reports success and completes
 * task 13.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lastmission : MonoBehaviour
{
    public static lastmission instance;
    [SerializeField] public GameObject lastbtn;


    [SerializeField] public GameObject bro1, bro2, bro3, ingamecutscene; public int waittime;
    void Start()
    {
        instance = this;
    }


    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            inventory.instance.firstaidpanelbtn.interactable = true;
            // Checked only on entry, so equipping the kit while already inside the trigger does
            // not show the button.
            if (inventory.instance.firstaidinhandd.activeInHierarchy)
            {
                lastbtn.SetActive(true);
            }
        }
    }

    public void lastbtnn()
    {
        inventory.instance.firstaidinhandd.SetActive(false);
        bro1.SetActive(false);
        bro2.SetActive(true);
        bro3.SetActive(true);

        // The coroutine yields at once, so success and task 13 are reported on this frame, before
        // the cutscene ends.
        StartCoroutine(playcutscene());

        LevelManager.instance.EventCamera.SetActive(true);
        GameManager.Instance.onSuccess();
        LevelManager.instance.TaskCompleted("13");
    }

    public IEnumerator playcutscene()
    {
        LevelManager.instance.gameManager.hudPopupManager.onhideControl();
        ingamecutscene.SetActive(true);
        LevelManager.instance.PlayerCamera.SetActive(false);
        yield return new WaitForSeconds(waittime);
        ingamecutscene.SetActive(false);
        LevelManager.instance.PlayerCamera.SetActive(true);
         LevelManager.instance.gameManager.hudPopupManager.onshowcontrol();


    }
}
