using UnityEngine;

/// <summary>
/// Shows the drop button when a collider enters this trigger while the blood bowl is held.
/// </summary>
public class bloodbowldrop : MonoBehaviour
{
    public GameObject btn;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        // Any collider counts; the held-bowl check is the only filter.
        if (inventory.instance.bloodbowlinhand.activeInHierarchy)
        {
            btn.SetActive(true);
        }
    }
}
