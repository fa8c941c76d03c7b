/*
 * Offers a police button while the player is inside this trigger. Pressing it calls policesound,
 * which swaps the gameplay music for a police sound, hides the button and starts a timed ending
 * sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class followeroff : MonoBehaviour
{
    public GameObject policebtn, policesoundobj,gameplaymusic,pedosit,pedorun,myplayer,moral;

 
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
            policebtn.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            policebtn.SetActive(false);
        }
    }

    public void policesound()
    {
        gameplaymusic.SetActive(false);
        policesoundobj.SetActive(true);
        StartCoroutine(pedorunn());
        policebtn.SetActive(false);
    }

    /// <summary>
    /// Timeline from the press: at 3 s the sitting figure is swapped for the running one and the
    /// level timer stops, at 6 s the player plays SkiDanceLoop, and at 9 s the moral appears and
    /// success is reported.
    /// </summary>
    private IEnumerator pedorunn()
    {
        yield return new WaitForSeconds(3);
        pedosit.SetActive(false);
        pedorun.SetActive(true);
        LevelManager.instance.UseTimer = false;
        yield return new WaitForSeconds(3);
        myplayer.GetComponent<Animator>().Play("SkiDanceLoop");
        yield return new WaitForSeconds(3);
        moral.SetActive(true);
        GameManager.Instance.onSuccess();
    }
}
