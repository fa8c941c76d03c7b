using UnityEngine;

public class bannafall : MonoBehaviour
{
    public GameObject myPlayer;
    public GameObject sucesssound;
    private bool hasFallen;
    public GameObject evcam;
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
        // hasFallen makes the fall and the success call happen only on the first banana contact.
        if (other.tag == "banana" && !hasFallen)
        {
            myPlayer.GetComponent<Animator>().SetTrigger("bana");
            evcam.SetActive(true);
            GameManager.Instance.onSuccess();
            sucesssound.SetActive(true);
            hasFallen = true;
        }
        
    }
}
