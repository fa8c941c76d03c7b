/*
 * Handles a locked morgue door that opens with a key: the action button appears only while the key
 * is shown and the spear panel button is usable. Pressing it closes the door, uses up the key and
 * starts a chain: door sound, bed animation, task completion, a fade that swaps grany objects and
 * shows the axe, and then a timed dialogue. Dialogue entries are set in the inspector as text,
 * duration and speaker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class morguelockeddoor : MonoBehaviour
{

    [SerializeField] private GameObject doorToOpen;
    public GameObject morguebed;
    public Button hand, spearpanelbutton;
    public GameObject dooropensound;
    public GameObject key1;
    public GameObject axe;
    public GameObject grany, grany1;
    public string ObjectiveName;
    [Header("for Dialogue")]
    public bool usetimer;

    public GameObject dialougeposimage;
    public GameObject Tasskbarr;
    public Text diolugeopos;
    [SerializeField]public Dilouges[] dilogues;
    [System.Serializable]
    public struct Dilouges
    {

        [Header("DIALOGUE THINGS")]
        public string dialoguestrng;
        public float dialoguetime;
        public GameObject Speaker;
    }

    void Start()
    {


    }

    private void OnTriggerEnter(Collider other)
    {
        // All three conditions must hold at the moment of entry; the hand is not hidden on exit.
        if (other.tag == "Player" && key1.activeInHierarchy && spearpanelbutton.interactable == true)
        {
            hand.gameObject.SetActive(true);
        }
    }
    public void actionbtndoor()
    {
        doorToOpen.GetComponent<Animator>().SetTrigger("close");
        hand.gameObject.SetActive(false);
        StartCoroutine(doorsound());
        // Disabling the panel button and hiding the key keep the hand from being offered again on
        // a later entry.
        spearpanelbutton.interactable = false;
        key1.SetActive(false);
        doorToOpen.GetComponent<AudioSource>().enabled = false;
    }

    /// <summary>
    /// Timeline from the press: door sound for 3 s, then the bed closes, then after 6 more seconds
    /// the task is marked complete and the fade, axe and dialogue begin.
    /// </summary>
    private IEnumerator doorsound()
    {
        dooropensound.SetActive(true);
        yield return new WaitForSeconds(3);
        dooropensound.SetActive(false);
        morguebed.GetComponent<Animator>().SetTrigger("close");
        yield return new WaitForSeconds(6);
        LevelManager.instance.TaskCompleted(ObjectiveName);
        StartCoroutine(fade());
        axe.SetActive(true);
        grany1.SetActive(false);
        key1.SetActive(false);
        StartCoroutine(startdialogue());
    }
    /// <summary>
    /// domove is set while the screen fades in for 1 second; grany is revealed while the screen is
    /// covered, then the fade out starts and domove is cleared.
    /// </summary>
    private IEnumerator fade()
    {
        HUD_PopupManager.Instance.controlss.GetComponent<Joystick>().domove = true;
        HUD_PopupManager.Instance.controlss.GetComponent<Joystick>().abc();
        LevelManager.instance.gameManager.gameObject.GetComponent<HUD_PopupManager>().fader.FadeIn(1);
        yield return new WaitForSeconds(1);
        grany.SetActive(true);
        LevelManager.instance.gameManager.gameObject.GetComponent<HUD_PopupManager>().fader.FadeOut(1);
        HUD_PopupManager.Instance.controlss.GetComponent<Joystick>().domove = false;

    }
    /// <summary>
    /// Hides the controls and task bar, shows each entry's text and speaker for its own duration,
    /// then clears them; with an empty array the controls are restored at once.
    /// </summary>
    public IEnumerator startdialogue()
    {
        LevelManager.instance.gameManager.hudPopupManager.onhideControl();
        Tasskbarr.SetActive(false);
        for (int i = 0; i < dilogues.Length; i++)
        {
            // Hiding the text and image before setting the new line keeps the previous text from
            // showing while it changes.
            diolugeopos.gameObject.SetActive(false);
            dialougeposimage.SetActive(false);
            diolugeopos.text = dilogues[i].dialoguestrng;
            dilogues[i].Speaker.SetActive(true);
            dialougeposimage.SetActive(true);
            diolugeopos.gameObject.SetActive(true);
            yield return new WaitForSeconds(dilogues[i].dialoguetime);
            diolugeopos.text = "";
            dilogues[i].Speaker.SetActive(false);
            dialougeposimage.SetActive(false);
        }
        LevelManager.instance.gameManager.hudPopupManager.onshowcontrol();
        Tasskbarr.SetActive(true);
    }

}
