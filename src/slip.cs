using UnityEngine;

/// <summary>
/// When something tagged b enters, the walking model is swapped for the slipping one.
/// </summary>
public class slip : MonoBehaviour
{
    public GameObject sliperplayer;
    public GameObject walkingplayer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "b")
        {
            walkingplayer.SetActive(false);
            sliperplayer.SetActive(true);
        }
    }
}
