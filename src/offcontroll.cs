using UnityEngine;

/// <summary>
/// Hides the on-screen controls when this object starts.
/// </summary>
public class offcontroll : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        HUD_PopupManager.Instance.onhideControl();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
