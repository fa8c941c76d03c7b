using UnityEngine;

/// <summary>
/// No behaviour. Dialogue is run by CheckPointSystem.
/// </summary>
public class DialogueManager : MonoBehaviour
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
