/*
 * Drives a first-aid step. When the player enters while firdaidinhand is active, the action prompt
 * is shown. Its button handler completes objective "8", swaps patient1 for patient2 and turns off
 * the blood particles and the prompt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class firstaidgive : MonoBehaviour
{
    public GameObject firdaidinhand;
    public GameObject firstaidaction;
    public GameObject patient1;
    public GameObject patient2;
    public GameObject bloodparticle;

    public Button firstaidbtninpanel;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // activeInHierarchy counts the item only when it and all its parents are active.
            if (firdaidinhand.activeInHierarchy)
            {
                firstaidaction.SetActive(true);
            }
        }
    }
    public void firstaidactionbtnfun()
    {
        // TaskCompleted ignores this unless the current objective's name is "8", but the scene
        // changes below happen either way.
        LevelManager.instance.TaskCompleted("8");
        firdaidinhand.SetActive(false);
        firstaidbtninpanel.interactable = false;
        patient2.SetActive(true);
        bloodparticle.SetActive(false);
        firstaidaction.SetActive(false);
        patient1.SetActive(false);
    }
    /// <summary>
    /// Sets domove on the Joystick and calls abc, fades the screen in for one second, then fades
    /// out and clears domove.
    /// </summary>
    IEnumerator fade()
    {
        HUD_PopupManager.Instance.controlss.GetComponent<Joystick>().domove = true;
        HUD_PopupManager.Instance.controlss.GetComponent<Joystick>().abc();
        LevelManager.instance.gameManager.gameObject.GetComponent<HUD_PopupManager>().fader.FadeIn(1);
        yield return new WaitForSeconds(1);
        LevelManager.instance.gameManager.gameObject.GetComponent<HUD_PopupManager>().fader.FadeOut(1);
        HUD_PopupManager.Instance.controlss.GetComponent<Joystick>().domove = false;


    }
}
