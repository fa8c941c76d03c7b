/*
 * Holds the HUD canvases, control canvases, popups and message text that other scripts reach
 * through Instance or GameManager.hudPopupManager. Start registers the instance and hides the HUD.
 * It then reuses an existing SquaredScreenFader or instantiates the prefab, and fades out over 1
 * s. The show methods pick the on-foot or vehicle canvas from the LevelManager's PlayerState, read
 * through a GameManager on the same object, so that component must be present.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HUD_PopupManager : MonoBehaviour
{
    public GameObject controlss;

    [Header("HUD")]
    public Canvas HUD;
    public Canvas VehicleCanvas;
    public Canvas PlayerControls;
    public GameObject Minimap;
    public Text ScoreText;
    public Text TimeText;
    [SerializeField]
    Text SpecialMessage;
    public Button PauseButton;
    public Button SitInCar;
    public Button GetOutOfCar;
    public Button ActionButton;
    [Header("PopUps")]
    public Canvas PopCanvas;
    public GameObject PausePopup;
    public GameObject LevelUpPopup;
    public GameObject LevelFailPopup;
    public GameObject RateUsPopup;
    public Button StartOKButton;
    public Text LevelDescptionT;
    public GameObject LD;

    [Header("Miscallenous")]
    public SquaredScreenFader faderPrefab;
    [HideInInspector] public Fader fader;
    AudioManager AM;

    public Dropdown ObjectiveList;
    List<string> ml ;
    public Button CutSceneSkip;

    public static HUD_PopupManager Instance;

    private void Start()
    {
        Instance = this;
        onHideHUD();
        if (FindObjectOfType<SquaredScreenFader>())
        {
            fader = FindObjectOfType<SquaredScreenFader>();
        }
        else
            fader = Instantiate(faderPrefab);

        fader.FadeOut(1);
    }
    private void Update()
    {

    }


    /// <summary>
    /// Replaces every option with the given list and selects index Val.
    /// </summary>
    public void setObjectiveList(List<string> l, int Val)
    {
        ObjectiveList.ClearOptions();
        ObjectiveList.AddOptions(l);
        ObjectiveList.value = Val;
    }

    /// <summary>
    /// Enables at most one control canvas, chosen by PlayerState; any other state enables only the
    /// main HUD.
    /// </summary>
    public void onShowHUD()
    {

        HUD.enabled = true;

        if (GetComponent<GameManager>().levelManager.getPlayerState() == PlayerState.offRide)
        {

            PlayerControls.enabled = true;
        }
        else if (GetComponent<GameManager>().levelManager.getPlayerState() == PlayerState.onRide)
        {

            VehicleCanvas.enabled = true;
        }

    }
    public void onHideHUD()
    {
        HUD.enabled = false;
        VehicleCanvas.enabled = false;
        PlayerControls.enabled = false;
    }
    /// <summary>
    /// Shows the message, then hides it after time seconds via Invoke by name.
    /// </summary>
    public void ShowMessage(string Message, float time)
    {
        SpecialMessage.text = Message;
        SpecialMessage.gameObject.SetActive(true);
        Invoke("HideMessage", time);
    }
    /// <summary>
    /// Changes only the text and leaves visibility as it is.
    /// </summary>
    public void ShowMessage(string Message)
    {
        SpecialMessage.text = Message;

    }
    public void HideMessage()
    {
        SpecialMessage.gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides the pause button and both control canvases, and sets the joystick's domove flag to
    /// true.
    /// </summary>
    public void onhideControl()
    {
        PauseButton.gameObject.SetActive(false);
        PlayerControls.GetComponent<Canvas>().enabled = false;
        controlss.GetComponent<UnityStandardAssets.CrossPlatformInput.Joystick>().domove = true;
       controlss.GetComponent<UnityStandardAssets.CrossPlatformInput.Joystick>().abc();
        PlayerControls.enabled =  false;
        VehicleCanvas.enabled = false;
        Input.simulateMouseWithTouches = true;
    }
    /// <summary>
    /// On foot, this restores the pause button and player controls. In a vehicle, it re-enables
    /// only the vehicle canvas, and the pause button stays hidden.
    /// </summary>
    public void onshowcontrol()
    {
        if (GetComponent<GameManager>().levelManager.getPlayerState() == PlayerState.offRide)
        {
            PauseButton.gameObject.SetActive(true);
            PlayerControls.GetComponent<Canvas>().enabled = true;
            PlayerControls.enabled = true;
            Input.simulateMouseWithTouches = true;
        controlss.GetComponent<UnityStandardAssets.CrossPlatformInput.Joystick>().domove = false;
        PlayerControls.gameObject.SetActive(true);
    }
        else if (GetComponent<GameManager>().levelManager.getPlayerState() == PlayerState.onRide)
        {

            VehicleCanvas.enabled = true;
        }
    }
}
