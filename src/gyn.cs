/*
 * Runs a tap-driven workout minigame. Each gym1 to gym4 call plays an animation trigger and raises
 * the Mask fill. Update drains that fill every frame, and at 0.95 or more it returns the player to
 * Idle and hides btn1. gym5 starts a countdown from timeRemaining; when it reaches zero the level
 * succeeds. A gym5fail call made while time remains fails the level and hides the timer text and
 * btn. Start hides the HUD controls and sets the fill to 0.3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class gyn : MonoBehaviour
{
    public LevelManager LM;
    public Text timeText;
    private float startTime;
    public GameManager GM;
    public Image Mask;
    public GameObject myplayer;
    public GameObject btn;
    public GameObject btn1;
    public AudioManager AM;
    public GameObject weighlong;

    private bool countdownShown;
    public float timeRemaining = 10;
    public bool timerIsRunning = false;
   public  bool c = true;
  private bool won;

    void Start()
    {
        HUD_PopupManager.Instance.onhideControl();
        Mask.fillAmount = 0.3f;
    }

    public void gym1()
    {
        // Each tap adds 0.01 plus deltaTime/100, about 0.01017 at 60 fps, while Update removes
        // about 0.00022 per frame at that rate.
        Mask.fillAmount += 0.01f + Time.deltaTime / 100;
        myplayer.GetComponent<Animator>().SetTrigger("gym1");
    }
    public void gym2()
    {
        Mask.fillAmount += 0.01f + Time.deltaTime / 100;
        myplayer.GetComponent<Animator>().SetTrigger("gym2");
    }
    public void gym3()
    {
        // c is cleared after the first gym3 call, so the fade runs only once however often gym3 is
        // pressed.
        if (c)
        {
            StartCoroutine(fadee());
        c = false;

        }
        weighlong.SetActive(true);
        Mask.fillAmount += 0.01f + Time.deltaTime / 100;
        myplayer.GetComponent<Animator>().SetTrigger("gym3");
    }
    IEnumerator fadee()
    {
        // Fades in over 1, waits one second of scaled time, then fades out; the fader is looked up
        // through LM's gameManager on each step.
        LM.gameManager.gameObject.GetComponent<HUD_PopupManager>().fader.FadeIn(1);
        yield return new WaitForSeconds(1f);
        LM.gameManager.gameObject.GetComponent<HUD_PopupManager>().fader.FadeOut(1);
    }
    public void gym4()
    {
        Mask.fillAmount += 0.01f + Time.deltaTime / 100;
        myplayer.GetComponent<Animator>().SetTrigger("gym4");
    }
    /// <summary>
    /// Sets countdownShown so the countdown text starts updating; success only comes from the timer
    /// reaching zero in Update.
    /// </summary>
    public void gym5()
    {
        countdownShown = true;
        myplayer.GetComponent<Animator>().SetTrigger("gym5");

        timerIsRunning = true;
    }

    public void gym5fail() {
        // Only acts while time is left; after the countdown ends timeRemaining is clamped to 0, so
        // a late call does nothing.
        if (timeRemaining > 0)
        {
            AM.PlaySound(AudioManager.instance.Lose);
            timerIsRunning = false;
            GM.GetComponent<GameManager>().onFail();
            timeText.gameObject.SetActive(false);
            btn.SetActive(false);
        }
    }
    void Update()
    {
        if (countdownShown)
        {
            timeText.text = timeRemaining.ToString("f2");
        }
        // At 60 fps this drain is 0.00005 + 0.000167 per frame. While the fill stays at 0.95 or
        // more, the Idle trigger and hiding btn1 repeat every frame.
        Mask.fillAmount -= 0.00005f + Time.deltaTime / 100;
        if (Mask.fillAmount >=0.95f)
        {
            myplayer.GetComponent<Animator>().SetTrigger("Idle");
            btn1.SetActive(false);
        }
       
        if (timerIsRunning)
        {
            if (timeRemaining > 0)
            {
                // timeRemaining can dip below zero by up to one frame's deltaTime before the else
                // branch sets it to 0.
                timeRemaining -= Time.deltaTime;
            }
            else
            {
               myplayer.GetComponent<Animator>().SetTrigger("Idle");

                Debug.Log("Time has run out!");
                timeRemaining = 0;
                // Clearing timerIsRunning makes this branch, and so onSuccess and the event
                // camera, run once per countdown.
                timerIsRunning = false;
                GM.GetComponent<GameManager>().onSuccess();
                LevelManager.instance.EventCamera.SetActive(true);
                // won keeps the win sound from replaying.
                if (!won)
                {
                    AM.PlaySound(AudioManager.instance.Win);
                    won = true;
                }
               
            }
        }

        
    }
}
