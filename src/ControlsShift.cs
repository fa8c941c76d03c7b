using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows or hides the button for getting into the vehicle.
/// </summary>
public class ControlsShift : MonoBehaviour
{
    public Button SitIn;
    public Canvas PersonControl;
    public Canvas RCC_Canvas;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void ShowButton()
    {
        SitIn.gameObject.SetActive(true);
    }

    public void HideButton()
    {
 
        SitIn.gameObject.SetActive(false);
    }
}
