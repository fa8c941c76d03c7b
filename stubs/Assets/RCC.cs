// Stand-in for the Realistic Car Controller asset: the player sits in a vehicle by becoming its
// inactive child; the settings hold the two steering switches.
using UnityEngine;

public class RCC_EnterExitPlayer : MonoBehaviour
{
    public void startSitIn(Transform vehicle)
    {
        transform.SetParent(vehicle);
        gameObject.SetActive(false);
    }
}

public class RCC_Settings
{
    static RCC_Settings settings;

    public static RCC_Settings instance
    {
        get
        {
            if (settings == null) settings = new RCC_Settings();
            return settings;
        }
    }

    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}
