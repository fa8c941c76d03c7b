/*
 * Drives a fixed item chain. Each pick method hides the world item and its pickup button, makes
 * the item's panel button interactable and reports a numbered task to LevelManager. Each in-hand
 * handler, once that button is interactable, sets timeScale to 1, shows the item in hand and hides
 * the main torch and the panel. Opening the inventory or hint panel pauses the game with timeScale
 * 0. Dropping the held blood bowl completes the chain and plays a timed cutscene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds item pickups, the inventory panel and the torch battery; the static instance is set in
/// Start and read by door and mission scripts.
/// </summary>
public class inventory : MonoBehaviour
{
    public static inventory instance;
    /// <summary>
    /// tourchon is the switch-on control, shown while the light is off, and tourchoff is the
    /// reverse. Every method here sets the two to opposite states.
    /// </summary>
    [SerializeField] public GameObject tourchon;
    [SerializeField] public GameObject tourchoff;
    [SerializeField] public GameObject tourch;
    [SerializeField] public GameObject batry;
    [SerializeField] public GameObject maintorch;
    [SerializeField] public GameObject inventrypanel;



    [SerializeField] public GameObject key1;
    [SerializeField] public GameObject keyinhand;
    [SerializeField] public GameObject pickkey1btn;

    [SerializeField] public GameObject spear;
    [SerializeField] public GameObject spearpickbtn;
    [SerializeField] public GameObject spearinhand;
    [SerializeField] public GameObject axe;
    [SerializeField] public GameObject axepickbutn;
    [SerializeField] public GameObject axeinhand;
    [SerializeField] public GameObject firsaidbox;
    [SerializeField] public GameObject firstaidpickbtnn;
    [SerializeField] public GameObject firstaidinhandd;
    [SerializeField] public GameObject fuse;
    [SerializeField] public GameObject fusepickbtn;
    [SerializeField] public GameObject fuseinhand;
    [SerializeField] public GameObject bloodbowl;
    [SerializeField] public GameObject bloodbowlpikbtn;
    [SerializeField] public GameObject bloodbowlinhand;
    [SerializeField] public GameObject blodbownatdropplace;
    [SerializeField] public GameObject arow;
    [SerializeField] public GameObject blooddropbtn;
    [SerializeField] public GameObject batrypickbtn;
    [SerializeField] public GameObject battry;
    [SerializeField] public GameObject hintpanel;
    [SerializeField] public GameObject hint1,hint3,hint4,hint6, hint7;
    [SerializeField] public GameObject grandmother,lady, radio;


    /// <summary>
    /// fillAmount is the battery charge, from 1 (full) to 0 (empty). Update drains it while lighton
    /// is set, and batryrecharge refills it.
    /// </summary>
    [SerializeField] public Image Mask;


    [SerializeField] public Button Key1btn;
    [SerializeField] public Button spearpanelbtn;
    [SerializeField] public Button axepanelbtn;
    [SerializeField] public Button firstaidpanelbtn;
    [SerializeField] public Button fusepanelbtn;
    [SerializeField] public Button bloodbowlpanelinhand;

    bool lighton;

    /// <summary>
    /// waittime is the cutscene length in whole seconds, used by playcutscene.
    /// </summary>
    [SerializeField] public GameObject bro, ingamecutscene; public int waittime;




    /// <summary>
    /// Hides the later chain items and the drop-place objects. The in-hand handlers below reveal
    /// them one at a time, and lockeddoor reveals the spear.
    /// </summary>
    void Start()
    {
        instance = this;
        lighton = false;
        firsaidbox.SetActive(false);
        spear.SetActive(false);
        axe.SetActive(false);
        arow.SetActive(false);
        blodbownatdropplace.SetActive(false);
        bloodbowl.SetActive(false);
        fuse.SetActive(false);
    }

    void Update()
    {
        if (lighton)
        {

            // Drain per frame is 0.000005 x timeScale plus deltaTime/100, so at 60 fps one second
            // costs about 0.0103, a full battery lasts roughly 97 seconds, and a pause costs
            // nothing; the fixed part makes it frame-rate dependent.
            Mask.fillAmount -= (0.000005f * Time.timeScale + Time.deltaTime / 100);
            // When empty, the held torch is hidden and the switch-on control is shown. lighton
            // stays true, though, so this branch repeats every frame until torchoff is called.
            if (Mask.fillAmount <= 0)
            {
                maintorch.SetActive(false);
                tourchon.SetActive(true);
                tourchoff.SetActive(false);

            }


        }
    }
    public void batryrecharge()
    {
        // Sets the charge straight to full whatever is left, then hides the battery pickup button.
        Mask.fillAmount = 1f;
        batrypickbtn.SetActive(false);
    }


    /// <summary>
    /// Does not check the charge. If the battery is at 0, the next Update hides the held torch and
    /// shows the switch-on control again.
    /// </summary>
    public void torchon()
    {
        lighton = true;
        batry.SetActive(true);
        tourchon.SetActive(false);
        tourchoff.SetActive(true);
        tourch.SetActive(true);
    }

    public void torchoff()
    {
        lighton = false;
        batry.SetActive(false);
        tourchon.SetActive(true);
        tourchoff.SetActive(false);
        tourch.SetActive(false);
    }
    /// <summary>
    /// Returns to the torch: unpauses the game and hides all six in-hand items and the panel.
    /// </summary>
    public void maintourch()
    {
        Time.timeScale = 1f;
        maintorch.SetActive(true);
        spearinhand.SetActive(false);
        keyinhand.SetActive(false);
        axeinhand.SetActive(false);
        firstaidinhandd.SetActive(false);
        fuseinhand.SetActive(false);
        bloodbowlinhand.SetActive(false);
        inventrypanel.SetActive(false);
    }



    /// <summary>
    /// Pauses with timeScale 0; any in-hand handler or maintourch sets it back to 1.
    /// </summary>
    public void inventorybtn()
    {
        inventrypanel.SetActive(true);
        Time.timeScale = 0f;
    }


    public void hintbtn()
    {
        hintpanel.SetActive(true);
        Time.timeScale = 0f;

    }

    public void key1pick()
    {
        // Task ids sent to LevelManager here and below: key "1", spear "3", axe "5", first aid
        // "7", fuse "9", blood bowl "11", bowl dropped "12".
        LevelManager.instance.TaskCompleted("1");
        key1.SetActive(false);
        Key1btn.interactable = true;
        pickkey1btn.SetActive(false);
    }


    /// <summary>
    /// Acts only after key1pick has made Key1btn interactable. Before that, pressing the panel
    /// button does nothing and the game stays paused.
    /// </summary>
    public void keybtn1()
    {
        if (Key1btn.interactable)
        {
            keyinhand.SetActive(true);
            maintorch.SetActive(false);
            inventrypanel.SetActive(false);
            Time.timeScale = 1f;

        }
    }

    public void spearpicking()
    {

        spear.SetActive(false);
        spearpanelbtn.interactable = true;
        spearpickbtn.SetActive(false);
        LevelManager.instance.TaskCompleted("3");


    }

    /// <summary>
    /// Taking the spear in hand reveals the axe. The axe, first-aid and fuse handlers likewise
    /// reveal the first-aid box, the fuse and the blood bowl.
    /// </summary>
    public void speackpickbtn()
    {
        if (spearpanelbtn.interactable)
        {
            Time.timeScale = 1f;
            axe.SetActive(true);
            spearinhand.SetActive(true);
            maintorch.SetActive(false);
            inventrypanel.SetActive(false);
            keyinhand.SetActive(false);

        }

    }
    public void axepicking()
    {
        LevelManager.instance.TaskCompleted("5");
        axe.SetActive(false);
        axepanelbtn.interactable = true;
        axepickbutn.SetActive(false);
        grandmother.SetActive(false);
    }

    public void axepickbtn()
    {
        if (axepanelbtn.interactable)
        {
            Time.timeScale = 1f;
            firsaidbox.SetActive(true);
            axeinhand.SetActive(true);
            maintorch.SetActive(false);
            spearinhand.SetActive(false);
            inventrypanel.SetActive(false);
            keyinhand.SetActive(false);
        }
    }


    public void firstaidpicking()
    {
        LevelManager.instance.TaskCompleted("7");
        firsaidbox.SetActive(false);
        firstaidpanelbtn.interactable = true;
        firstaidpickbtnn.SetActive(false);
    }
    public void firstaidpickbtn()
    {
        if (firstaidpanelbtn.interactable)
        {
            Time.timeScale = 1f;
            fuse.SetActive(true);
            firstaidinhandd.SetActive(true);
            axeinhand.SetActive(false);
            maintorch.SetActive(false);
            spearinhand.SetActive(false);
            inventrypanel.SetActive(false);
            keyinhand.SetActive(false);
        }
    }

    public void fusepicking()
    {
        lady.SetActive(false);
        LevelManager.instance.TaskCompleted("9");
        fuse.SetActive(false);
        fusepanelbtn.interactable = true;
        fusepickbtn.SetActive(false);
    }
    public void fuseplacebtn()
    {
        if (fusepanelbtn.interactable)
        {
            Time.timeScale = 1f;
            bloodbowl.SetActive(true);
            fuseinhand.SetActive(true);
            firstaidinhandd.SetActive(false);
            axeinhand.SetActive(false);
            maintorch.SetActive(false);
            spearinhand.SetActive(false);
            inventrypanel.SetActive(false);
            keyinhand.SetActive(false);
        }
    }

    public void bloodbowlpiicking()
    {
        LevelManager.instance.TaskCompleted("11");
        // The arrow appears once the bowl is picked up and is hidden again when the bowl is
        // dropped.
        arow.SetActive(true);
        bloodbowl.SetActive(false);
        bloodbowlpanelinhand.interactable = true;
        bloodbowlpikbtn.SetActive(false);
    }
    public void bloodbowlpanelebtn()
    {
        // Hides every other held item before showing the bowl, because bloodbowldrop needs the
        // bowl active in the hierarchy.
        if (bloodbowlpanelinhand.interactable)
        {
            Time.timeScale = 1f;
            fuseinhand.SetActive(false);
            firstaidinhandd.SetActive(false);
            axeinhand.SetActive(false);
            maintorch.SetActive(false);
            spearinhand.SetActive(false);
            inventrypanel.SetActive(false);
            keyinhand.SetActive(false);
            bloodbowlinhand.SetActive(true);

        }
    }

    public void bloodbowldrop()
    {

        // Runs only while the bowl is held. The bowl and all its ancestors must be active, so a
        // hidden parent also blocks the drop.
        if (bloodbowlinhand.activeInHierarchy)
        {

            bro.SetActive(true);
            LevelManager.instance.TaskCompleted("12");
            blodbownatdropplace.SetActive(true);
            bloodbowlinhand.SetActive(false);

            fusepanelbtn.interactable = false;
            // StartCoroutine returns at the first yield, so the lines below run on this frame,
            // before the cutscene ends.
            StartCoroutine(playcutscene());



            arow.SetActive(false);
            blooddropbtn.SetActive(false);
            // Disabling the radio's AudioSource component stops its sound.
            radio.GetComponent<AudioSource>().enabled = false;

        }
    }
    /// <summary>
    /// Hides the HUD controls and swaps the player camera for the cutscene object for waittime
    /// seconds, then restores both. WaitForSeconds runs on scaled time, so the cutscene holds while
    /// timeScale is 0.
    /// </summary>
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








    /// <summary>
    /// The battery, key and first-aid hints all show hint1, and no hint method here hides anything.
    /// </summary>
    public void batryhint()
    {
        hint1.SetActive(true);
    }

    public void keyhint()
    {
        hint1.SetActive(true);
    }
    public void spearhint()
    {
        hint3.SetActive(true);
    }

    public void axehint()
    {
        hint4.SetActive(true);
    }

    public void firstaidhint()
    {
        hint1.SetActive(true);
    }

    public void fusehint()
    {
        hint6.SetActive(true);
    }
    public void bloodbowlhint()
    {
        hint7.SetActive(true);
    }
}
