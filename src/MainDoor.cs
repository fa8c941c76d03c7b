using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class MainDoor : MonoBehaviour
{

    Animator MainDoorAnim;
    public int value;
    int inside;
    void Start()
    {
        MainDoorAnim = transform.GetComponentInParent<Animator>();
    }

    /// <summary>
    /// Any collider, whatever its tag, sets the door's "MainDoor" parameter to value.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        inside++;
        MainDoorAnim.SetInteger("MainDoor", value);
    }

    /// <summary>
    /// Each exit starts its own 3 s timer; the door resets to 0 then if nothing is inside.
    /// </summary>
    public void OnTriggerExit(Collider other)
    {
        inside--;
        StartCoroutine(Close());
    }

    IEnumerator Close()
    {
        yield return new WaitForSeconds(3);

        if (inside == 0)
            MainDoorAnim.SetInteger("MainDoor", 0);
    }
}
