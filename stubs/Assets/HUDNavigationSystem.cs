// Stand-in for the HUD Navigation System asset (the minimap): it only holds the camera and the
// transform it follows.
using UnityEngine;

namespace SickscoreGames.HUDNavigationSystem
{
    public class HUDNavigationSystem : MonoBehaviour
    {
        public Camera PlayerCamera;
        public Transform PlayerController;
    }
}
