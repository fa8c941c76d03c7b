/*
 * Hides the HUD controls on start and again in every frame, so they stay hidden while this object
 * is active.
 */
using UnityEngine;

public class controloff : MonoBehaviour
{
    void Start()
    {
        HUD_PopupManager.Instance.onhideControl();
    }


    void Update()
    {
        HUD_PopupManager.Instance.onhideControl();
    }
}
