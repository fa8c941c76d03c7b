/*
 * When a banana-tagged object enters this trigger, fires ped's bana trigger, stops the level timer
 * and reports success.
 */
using UnityEngine;

public class ballcol : MonoBehaviour
{
    public GameObject ped;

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
            LevelManager.instance.UseTimer= false;
            GameManager.Instance.onSuccess();
        }
    }
}
