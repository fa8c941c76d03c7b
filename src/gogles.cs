using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class gogles : MonoBehaviour
{
    public Button goglebtn;
    public GameObject myparticle,canv;
    public static gogles instance;

    // Start is called before the first frame update
    void Start()
    {
        
       
        canv.gameObject.SetActive(true);
        goglebtn.interactable = true;
        StartCoroutine(intrectbtn());
    }

    // Update is called once per frame
    void Update()
    {

        // While the button is interactable this starts a new intrectbtn coroutine every frame, so
        // many overlapping coroutines toggle the button.
        if (goglebtn.interactable == true)
        {
            StartCoroutine(intrectbtn());
        }

        
    }

    public void gogle()
    {
        StartCoroutine(dunkmod());
        // The button is disabled straight away so it cannot be pressed again during the effect.
        goglebtn.interactable = false;
    }

    IEnumerator dunkmod()
    {
        CameraPlay.Drunk_ON();
        myparticle.SetActive(true);
        yield return new WaitForSeconds(3);
        myparticle.SetActive(false);
        CameraPlay.Drunk_OFF();
    }

    IEnumerator foott()
    {
        yield return new WaitForSeconds(1);
        yield return new WaitForSeconds(1);
    }

    IEnumerator intrectbtn()
    {
        goglebtn.interactable = true;
        yield return new WaitForSeconds(3);
        goglebtn.interactable = false;
        yield return new WaitForSeconds(15);
        goglebtn.interactable = true;
    }
}
