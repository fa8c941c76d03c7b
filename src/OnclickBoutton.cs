/*
 * Runs a three-step sequence from one button. The float checker holds the step (0, 1 or 2), and
 * Onclick1 sends each click to PickShmpo, PickSoap or PickTowel according to that step. Each pick
 * shows its object, hides BtnMenuPanel and moves checker on, with PickTowel wrapping back to 0.
 * Update reads checker every frame and sets which of the three step buttons can be pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnclickBoutton : MonoBehaviour
{
    public GameObject Soap;
    public GameObject Shampo;
    public GameObject Towel;
    public GameObject BtnMenuPanel;
    public GameObject SoapBtn;
    public GameObject ShampoBtn;
    public GameObject TowelBtn;
    /// <summary>
    /// Compared by exact equality with 0, 1 and 2; any other value makes both Update and Onclick1
    /// do nothing.
    /// </summary>
    float checker;
    GameObject chek;
    GameObject[] chek2;
    /// <summary>
    /// Static handle assigned in Start; if several instances exist, the one whose Start ran last is
    /// kept.
    /// </summary>
    public static OnclickBoutton InstanceClick;
 

    void Start()
    {
        InstanceClick = this;
    }

    // Update is called once per frame
    void Update()
    {
        // Step 0 disables SoapBtn and TowelBtn but leaves ShampoBtn's interactable flag as it
        // already was.
        if (checker == 0)
        {

            SoapBtn.GetComponent<Button>().interactable = false;
            TowelBtn.GetComponent<Button>().interactable = false;
        }
        else if (checker == 1)
        {
            SoapBtn.GetComponent<Button>().interactable = true;
            ShampoBtn.GetComponent<Button>().interactable = false;
            TowelBtn.GetComponent<Button>().interactable = false;
        }
        else if (checker == 2)
        {
            TowelBtn.GetComponent<Button>().interactable = true;
            SoapBtn.GetComponent<Button>().interactable = false;
            ShampoBtn.GetComponent<Button>().interactable = false;
        }
    }
    /// <summary>
    /// Example: checker 0 runs PickShmpo and sets 1, the next click runs PickSoap and sets 2, and
    /// the next runs PickTowel and sets 0 again.
    /// </summary>
    public void Onclick1()
    {
        if (checker == 0)
        {
            PickShmpo();

        }
        else if (checker == 1)
        {
            PickSoap();
        }
        else if (checker == 2)
        {
            PickTowel();
        }


    }
    public void PickShmpo()
    {
        Debug.Log("pick");
       
        Shampo.SetActive(true);
        BtnMenuPanel.SetActive(false);
        checker = 1;
    }


    public void PickSoap()
    {


        // Shampo is hidden here, but Soap and Towel are never hidden by this class once shown.
        Shampo.SetActive(false);
        Soap.SetActive(true);
        BtnMenuPanel.SetActive(false);
        checker = 2;
    }

    public void PickTowel()

    {

        Towel.SetActive(true);
        BtnMenuPanel.SetActive(false);
        checker = 0;
    }
}
