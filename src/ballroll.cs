/*
 * On a banana-tagged object entering this trigger, plays ped's bana trigger, shows the laugh
 * object and reports success; exit does nothing.
 */
using UnityEngine;

public class ballroll : MonoBehaviour
{
    public GameObject ped,moral,laugh;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "banana")
        {

            ped.GetComponent<Animator>().SetTrigger("bana");
            laugh.SetActive(true);
            GameManager.Instance.onSuccess();
        }


    }
    private void OnTriggerExit(Collider other)
    {
    }
}
