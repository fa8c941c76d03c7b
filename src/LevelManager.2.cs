using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using SickscoreGames.HUDNavigationSystem;
using UnityEngine.SceneManagement;

public enum PlayerState { Walking, onRide, offRide = Walking };

/// <summary>
/// Runs one level. Objectives are taken in order from objectiveManager, each with its own time.
/// Completing the last one wins the level; a timeout or Failed ends it as a loss.
/// </summary>
public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Stays -1 until Start. After each GetObjective it holds the index of the next objective to
    /// fetch, so it runs one ahead of the current objective.
    /// </summary>
    [HideInInspector]
    public int CurrentObjectiveCount = -1;
    public bool isTimeTrial = true;
    private List<string> des = new List<string>();
    public static LevelManager instance;
    [Header("   Level Info   ")]
    
    public string LevelName;   // the level names that will be show when the game start

    int LevelNumber;            // the level number

    public string LevelDescription;  // each level description, for hte objective and the situration 

    public int LDTime;      // the amount of time from this divice start. 

    [Header("Components")]
    public GameManager gameManager;            // to be used with the game 

    public ObjectiveManager objectiveManager; // the objective manager for the level 

    public HUD_PopupManager hudPopupManager; // the UI for the managers 

    public CutSceneManager cutsceneManager; // the level CutseceneManager 

    public DialogueManager dialogueManager; // Dialogue manager in the level

    public AudioManager AudioManager; // sound manager 

    [Header("Player Properties")]

    public GameObject Player; // the player who is playing this level 

    public GameObject Playervehicle;  // inf the player using specil vehicle so the vehilce as well 

    [SerializeField]
    PlayerState PlayerStartState;  // the start state at the level 
    PlayerState PlayerCurrentState; // the player cuurent state in the level

    // change thew states at the level design 

    public bool MovePlayerToTransform;  // if the player or the level designer wants to move him when they star the levle 

    public Transform PlayerInitialPosition;  // the player initial position 

    public bool MoveVehicleToTransform;    // if the player and the level designer want to move the player's vehicle 

    public Transform VehicleInitialPosition; // the vehicle initial position 

    public Animator PlayerAnimator; // in hte minigames the animator will controll the player

    [Header("Camera Properties")]

    public GameObject PlayerCamera; // the player camera in the levle.

    public GameObject VehiclesCamera; // the vehicle camera if the player using a special vehicle

    public GameObject EventCamera; // in casse of the objective need a special camera as the level end this will be the solution

    public GameObject LevelStartCutsceneCamera; // cutscene camera at the beginem=ing of the level 

    public GameObject[] MotionCapturingCamera; // when you want a cuttscene like the matttrix 

    [Header ("misc Properties")]
    public float LevelStartCutSceneTime; // the amount of time that the cutscene wii take at the biginnin of hte level 

    public bool UseLevelStartCutscene; // to use or not to use

    [HideInInspector]
    public bool UseTimer = false; // the objective have a specific amount of fime but the timer to start counting and exiting not.

    int minute; // the minutes will rep fime 

    int Seconds; // the secounds will rep fime

    
    [HideInInspector]
    public int ObjectiveCount;  // the ObjectiveCount

    [HideInInspector]
    public int ObjectiveCompleted;  // the Completed Objectives

    [HideInInspector]
    public float ObjectiveTimer; // currunt Objective Timer

    [HideInInspector]
    public string ObjectiveName; // currunt Objective's name

    [HideInInspector]
    string[] AllDescriptions; // descriptions for all objectives.
   
    Coroutine cutsceneCoroutine;

    public GameObject playeraforanim;

  


     public static LevelManager Instance;

    void Start()
    {
        // GetInt returns 0 when "istime" was never saved, so a missing key also means time trial.
        // Any other value turns the time trial off.
        if (PlayerPrefs.GetInt("istime")==0)
        {
        isTimeTrial = true;

        }
        
        else{
        isTimeTrial = false;

        }

        // Both static fields point to this component, because other scripts read one name or the
        // other.
        instance = this;

        Instance = this;


        if (!Player.activeSelf)
        {
            Player.SetActive(true);
        }

        LevelName = SceneManager.GetActiveScene().name;

        LevelNumber = levelmanager.GetLevel();
        // link  the game manage with the level manager 
        gameManager.levelManager = GetComponent<LevelManager>();

        ObjectiveCompleted = 0;

        CurrentObjectiveCount = 0;

        ObjectiveCount = objectiveManager.getObjectivesCount();

        // This needs ObjectiveCount from the line above, since it sizes the description array from
        // it.
        SetObjectiveList();

        SetPlayerStartState();


        // Loads objective 0, plays its dialogue clip and leaves CurrentObjectiveCount at 1.
        GetObjective();

        // cutsceneCoroutine is kept so EndCutscene can stop the cutscene when the skip button is
        // pressed.
        if(UseLevelStartCutscene)
         cutsceneCoroutine= StartCoroutine(StartCutscene(LevelStartCutSceneTime));  
         else
            StartCoroutine(StartLevel());

            // This is outside the else, so it runs on both paths. It shows the first objective's
            // time before any countdown.
            ResetTimer();

    }




    // Update is called once per frame
    void Update()
    {
        
        // If no Animator was assigned, it is read from playeraforanim.
        if(PlayerAnimator==null)
        {
            PlayerAnimator = playeraforanim.GetComponent<Animator>();
        }

        // Nothing in this class sets UseTimer to true. The countdown runs only when another
        // component sets it.
        if (UseTimer)
        {
            ObjectiveTimer -= Time.deltaTime;

            // The cast binds before the modulo. For 125.7 s left: Seconds = 5 and minute = 2,
            // shown as " 02 : 05".
            Seconds = (int)ObjectiveTimer % 60;

            minute = (int)(ObjectiveTimer / 60) % 60;

            // Seconds below 10 get a leading zero. The minutes always get the " 0" prefix.
            if (Seconds >= 10 )
            {
           hudPopupManager.TimeText.text = " 0" + minute.ToString() + " : " + Seconds.ToString();
            }
          else
            hudPopupManager.TimeText.text = " 0" + minute.ToString() + " : 0" + Seconds.ToString();

            // to get lose 

            if (ObjectiveTimer <= 0)
            {
                
                // The timer is cleared first so the failure fires once, not on every frame while
                // the time stays below zero.
                UseTimer = false;

                TaskFailed(ObjectiveCompleted);
            }

        }



    }

    /// <summary>
    /// Reads the name and time of the objective at CurrentObjectiveCount, then advances the index.
    /// getObjectiveName also plays that objective's clip.
    /// </summary>
    public void GetObjective()
    {

        ObjectiveName = objectiveManager.getObjectiveName(CurrentObjectiveCount);

        ObjectiveTimer = objectiveManager.getObjectiveTime(CurrentObjectiveCount);

        CurrentObjectiveCount++;
    }

    /// <summary>
    /// Only a name equal to the current objective counts, so other names are ignored. When the
    /// count reaches ObjectiveCount the level is won. Otherwise the next objective is loaded.
    /// </summary>
    public void TaskCompleted(string TaskName)
    {



        if (TaskName == ObjectiveName)
        {



            ObjectiveCompleted++;

            if (ObjectiveCompleted == ObjectiveCount)
            {
                UseTimer = false;

                EventCamera.SetActive(true);

                gameManager.onSuccess();

                AudioManager.PlaySound(AudioManager.Win);
            }

            else
            {
                GetObjective();

                // The HUD objective list moves on by one, in step with the objective just loaded.
                hudPopupManager.ObjectiveList.value = hudPopupManager.ObjectiveList.value + 1;
                
                AudioManager.PlaySound(AudioManager.TaskSound);
            }
        }
    }

    /// <summary>
    /// The failure path for other scripts, for example RaceDestination. The timeout in Update calls
    /// TaskFailed directly and plays no Lose sound.
    /// </summary>
    public void Failed()
    {

        UseTimer = false;

        TaskFailed(ObjectiveCompleted);
        
        AudioManager.PlaySound(AudioManager.Lose);
    }

    void TaskFailed(int FailedTaskNumber)
    {



        // Rewinds to the number of objectives completed, which is the index of the failed one. For
        // example, 2 completed gives index 2, the third objective.
        CurrentObjectiveCount = FailedTaskNumber;

        gameManager.onFail();

    }


    public void ResumeCheckPoint()
    {
        GetObjective();
        ResetTimer();
        gameManager.OnResume();
        hudPopupManager.LevelFailPopup.SetActive(false);
    }


    // control the player states 

    public void SetPlayerState(PlayerState ps)
    {
        PlayerCurrentState = ps;
    }

    public PlayerState getPlayerState()
    {
        return PlayerCurrentState;
    }


    /// <summary>
    /// Walking places the player and vehicle and points the minimap at PlayerCamera. Any other
    /// state seats the player in Playervehicle.
    /// </summary>
    public void SetPlayerStartState()
    {

        switch (PlayerStartState)
        {


            case PlayerState.Walking:

                if (MovePlayerToTransform)
                {
                    Player.transform.SetPositionAndRotation(PlayerInitialPosition.position, PlayerInitialPosition.rotation);
                }

                if (MoveVehicleToTransform)
                {
                    Playervehicle.transform.SetPositionAndRotation(VehicleInitialPosition.position, VehicleInitialPosition.rotation);
                }

                PlayerCurrentState = PlayerState.Walking;

                

                // The minimap follows the camera under PlayerCamera. It is set only in the walking
                // branch.
                hudPopupManager.Minimap.GetComponent<HUDNavigationSystem>().PlayerCamera = PlayerCamera.GetComponentInChildren<Camera>();
                hudPopupManager.Minimap.GetComponent<HUDNavigationSystem>().PlayerController = PlayerCamera.transform;

                break;


            default:

                if (MovePlayerToTransform)
                {
                    // In this branch MovePlayerToTransform moves the vehicle, and it uses
                    // PlayerInitialPosition rather than VehicleInitialPosition.
                    Playervehicle.transform.position = PlayerInitialPosition.position;
                    Playervehicle.transform.rotation = PlayerInitialPosition.rotation;
                }

                Player.GetComponent<RCC_EnterExitPlayer>().startSitIn(Playervehicle.transform);
                PlayerCurrentState = PlayerState.onRide;
                break;

        }

    }

    public void SetObjectiveList()
    {
        
        // des is never cleared, so a second call would append the descriptions again. Only des is
        // handed to the HUD.
        AllDescriptions = new string[ObjectiveCount];

        for (int i = 0; i < ObjectiveCount; i++)
        {
            AllDescriptions[i] = objectiveManager.getObjectiveDescription(i);
            des.Add(objectiveManager.getObjectiveDescription(i));
        }

        hudPopupManager.setObjectiveList(des, 0);
    }


    // cutscene control 

    IEnumerator StartCutscene(float time)
    {

        // The skip button appears only when the cutscene camera's LevelStartCutscene allows
        // skipping.
        if (LevelStartCutsceneCamera.GetComponent<LevelStartCutscene>().IsSkipAble)
        {
            
            

            hudPopupManager.CutSceneSkip.gameObject.SetActive(true);
            hudPopupManager.CutSceneSkip.onClick.AddListener(delegate { EndCutscene(); });
        }

        print("inCutscene");

        

        // enable the desired cameras

        hudPopupManager.onHideHUD();

        // StartOKButton stays hidden until StartLevel shows it after the briefing.
        hudPopupManager.StartOKButton.gameObject.SetActive(false);

        LevelStartCutsceneCamera.SetActive(true);

        PlayerCamera.SetActive(false);

        // After `time` seconds the screen fades. Half a second later the player camera returns and
        // EndCutscene runs.
        yield return new WaitForSeconds(time);

        hudPopupManager.fader.FadeIn(1f);

        yield return new WaitForSeconds(.5f);

        PlayerCamera.SetActive(true);

        EndCutscene();
    }

    /// <summary>
    /// Reached from the skip button or from the end of StartCutscene. Both ways stop
    /// cutsceneCoroutine, hide the cutscene camera and start StartLevel.
    /// </summary>
    public void EndCutscene()
    {
        AudioManager.PlaySound(AudioManager.Click);
        StopCoroutine(cutsceneCoroutine);
        LevelStartCutsceneCamera.SetActive(false);
        PlayerCamera.SetActive(true);



        hudPopupManager.fader.FadeIn(1f);

        StartCoroutine(StartLevel());

        hudPopupManager.CutSceneSkip.gameObject.SetActive(false);
    }

    /// <summary>
    /// Unlike Update, there is no zero padding here: 65 s shows as "1 : 5".
    /// </summary>
    public void ResetTimer()
    {
        Seconds = (int)ObjectiveTimer % 60;

        minute = (int)(ObjectiveTimer / 60) % 60;



        hudPopupManager.TimeText.text = minute.ToString() + " : " + Seconds.ToString();
    }

    public int getLevelNumber()
    {
        return LevelNumber;
    }

    /// <summary>
    /// Timeline: wait 1 s, fade out, start typing, show the briefing for LDTime seconds, then hide
    /// it and show StartOKButton.
    /// </summary>
    IEnumerator StartLevel()
    {
        yield return new WaitForSeconds(1f);

        hudPopupManager.fader.FadeOut(1f);

        yield return new WaitForSeconds(.01f);
        StartCoroutine(ShowText());

        hudPopupManager.LD.SetActive(true);

        

        hudPopupManager.LevelDescptionT.gameObject.SetActive(true);


        

        hudPopupManager.PopCanvas.enabled = true;


        // ShowText takes 1.5 + 0.05 × (length + 1) s. A 100-character description needs about 6.6
        // s, so a smaller LDTime hides the panel before the text is fully typed.
        yield return new WaitForSeconds(LDTime);

        

        hudPopupManager.StartOKButton.gameObject.SetActive(true);

        hudPopupManager.LD.SetActive(false);
        

        hudPopupManager.LevelDescptionT.gameObject.SetActive(false);
        hudPopupManager.LevelDescptionT.gameObject.SetActive(false);
    }

    string currentText = "";
    /// <summary>
    /// i goes up to Length inclusive, so the text starts empty and the last step shows the whole
    /// description.
    /// </summary>
    IEnumerator ShowText() {
        yield return new WaitForSeconds(1.5f);
        for (int i = 0; i < LevelDescription.Length+1; i++) {
            currentText =  LevelDescription.Substring(0,i);
            hudPopupManager.LevelDescptionT.text = currentText;
            yield return new WaitForSeconds(.05f);
    }
    }
}
