/*
 * Offers a goggles button on a repeating cycle and applies a drunk camera effect when it is
 * pressed. intrectbtn keeps the button usable for 3 seconds and then locks it for 15; the cycling
 * flag stops Update from starting a second cycle while one is running. Pressing the button runs
 * the effect with a particle object for 3 seconds and disables the button.
 */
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
    bool cycling;

    // Start is called before the first frame update
    void Start()
    {
        
       
        canv.SetActive(true);
        goglebtn.interactable = true;
        StartCoroutine(intrectbtn());
    }

    // Update is called once per frame
    void Update()
    {

        // Once a cycle has ended with the button usable, the next one starts.
        if (goglebtn.interactable == true && !cycling)
        {
            StartCoroutine(intrectbtn());
        }

        
    }

    /// <summary>
    /// Disabling the button here only lasts until the running cycle turns it back on.
    /// </summary>
    public void gogle()
    {
        StartCoroutine(dunkmod());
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

    /// <summary>
    /// One cycle lasts 18 seconds: 3 s usable, then 15 s locked, then usable again with cycling
    /// cleared so Update starts the next one.
    /// </summary>
    IEnumerator intrectbtn()
    {
        cycling = true;
        goglebtn.interactable = true;
        yield return new WaitForSeconds(3);
        goglebtn.interactable = false;
        yield return new WaitForSeconds(15);
        goglebtn.interactable = true;
        cycling = false;
    }
}
