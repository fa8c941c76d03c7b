using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Yoga level: taps fill a draining meter; empty fails, 0.95 or above succeeds.
/// </summary>
public class joging : MonoBehaviour
{
    public AudioManager AM;
    public GameObject myPlayer;
    public GameObject y1;
    public GameObject y2;
    public GameObject y3;
    public GameObject GM;
    public Image Mask;
    bool a = true;
    private bool d;
    private bool e;
   
    void Start()
    {
        HUD_PopupManager.Instance.onhideControl();
        Mask.fillAmount = 0.3f;
    }

    // Update is called once per frame
    void Update()
    {
        Mask.fillAmount -= 0.00005f + Time.deltaTime / 100;
        // Exact zero works because Image clamps fillAmount at 0. d and e end the level once, by a
        // fail or by a win.
        if (Mask.fillAmount == 0 && !d && !e)
        {
            myPlayer.GetComponent<Animator>().SetTrigger("Idle");
            GM.GetComponent<GameManager>().onFail();
            Debug.Log("level fail");
            AM.PlaySound(AudioManager.instance.Lose);
            d = true;
            
        }
        if (Mask.fillAmount >= 0.95 && !d && !e)
        {
            myPlayer.GetComponent<Animator>().SetTrigger("Idle");
            GM.GetComponent<GameManager>().onSuccess();
            AM.PlaySound(AudioManager.instance.Win);
            e = true;
         
            Debug.Log("level clear");
        }
  }
   public void btn()
    {
        Mask.fillAmount += 0.01f + Time.deltaTime / 100;
        // a alternates the two poses so each tap swaps between yoga and yoga1 on the player and
        // all three companions.
        if (a==true)
        {
            myPlayer.GetComponent<Animator>().SetTrigger("yoga");
             y1.GetComponent<Animator>().SetTrigger("yoga");
             y2.GetComponent<Animator>().SetTrigger("yoga");
             y3.GetComponent<Animator>().SetTrigger("yoga");
            a = false;
        }
       else if (a==false)
        {
            myPlayer.GetComponent<Animator>().SetTrigger("yoga1");
             y1.GetComponent<Animator>().SetTrigger("yoga1");
             y2.GetComponent<Animator>().SetTrigger("yoga1");
             y3.GetComponent<Animator>().SetTrigger("yoga1");
            a = true;
        }

        }
}
