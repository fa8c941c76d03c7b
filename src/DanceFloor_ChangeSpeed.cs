using UnityEngine;

public class DanceFloor_ChangeSpeed : MonoBehaviour
{
    public float animSpeedValue;
    /// <summary>
    /// This is static, so the last instance to run Start sets the speed for all of them.
    /// </summary>
    public static float animSpeed;
    // Start is called before the first frame update
    void Start()
    {
        animSpeed = animSpeedValue;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
