/*
 * Hides the HUD controls once when this object starts; later code can still show them again.
 */
using UnityEngine;

public class forbtnslidercheck : MonoBehaviour
{
    void Start()
    {
        HUD_PopupManager.Instance.onhideControl();
        
    }
    
    void Update()
    {
        
    }
}
