/*
 * Opens a control-selection popup that pauses the game by setting Time.timeScale to 0. Each of the
 * three choices sets the RCC_Settings steering flags, closes the popup, shows btn again and
 * restores timeScale to 1.
 */
using UnityEngine;

public class switchcontrols : MonoBehaviour
{
    public GameObject btn;
    public GameObject controlpopup;
    public GameObject car;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void controls()
    {
        btn.SetActive( false );
        controlpopup.SetActive( true );
        Time.timeScale = 0;
    }
    /// <summary>
    /// Choice 1 clears both steering flags, choice 2 sets only accelerometer steering and choice 3
    /// sets only steering-wheel steering; no choice sets both.
    /// </summary>
    public void ChangeControl1()
    {
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        controlpopup.SetActive(false);
        btn.SetActive(true);
        Time.timeScale = 1;
    }
    public void ChangeControl2()
    {
        RCC_Settings.instance.useAccelerometerForSteering = true;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        controlpopup.SetActive(false);
        btn.SetActive(true);
        Time.timeScale = 1;
    }
    public void ChangeControl3()
    {
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering =true;
        controlpopup.SetActive(false);
        btn.SetActive(true);
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
