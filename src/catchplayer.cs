/*
 * Runs a 60-second survival round: the countdown is shown with two decimals, and each contact with
 * the player drains a fill bar by about a fifth. If the bar empties the round fails; if the
 * countdown reaches zero it succeeds, shows the moral and event camera and plays the win sound
 * once. Start hides the pause button and shows the bar and timer text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class catchplayer : MonoBehaviour
{
    public float timeRemaining = 60;
    public bool timerIsRunning;
    public Text timeText;
    public Image Mask;

    public AudioManager AM;



    public GameObject progresBarr, moral, timeeText;

    private bool win;
    void Start()
    {
        HUD_PopupManager.Instance.PauseButton.gameObject.SetActive(false);
        progresBarr.SetActive(true);
        timeeText.SetActive(true);
        timerIsRunning = true;
        Mask.fillAmount = 1f;
    }
    
    void Update()
    {
        timeText.text = timeRemaining.ToString("f2");
        // Sits above the timer, so this check runs in every frame, including after the round has
        // ended.
        if (Mask.fillAmount <= 0.0f)
        {
            GameManager.Instance.onFail();
        }

        if (timerIsRunning)
        {
            if (timeRemaining > 0)
            {
                timeRemaining -= Time.deltaTime;
            }
            else
            {
                
                Debug.Log("Time has run out!");
                timeRemaining = 0;
                timerIsRunning = false;
                moral.SetActive(true);
                GameManager.Instance.onSuccess();
                // Refilling the bar keeps the empty-bar failure check above from firing after
                // success.
                Mask.fillAmount = 1;
                LevelManager.instance.EventCamera.SetActive(true);
                if (!win)
                {
                    AM.PlaySound(AudioManager.instance.Win);
                    win = true;
                }
                

            }
        }

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player") 
        {
            // The 0.2 step means five hits empty a full bar; the deltaTime term adds a small
            // frame-dependent extra, about 0.0002 at 50 fps.
            Mask.fillAmount = Mask.fillAmount - (0.2f + Time.deltaTime/100);
        }
    }
    
    /// <summary>
    /// Applies the same drain for solid collisions as well as trigger overlaps.
    /// </summary>
    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            Mask.fillAmount = Mask.fillAmount - (0.2f + Time.deltaTime/100);
        }
    }
}
