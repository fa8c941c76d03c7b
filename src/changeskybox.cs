/*
 * Replaces the scene's skybox material with secondskybox when this object starts.
 */
using UnityEngine;

public class changeskybox : MonoBehaviour
{
    public Material secondskybox;
    void Start()
    {
        RenderSettings.skybox = secondskybox;
    }

    void Update()
    {
        
    }
}
