/*
 * Teleports the player to TargetLocation behind a screen fade and swaps which of two environment
 * objects is active, then moves on to the next sibling step. Transpond fades in and waits half a
 * second so that the move is hidden. It then moves the player, swaps the environments, waits
 * again, advances the chain and fades out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Transponder : MonoBehaviour
{
    public Transform TargetLocation;

    public LevelManager LM;

    public GameObject OldEnv;
    public GameObject NewEnv;

    // Start is called before the first frame update
    void Start()
    {
        LM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<LevelManager>();
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
            StartCoroutine(Transpond(other));

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator Transpond(Collider other)
    {

        // HUD_PopupManager must sit on the same object as the LevelManager found by the
        // GameManager tag.
        LM.GetComponent<HUD_PopupManager>().fader.FadeIn(1);

        yield return new WaitForSeconds(.5f);

        other.transform.position = TargetLocation.position;

        other.transform.rotation = TargetLocation.rotation;

        // The swap runs only when exactly one of the two objects is active; if both or neither are
        // active, nothing changes.
        if (!NewEnv.active&&OldEnv.activeSelf)
        {
            NewEnv.SetActive(true);
            OldEnv.SetActive(false);
        }
        else
            if(NewEnv.active && !OldEnv.activeSelf)
        {
            NewEnv.SetActive(false);
            OldEnv.SetActive(true);
        }


        yield return new WaitForSeconds(.5f);

        // Destroy is deferred to the end of the frame, so the fade-out on the next line still
        // runs.
        ActivateNext();

        LM.GetComponent<HUD_PopupManager>().fader.FadeOut(1);

    }


    public void ActivateNext()
    {

        if (gameObject.transform.parent.childCount > 1)
        {
            gameObject.transform.parent.GetChild(1).gameObject.SetActive(true);
            Destroy(gameObject);
        }
    }
}
