/*
 * Drives a level's top-level flow: pause and resume, delayed success and fail popups, the start
 * confirmation, and scene navigation. It works through its HUD_PopupManager, AudioManager and
 * LevelManager references. Start resets time scale, forces landscape and registers Instance. Most
 * public methods are button handlers that play a click sound and then act. Update also lets key 0
 * trigger failure and key 1 trigger success.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public HUD_PopupManager hudPopupManager;
    public AudioManager AudioManager;
    public LevelManager levelManager;
    public static GameManager Instance;

    /// <summary>
    /// Its Rigidbody drag is raised to 10 on pause and failure and set back to 0 on resume.
    /// </summary>
    public GameObject carss;

    /// <summary>
    /// Star icons enabled by Success according to the time-trial timer.
    /// </summary>
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;


   
    
    /// <summary>
    /// Enabled by StartOK once the player confirms the level start.
    /// </summary>
    public GameObject objectivesAudioSource;

    // Start is called before the first frame update
    void Start()
    {
        
        Time.timeScale = 1;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Instance = this;

    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied every frame, and the key checks below run every frame too.
        Application.targetFrameRate = 300;
        if (Input.GetKeyUp(KeyCode.Alpha0))
            onFail();
        else if (Input.GetKeyUp(KeyCode.Alpha1))
            onSuccess();

    }

    /// <summary>
    /// Pausing leaves Time.timeScale unchanged; it slows the car with drag, shows the pause popup
    /// and stops the level timer.
    /// </summary>
    public void OnPause()
    {
       carss.GetComponent<Rigidbody>().drag = 10;
        hudPopupManager.PopCanvas.enabled = true;

        hudPopupManager.onHideHUD();
        hudPopupManager.PausePopup.SetActive(true);
        AudioManager.PlaySound(AudioManager.popUpSound);
        levelManager.UseTimer = false;
        StartCoroutine(waittt());
    }
    IEnumerator waittt()
    {
        yield return new WaitForSeconds(2);

    }
    /// <summary>
    /// The level timer restarts only in time-trial levels, matching StartOK.
    /// </summary>
    public void OnResume()
    {
        Time.timeScale = 1;
        carss.GetComponent<Rigidbody>().drag = 0;
        AudioManager.PlaySound(AudioManager.Click);
        hudPopupManager.PopCanvas.enabled = false;
        hudPopupManager.onShowHUD();
        hudPopupManager.PausePopup.SetActive(false);
        if(levelManager.isTimeTrial)
        levelManager.UseTimer = true;
        

    }

    public void onSuccess()
    {

        StartCoroutine(Success());
    }
    /// <summary>
    /// Hides the HUD and records the next level at once, then shows the popup after 2 s. In time
    /// trials, ObjectiveTimer 3 gives one star, 7.3 gives two and 20 gives three.
    /// </summary>
    IEnumerator Success()
    {
        hudPopupManager.onHideHUD();
        levelmanager.UpdateLevel(levelManager.getLevelNumber() + 1);

        yield return new WaitForSeconds(2);
        hudPopupManager.LevelUpPopup.SetActive(true);
        hudPopupManager.PopCanvas.enabled = true;
        if (LevelManager.instance.isTimeTrial)
        {

            if (LevelManager.instance.ObjectiveTimer < 5.0f)
            {

                star1.SetActive(true);
            }
            else if (LevelManager.instance.ObjectiveTimer < 10.0f && LevelManager.instance.ObjectiveTimer > 5.0f)
            {
                star1.SetActive(true);
                star2.SetActive(true);
            }
            else if (LevelManager.instance.ObjectiveTimer < 50.0f && LevelManager.instance.ObjectiveTimer > 10f)
            {
                star1.SetActive(true);
                star2.SetActive(true);
                star3.SetActive(true);
            }

        }
    }


    public void onFail()
    {
        StartCoroutine(failed());
    }
    /// <summary>
    /// Stops the car with drag and hides the HUD, then shows the fail popup after 2 s.
    /// </summary>
    IEnumerator failed()
    {
        carss.GetComponent<Rigidbody>().drag = 10;

        hudPopupManager.onHideHUD();
        yield return new WaitForSeconds(2);
        hudPopupManager.LevelFailPopup.SetActive(true);
        hudPopupManager.PopCanvas.enabled = true;
    }
    public void onVideoSkip()
    {
        AudioManager.PlaySound(AudioManager.Click);

    }
    /// <summary>
    /// Confirms the level start: restores time scale, hides the popup layer, shows the HUD, and
    /// either starts the timer or hides the time display.
    /// </summary>
    public void StartOK()
    {
        Time.timeScale = 1;
        hudPopupManager.StartOKButton.gameObject.SetActive(false);
        hudPopupManager.PopCanvas.enabled = false;
        if (levelManager.getPlayerState() == PlayerState.onRide)
        {
            hudPopupManager.VehicleCanvas.gameObject.SetActive(true);

        }
        hudPopupManager.onShowHUD();
        AudioManager.PlaySound(AudioManager.Click);

        if (levelManager.isTimeTrial)
        {
            levelManager.UseTimer = true;
        }
        else
        {
            hudPopupManager.TimeText.transform.parent.gameObject.SetActive(false);
        }
        objectivesAudioSource.SetActive(true);

    }
    public void onReload()
    {
        AudioManager.PlaySound(AudioManager.Click);

        // Reloads the current level by its LevelName.
        SceneManager.LoadScene(levelManager.LevelName);
    }
    public void onRateUs()
    {
        AudioManager.PlaySound(AudioManager.Click);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.drivinggame");

    }
    public void onHome()
    {
        AudioManager.PlaySound(AudioManager.Click);
        SceneManager.LoadScene("Menu");
    }
    /// <summary>
    /// Stores the next level number before loading the level selection scene.
    /// </summary>
    public void onNextLevel()
    {
        AudioManager.PlaySound(AudioManager.Click);
        levelmanager.setLevel(levelManager.getLevelNumber() + 1);
        SceneManager.LoadScene("levelselecion");
    }

    public void onHomeSuccess()
    {
        AudioManager.PlaySound(AudioManager.Click);
        SceneManager.LoadScene("Menu");
      
    }
    public void onHideObjective()
    {
        hudPopupManager.PopCanvas.enabled = false;
        hudPopupManager.ObjectiveList.Hide();
    }

    public void OnRateUsLater()
    {
        AudioManager.PlaySound(AudioManager.Click);
    }

    /// <summary>
    /// Same as onNextLevel without the click sound.
    /// </summary>
    public void ggggg()
    {
        levelmanager.setLevel(levelManager.getLevelNumber() + 1);
        SceneManager.LoadScene("levelselecion");
    }
}
