/*
 * Shows the key pickup button when an object tagged Player enters this trigger; nothing here hides
 * it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class keypick : MonoBehaviour
{
    [SerializeField] public GameObject pickkey1;

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            pickkey1.SetActive(true);
        }
    }



}
