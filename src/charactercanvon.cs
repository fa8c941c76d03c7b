/*
 * Switches between a shop panel and the gameplay HUD: shopbtn hides the HUD items and controls and
 * pauses time, and slectbtnfn restores them and resumes.
 */
using UnityEngine;
using UnityEngine.UI;

public class charactercanvon : MonoBehaviour
{

    public GameObject panel, popoupcanv, timee, pausebtn, taskk, myshopbtn,coinimage;
    
    private int s1;
    void Start()
    {
      
        
    }
    
    void Update()
    {
        
    }

    public void shopbtn()
    {
        coinimage.SetActive(false);
        myshopbtn.SetActive(false);
        timee.SetActive(false);
        taskk.SetActive(false);
        pausebtn.SetActive(false);
        HUD_PopupManager.Instance.onhideControl();
        panel.SetActive(true);
        popoupcanv.SetActive(false);
        // A time scale of zero freezes time-scaled updates and WaitForSeconds until slectbtnfn
        // sets it back to 1.
        Time.timeScale = 0;
    }

    public void slectbtnfn()
    {
        coinimage.SetActive(true);
        myshopbtn.SetActive(true);
        // The timer display only comes back when the level is a time trial.
        timee.SetActive(LevelManager.instance.isTimeTrial);
        taskk.SetActive(true);
        pausebtn.SetActive(true);
        HUD_PopupManager.Instance.onshowcontrol();
        panel.SetActive(false);
        popoupcanv.SetActive(true);
        Time.timeScale = 1;
    }
}
