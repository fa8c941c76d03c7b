/*
 * Runs one step of a checkpoint chain: when a collider with the configured tag enters or leaves
 * this trigger, the step either runs its action at once or arms the shared HUD action button to
 * run it on tap. PerformAction dispatches on checkPointType to a coroutine or method that can move
 * or rotate the player, play animations, dialogue, a cutscene, a fade or a timed wait. Those
 * routines normally finish through ActivateNextCheckPoint, which enables the next sibling under
 * the same parent and destroys this step. Start caches the LevelManager, animator and button.
 * CheckTriggerType stores the accepted collider in otherTrigger, which later steps move and
 * rotate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Selects which routine PerformAction runs for this checkpoint.
/// </summary>
public enum CheckPoint { Simple, ObjectiveTask, Cutscene, Dialogue, SetActive, animation, fader, waiting };
/// <summary>
/// Selects the tag CheckTriggerType accepts: Player matches "Player" and Vehicle matches
/// "PlayerVehicle".
/// </summary>
public enum Trigger { Player, Vehicle };
/// <summary>
/// Read only by ObjectiveCompletion, so it matters only when checkPointType is ObjectiveTask.
/// </summary>
public enum ObjectiveTaskType { None, PickORPlace, OnlyAnimation, CallAFunction};
/// <summary>
/// Selects which physics callback passes the collider on to Triggered.
/// </summary>
public enum TriggerType { Enter, Stay, Exit };

public class CheckPointSystem : MonoBehaviour
{
    /// <summary>
    /// Every checkpoint assigns itself in Start, so this holds whichever checkpoint ran Start last.
    /// </summary>
    public static CheckPointSystem instance;
    [Header("CheckPoint Setting")]
    public Trigger trigger;
    public TriggerType triggerType;
    public CheckPoint checkPointType;
    /// <summary>
    /// When true, a valid trigger runs PerformAction immediately; when false, the player must tap
    /// the action button.
    /// </summary>
    public bool AutoAction;
    /// <summary>
    /// Shared HUD button taken from LevelManager; Triggered replaces its listeners each time it
    /// arms it.
    /// </summary>
    Button ActionTriggerButton;


    LevelManager LM;

    [Space(5)]
    [Header("for ObjectiveTask")]
    [Space(3)]

    public string ObjectiveName;
    public ObjectiveTaskType objectiveTaskType;
    /// <summary>
    /// When set, the routines that honour it snap the triggering collider onto this checkpoint's
    /// position.
    /// </summary>
    public bool PostionToCheckpoint;
    public bool RotationToCheckpoint;
    public GameObject BeforeActionObject;
    public GameObject AfterActionObject;

    /// <summary>
    /// Seconds between starting the player animation and swapping the before and after objects in
    /// PickORPlace.
    /// </summary>
    public float ActionDelay;
    public GameObject ActionParticle;
    public string ActionAnimationName;
    Animator PlayerAnimator;
    /// <summary>
    /// Seconds before TaskOK runs, scheduled by name with Invoke.
    /// </summary>
    public float ObjectiveCompletionDelay;

    public MapMarker MapMarker;

   
    [Header("for Cutscene")]
    public GameObject ingamecutscene;
    /// <summary>
    /// Whole seconds the cutscene object stays active before the player camera returns.
    /// </summary>
    public int waittime;

    [Header("for Dialogue")]
    public bool      usetimer;
    public GameObject dialougeposimage;
    public GameObject Tasskbarr;
    public Text        diolugeopos;
    [SerializeField]
    public Dilouges[] dilogues;

    [Header("for SetActive")]
    public SetActiveObjects[] Objects;



    /// <summary>
    /// Last collider accepted by CheckTriggerType; it stays null until a valid trigger, and
    /// routines that move or rotate it need one first.
    /// </summary>
    Collider otherTrigger;

    [Header("for functions")]

    public string funcionname;
    public GameObject[] objects;

    [Header("for animations")]
    public int layerno;
    public string animationname;
    public int timebeforeanim;
    public int timeafteranim;

    [Header("for animations Parameter")]

    public bool val;
    public string paraname;


    [Header("for waiting")]
    public float waittimeval;
    // Start is called before the first frame update

    void Start()
    {
        
        instance = this;
        // FindGameObjectWithTag returns null when no object carries the tag, and the GetComponent
        // call after it would then throw.
        LM = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>();
        PlayerAnimator = LM.PlayerAnimator;
        // The button comes from the LevelManager's HUD, so every checkpoint shares the same button
        // object.
        ActionTriggerButton = LM.hudPopupManager.ActionButton;
        this.tag = "CP";

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        print("In Trigger Enter" +other.name );
        // In Enter mode, only a collider accepted by CheckTriggerType starts the checkpoint.
        if (triggerType == TriggerType.Enter)
            if (CheckTriggerType(other))
            {
            print("In Trigger Enter with right player" + otherTrigger.name);
           
            Triggered();
            }
    }
    private void OnTriggerStay(Collider other)
    {

        // In Stay mode, this calls CheckTriggerType every physics step for its side effects: it
        // caches otherTrigger or shows the wrong-mode message. It never calls Triggered.
        if (triggerType == TriggerType.Stay)
            CheckTriggerType(other);
    }
    private void OnTriggerExit(Collider other)
    {
        Debug.Log("trig");
        if (triggerType == TriggerType.Exit)
            if (CheckTriggerType(other))
            {
                Debug.Log("triging");
                Triggered();
            }
        // In Enter mode, leaving the volume hides an armed but untapped action button and restores
        // the controls that Triggered hid.
        if (triggerType == TriggerType.Enter)
        {


            if (CheckTriggerType(other))
            {
                if (ActionTriggerButton.IsActive())
                {
                    ActionTriggerButton.gameObject.SetActive(false);
                    HUD_PopupManager.Instance.onshowcontrol();
                    LM.hudPopupManager.onshowcontrol();
                    Debug.Log("controls");
                }
            }
        }

    }

    /// <summary>
    /// Advances the chain by enabling the parent's child at index 1 and destroying this object.
    /// Example: parent children [A, B, C] with A running: childCount 3 &gt; 1, so B is enabled and
    /// A is destroyed. After the frame ends, B is index 0 and its own call enables C. With only one
    /// child left, nothing happens and the object stays.
    /// </summary>
    public void ActivateNextCheckPoint()
    {

        // Index 1 is the next step only while this checkpoint is the parent's first child.
        if (gameObject.transform.parent.childCount > 1)
        {

            if (PostionToCheckpoint)
            {

                transform.position =  transform.position;



            }
            if (RotationToCheckpoint)
            {

                otherTrigger.transform.rotation = transform.rotation;
                print("rotated" + otherTrigger.transform.rotation.ToString() + "   " + transform.rotation.ToString());
            }
            gameObject.transform.parent.GetChild(1).gameObject.SetActive(true);
            // Unity destroys the object at the end of the frame, which also stops its running
            // coroutines.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Aligns the player first if RotationToCheckpoint is set, then runs the action or arms the
    /// button.
    /// </summary>
    public void Triggered()
    {
        if (RotationToCheckpoint)
        {

            otherTrigger.transform.rotation = transform.rotation;
            print("rotated" + otherTrigger.transform.rotation.ToString() + "   " + transform.rotation.ToString());
        }

        if (AutoAction)
            PerformAction();
        else
        {
            ActionTriggerButton.gameObject.SetActive(true);
            LM.hudPopupManager.onhideControl();
            // The button is shared, so its old listeners must be cleared first; otherwise a tap
            // would also run actions armed by earlier checkpoints.
            ActionTriggerButton.onClick.RemoveAllListeners();
            ActionTriggerButton.onClick.AddListener(delegate { PerformAction(); });
        }
    }

    /// <summary>
    /// Hides the button before dispatching so a second tap cannot start the action again.
    /// </summary>
    public void PerformAction()
    {
        ActionTriggerButton.gameObject.SetActive(false);
        switch (checkPointType)
        {
            case CheckPoint.Simple:
                StartCoroutine(poscheck());
                break;

            case CheckPoint.ObjectiveTask:
                StartCoroutine(ObjectiveCompletion());
                break;

            case CheckPoint.Cutscene:
                StartCoroutine(playcutscene());
                break;

            case CheckPoint.Dialogue:
                StartCoroutine(startdialogue());
                break;

            case CheckPoint.SetActive:
                OnSetActiveObjects();
                break;

            case CheckPoint.animation:
                StartCoroutine(onanimplay());
                break;
            case CheckPoint.fader:
                StartCoroutine(fade());
                break;
            case CheckPoint.waiting:
                StartCoroutine(wait());
                break;

        }
    }

    /// <summary>
    /// Returns true and records the collider only when its tag matches the mode. If the tag belongs
    /// to the other mode, it shows a 2-second hint and returns false. Any other tag returns false
    /// silently.
    /// </summary>
    bool CheckTriggerType(Collider other)
    {

        if (trigger == Trigger.Player && other.tag == "Player")
        {

            otherTrigger = other;
            return true;
        }
        else if (trigger == Trigger.Vehicle && other.tag == "PlayerVehicle")
        {

            otherTrigger = other;
            return true;
        }// vice versa
        else if (trigger == Trigger.Player && other.tag == "PlayerVehicle")
        {
            LM.hudPopupManager.ShowMessage("you need to be out of your vehicle", 2);
            return false;
        }
        else if (trigger == Trigger.Vehicle && other.tag == "Player")
        {
            LM.hudPopupManager.ShowMessage("you need to be in the vehicle", 2);
            return false;

        }
        else
            return false;

    }

    // ObjectiveTask

    IEnumerator ObjectiveCompletion()
    {

        // Removes this checkpoint's first child, so the object needs at least one child; GetChild
        // throws otherwise.
        Destroy(transform.GetChild(0).gameObject);

        // None completes the objective immediately through TaskOK.
        if (objectiveTaskType == ObjectiveTaskType.None)
        {

            TaskOK();

        }
        else if (objectiveTaskType == ObjectiveTaskType.PickORPlace && otherTrigger.tag == "Player")
        {
            print(otherTrigger.name);
            // This timer runs alongside the steps below. TaskOK ends by destroying this object,
            // which stops this coroutine, so ObjectiveCompletionDelay must exceed the waits here:
            // up to 0.35 + 0.35 + ActionDelay seconds.
            Invoke("TaskOK", ObjectiveCompletionDelay);

            if (PostionToCheckpoint)
            {

                Debug.Log("rotation");
               

                otherTrigger.transform.position = transform.position;
               

                yield return new WaitForSeconds(0.35f);
            }
            if (RotationToCheckpoint)
            {
                otherTrigger.transform.rotation = transform.rotation;
                print("rotated" + otherTrigger.transform.rotation.ToString() + "   " + transform.rotation.ToString());

                yield return new WaitForSeconds(0.35f);
            }
            // The action animation plays on hard-coded animator layer 5.
            PlayerAnimator.Play(ActionAnimationName, 5);
            yield return new WaitForSeconds(ActionDelay);

            if (AfterActionObject)
            {
                AfterActionObject.SetActive(true);
            }

            if (ActionParticle)
            {
                // The effect spawns at AfterActionObject if set, else here, and takes
                // BeforeActionObject's rotation if set, else this one. Its root ParticleSystem
                // duration sets when the instance is destroyed.
                Destroy(Instantiate(ActionParticle, AfterActionObject ? AfterActionObject.transform.position : transform.position, BeforeActionObject ? BeforeActionObject.transform.rotation : transform.rotation), ActionParticle.GetComponent<ParticleSystem>().duration);
            }
            if (BeforeActionObject)
            {
                BeforeActionObject.SetActive(false);
            }


        }
        else if (objectiveTaskType == ObjectiveTaskType.OnlyAnimation && otherTrigger.tag == "Player")
        {
            // Completion is scheduled first, and the animation below is not waited on.
            Invoke("TaskOK", ObjectiveCompletionDelay);
            if (PostionToCheckpoint)
            {

                Debug.Log("rotation");
            }

            // The position snap here is unconditional; PostionToCheckpoint only logs in this
            // branch.
            otherTrigger.transform.position = transform.position;
            if (RotationToCheckpoint)
            {
                otherTrigger.transform.rotation = transform.rotation;
            }
           
            PlayerAnimator.CrossFadeInFixedTime(ActionAnimationName, 0.1f, 5);
        }
        else if (objectiveTaskType == ObjectiveTaskType.CallAFunction)
        {
            // This branch checks no tag and skips TaskOK, so LevelManager receives no
            // TaskCompleted call for it.
            Debug.Log("its function");
            function1();
            ActivateNextCheckPoint();
        }
    }
    /// <summary>
    /// Applies each entry's state to its object in array order, then advances the chain; a null
    /// object in the array throws.
    /// </summary>
    public void OnSetActiveObjects()
    {
        for (int a = 0; a < Objects.Length; a++)
        {
            Objects[a].gameObject.SetActive(Objects[a].state);
        }
        ActivateNextCheckPoint();
        LM.gameManager.hudPopupManager.onshowcontrol();
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks the scheduled calls. It reports
    /// ObjectiveName to LevelManager, then advances the chain and restores controls.
    /// </summary>
    public void TaskOK()
    {

        LM.TaskCompleted(ObjectiveName);
        ActivateNextCheckPoint();
        LM.hudPopupManager.onshowcontrol();
    }

    /// <summary>
    /// One dialogue line: its text, the seconds it stays on screen, and a speaker object shown only
    /// while it does.
    /// </summary>
    [System.Serializable]
    public struct Dilouges
    {
        [Header("DIALOGUE THINGS")]
        public string     dialoguestrng;
        public float       dialoguetime;
        public GameObject  Speaker;
    }

    /// <summary>
    /// Target object paired with the active state OnSetActiveObjects applies to it.
    /// </summary>
    [System.Serializable]
    public struct SetActiveObjects
    {
        public GameObject gameObject;
        public bool state;
    }
    /// <summary>
    /// Shows the lines in order, each for its own dialoguetime, so lines of 2 s and 3 s take 5 s in
    /// all. Controls and the task bar stay hidden until the last line ends.
    /// </summary>
    public IEnumerator startdialogue()
    {
        LM.gameManager.hudPopupManager.onhideControl();
        Tasskbarr.SetActive(false);
        for (int i = 0; i < dilogues.Length; i++)
        {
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
        if(!usetimer)
       {
            LM.UseTimer = true;

        }
        LM.gameManager.hudPopupManager.onshowcontrol();
        Tasskbarr.SetActive(true);
        ActivateNextCheckPoint();

    }

    /// <summary>
    /// Swaps the player camera for the cutscene object for waittime seconds, then swaps back and
    /// advances.
    /// </summary>
    public IEnumerator playcutscene()
    {

        LM.gameManager.hudPopupManager.onhideControl();
        ingamecutscene.SetActive(true);
        LevelManager.instance.PlayerCamera.SetActive(false);
        yield return new WaitForSeconds(waittime);
        ingamecutscene.SetActive(false);
        LevelManager.instance.PlayerCamera.SetActive(true);
        LM.gameManager.hudPopupManager.onshowcontrol();
        ActivateNextCheckPoint();

    }

    /// <summary>
    /// Waits before and after the cross-fade, with controls hidden throughout, then advances.
    /// </summary>
    public IEnumerator onanimplay()
    {
        LM.gameManager.hudPopupManager.onhideControl();
        yield return new WaitForSeconds(timebeforeanim);
        if (paraname != "")
        {
            PlayerAnimator.SetBool(paraname, val);
        }
        PlayerAnimator.CrossFadeInFixedTime(animationname, 0.1f, layerno);

        yield return new WaitForSeconds(timeafteranim);
        if (paraname != "")
        {
            PlayerAnimator.SetBool(paraname, val);
        }
        ActivateNextCheckPoint();
        LM.gameManager.hudPopupManager.onshowcontrol();


    }

    /// <summary>
    /// Fades in over 1 s, waits 1 s, then starts a 1 s fade-out. The joystick's domove flag is true
    /// during the fade, and the chain advances without waiting for the fade-out.
    /// </summary>
    IEnumerator fade()
    {
        HUD_PopupManager.Instance.controlss.GetComponent<UnityStandardAssets.CrossPlatformInput.Joystick>().domove = true;
        HUD_PopupManager.Instance.controlss.GetComponent<UnityStandardAssets.CrossPlatformInput.Joystick>().abc();
        LM.gameManager.gameObject.GetComponent<HUD_PopupManager>().fader.FadeIn(1f);
        yield return new WaitForSeconds(1f);
        LM.gameManager.gameObject.GetComponent<HUD_PopupManager>().fader.FadeOut(1f);

        HUD_PopupManager.Instance.controlss.GetComponent<UnityStandardAssets.CrossPlatformInput.Joystick>().domove = false;

        ActivateNextCheckPoint();
    }
    void changescene()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        SceneManager.LoadScene("select_map");

    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(waittimeval);
        ActivateNextCheckPoint();
    }
    /// <summary>
    /// Snaps only horizontally and keeps the player's height. Example: player at (3, 1.2, 4) and
    /// checkpoint at (10, 0, 5) gives (10, 1.2, 5). Each alignment waits 0.1 s before advancing.
    /// </summary>
    IEnumerator poscheck()
    {
        if (PostionToCheckpoint)
        {

            Debug.Log("rotation");
            otherTrigger.transform.position = new Vector3(transform.position.x, otherTrigger.transform.position.y, transform.position.z);
            yield return new WaitForSeconds(0.1f);



        }
        if (RotationToCheckpoint)
        {
         
            otherTrigger.transform.rotation = transform.rotation;
            print("rotated" + otherTrigger.transform.rotation.ToString() + "   " + transform.rotation.ToString());

    
            yield return new WaitForSeconds(0.1f);
        }

        ActivateNextCheckPoint();
    }

    /// <summary>
    /// Hides controls; the CallAFunction branch then advances without restoring them.
    /// </summary>
    public void function1()
    {
        Debug.Log("it's my function");
        HUD_PopupManager.Instance.onhideControl();
    }
}
