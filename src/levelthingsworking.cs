/*
 * Fills a progress slider by 0.05 on each starttask call and hides HUD controls while it fills.
 * When the value reaches 1, it shows the controls again and hides the task button, the slider and
 * the working animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelthingsworking : MonoBehaviour
{
    [Header("Level things")]
    public GameObject feder;
    public GameObject workinganim;
    public Button playtask;
    public Slider slide;
    float currentValue ;
    bool a = true;
    bool b;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        
    }
    public void starttask()
    {
        // b is set true just before its check, so every call that passes the outer checks adds
        // 0.05; twenty calls take currentValue from 0 to about 1.
        b = true;
        if (a)
        {
            if (!(currentValue == 1))
            {
                   
                if (b)
                {
                    currentValue += 0.05f;
                }
               
                HUD_PopupManager.Instance.onhideControl();
                slide.value = currentValue;

            }
        }
        // Checked after the increment, so the call that reaches 1 also closes the task UI.
        if (currentValue>=1)
        {
            HUD_PopupManager.Instance.onshowcontrol();
            playtask.gameObject.SetActive(false);
            slide.gameObject.SetActive(false);
            workinganim.SetActive(false);

        }
        Debug.Log(currentValue);
        Debug.Log(slide.value);
        }

  
    

    
    }
