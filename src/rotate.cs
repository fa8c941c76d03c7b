using UnityEngine;

/// <summary>
/// Spins around the y axis at speed degrees per second.
/// </summary>
public class rotate : MonoBehaviour
{
   public int speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0,speed * Time.deltaTime, 0);
    }
}
