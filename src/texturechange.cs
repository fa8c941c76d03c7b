/*
 * Runs two recolouring prompts, one for the player and one for a sofa, that follow the same flow.
 * A yes button hides the HUD controls, closes the main prompt and opens the colour panel. A no
 * button closes the prompt and shows the controls. A done button closes the colour panel and shows
 * the controls. While a panel is open, each colour method puts one material on the Renderer of
 * every object in PlayerMaterial or sofamaterial.
 */
using UnityEngine;

public class texturechange : MonoBehaviour
{

    public Material ChanegMaterial;
    public Material blue;
    public Material Purple;
    public GameObject [] PlayerMaterial;
    public GameObject colorpanel;
    public GameObject mainpanel;
    public GameObject hudmanager;
    public Material sofa1;
    public Material sofa2;
    public Material sofa3;
    public GameObject[] sofamaterial;
    public GameObject mainsofapanel;
    public GameObject sofacolorpanel;
    // Start is called before the first frame update
    void Start()
    {
        
    }



    /// <summary>
    /// Only closes the panel and shows the controls; any material applied by the colour methods
    /// stays in place.
    /// </summary>
    public void donebtn()
    {
        colorpanel.SetActive(false);
        HUD_PopupManager.Instance.onshowcontrol();
    }
    public void sofadonebtn()
    {
        sofacolorpanel.SetActive(false);
        HUD_PopupManager.Instance.onshowcontrol();
    }
    public void sofayes()
    {
        HUD_PopupManager.Instance.onhideControl();
        mainsofapanel.SetActive(false);
        sofacolorpanel.SetActive(true);
    }
    public void sofano()
    {
        HUD_PopupManager.Instance.onshowcontrol();
        mainsofapanel.SetActive(false);
    }
    public void yesbtn()
    {
        HUD_PopupManager.Instance.onhideControl();
        mainpanel.SetActive(false);
        colorpanel.SetActive(true);  
    }
    public void nobtn()
    {
        // Unlike yesbtn, this never hides controls, so onshowcontrol here only matters if they
        // were hidden before.
        mainpanel.SetActive(false);
        HUD_PopupManager.Instance.onshowcontrol();   
    }
    public void white()
    {
        foreach (GameObject item in PlayerMaterial)
        {
            // Replaces the first material slot on each listed object; GetComponent returns null
            // for an object without a Renderer, and that throws here.
            item.GetComponent<Renderer>().material = ChanegMaterial;
        }
    }

   public void purple()
    {
         foreach (GameObject item in PlayerMaterial)
        {
            item.GetComponent<Renderer>().material = Purple;
        }
    }
     
    public void Bluee()
    {
        foreach (GameObject item in PlayerMaterial)
        {
            item.GetComponent<Renderer>().material = blue;
        }
    }
    ////////sofa
    public void Sofa1()
    {
        foreach (GameObject item in sofamaterial)
        {
            // Same pattern as the player colours, but over sofamaterial, so the player and sofa
            // colours are set independently.
            item.GetComponent<Renderer>().material = sofa1;
        }
    }

    public void Sofa2()
    {
        foreach (GameObject item in sofamaterial)
        {
            item.GetComponent<Renderer>().material = sofa2;
        }
    }

    public void Sofa3()
    {
        foreach (GameObject item in sofamaterial)
        {
            item.GetComponent<Renderer>().material = sofa3;
        }
    }

    }
