using UnityEngine;

/// <summary>
/// Hides the boy or girl object when one tagged b or g enters; a boxx hides this trigger itself.
/// </summary>
public class setoff : MonoBehaviour
{
    public GameObject boy;
    public GameObject girl;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag ==  "b")
        {
            boy.SetActive(false);
        }

        if (other.tag == "g")
        {
            girl.SetActive(false);
        }
        if (other.gameObject.tag == "boxx")
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
