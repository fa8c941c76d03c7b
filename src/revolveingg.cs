using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spins a UI element at 200 degrees per second about z, independent of frame rate.
/// </summary>
public class revolveingg : MonoBehaviour
{
    RectTransform rectComponent;
    float rotateSpeed = 200f;
    int spinSpeed = 30;
    // Start is called before the first frame update
    void Start()
    {
        rectComponent = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        rectComponent.Rotate(0f, 0f, rotateSpeed * Time.deltaTime); 
    }
}
