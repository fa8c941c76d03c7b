using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class MainDoor : MonoBehaviour
{

    Animator MainDoorAnim;
    public int value;
    void Start()
    {
        MainDoorAnim = transform.GetComponentInParent<Animator>();
    }

    /// <summary>
    /// Any collider, whatever its tag, sets the door's "MainDoor" parameter to value.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        MainDoorAnim.SetInteger("MainDoor", value);
    }

    /// <summary>
    /// Each exit starts its own 3 s timer, so the door resets to 0 three seconds after any exit.
    /// </summary>
    public void OnTriggerExit(Collider other)
    {
        StartCoroutine(Close());
    }

    IEnumerator Close()
    {
        yield return new WaitForSeconds(3);

        MainDoorAnim.SetInteger("MainDoor", 0);
    }
}
