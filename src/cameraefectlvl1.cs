using UnityEngine;

public class cameraefectlvl1 : MonoBehaviour
{
    public GameObject cam;


    // Start is called before the first frame update
    void Start()
    {
        cam.SetActive(false);
        CameraPlay.Drunk_ON();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
