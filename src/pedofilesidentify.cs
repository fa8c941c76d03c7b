/*
 * Shows btn while an object tagged Player is inside this trigger and hides it on exit. wrongbtn
 * fails the level. rightbtn shows moralimage, enables the event camera and reports success. Tipp
 * shows Tip for ten seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class pedofilesidentify : MonoBehaviour
{
    public Button btn;

    public GameObject Tip;
    public GameObject canvass;
    public GameObject moralimage; 
    void Start()
    {
        canvass.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {



            btn.gameObject.SetActive(true);
            


        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            btn.gameObject.SetActive(false);
        }
    }
   


    public void wrongbtn()
    {
        GameManager.Instance.onFail();
    }
    public void rightbtn()
    {
        moralimage.SetActive(true);
        LevelManager.instance.EventCamera.SetActive(true);
        GameManager.Instance.onSuccess();
    }

    public void Tipp()
    {
        StartCoroutine(mytipp());
    }


    /// <summary>
    /// Uses ten seconds of scaled time; repeated Tipp calls overlap, so an earlier coroutine can
    /// hide Tip before a later one's ten seconds are up.
    /// </summary>
    IEnumerator mytipp()
    {
        Tip.SetActive(true);
        yield return new WaitForSeconds(10f);
        Tip.SetActive(false);
    }
}
