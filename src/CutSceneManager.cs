using UnityEngine;

/// <summary>
/// No behaviour. Cutscenes are run by CheckPointSystem.
/// </summary>
public class CutSceneManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
