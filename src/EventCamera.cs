using UnityEngine;

/// <summary>
/// Spins around the target point each frame while keeping that point in view.
/// </summary>
public class EventCamera : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform StartPoint;
    public Transform Target;
    public Vector3 Offset;
    public float RotateSpeed;
    void Start()
    {
        if (StartPoint)
        {
            transform.SetPositionAndRotation(StartPoint.position, StartPoint.rotation);
               
            

        }
    }

    // Update is called once per frame
    void Update()
    {
        // The angle per frame is scaled by timeScale rather than deltaTime. It stops when the game
        // is paused, and it depends on frame rate.
        transform.RotateAround(Target.position + Offset, Vector3.up, RotateSpeed * Time.timeScale);
        transform.LookAt(Target.position + Offset);
    }
}
