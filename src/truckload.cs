using UnityEngine;

/// <summary>
/// A crate entering the trigger shows the fail popup and slows the car.
/// </summary>
public class truckload : MonoBehaviour
{
    public GameObject car;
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
        if (other.gameObject.tag == "crate")
        {
            HUD_PopupManager.Instance.onHideHUD();
            HUD_PopupManager.Instance.LevelFailPopup.SetActive(true);
            HUD_PopupManager.Instance.PopCanvas.enabled =true;
            // Drag 10 quickly stops the car.
            car.GetComponent<Rigidbody>().drag = 10;
        }
    }
}
