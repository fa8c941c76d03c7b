using UnityEngine;

/// <summary>
/// Sets a fixed rotation at start.
/// </summary>
public class tyrebrust : MonoBehaviour
{
    public Transform car;
    // Start is called before the first frame update
    void Start()
    {
        transform.rotation = Quaternion.Euler(1.791f, 179.191f, -5.095f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
