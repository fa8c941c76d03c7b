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
    bool firstPose = true;
    private bool failed;
    private bool won;
   
    void Start()
    {
        HUD_PopupManager.Instance.onhideControl();
        Mask.fillAmount = 0.3f;
    }

    // Update is called once per frame
    void Update()
    {
        Mask.fillAmount -= 0.00005f + Time.deltaTime / 100;
        // Exact zero works because Image clamps fillAmount at 0. failed and won end the level once,
        // by a fail or by a win.
        if (Mask.fillAmount == 0 && !failed && !won)
        {
            myPlayer.GetComponent<Animator>().SetTrigger("Idle");
            GM.GetComponent<GameManager>().onFail();
            Debug.Log("level fail");
            AM.PlaySound(AudioManager.instance.Lose);
            failed = true;
            
        }
        if (Mask.fillAmount >= 0.95 && !failed && !won)
        {
            myPlayer.GetComponent<Animator>().SetTrigger("Idle");
            GM.GetComponent<GameManager>().onSuccess();
            AM.PlaySound(AudioManager.instance.Win);
            won = true;
         
            Debug.Log("level clear");
        }
  }
   public void btn()
    {
        Mask.fillAmount += 0.01f + Time.deltaTime / 100;
        // firstPose alternates the two poses so each tap swaps between yoga and yoga1 on the player
        // and all three companions.
        if (firstPose==true)
        {
            myPlayer.GetComponent<Animator>().SetTrigger("yoga");
             y1.GetComponent<Animator>().SetTrigger("yoga");
             y2.GetComponent<Animator>().SetTrigger("yoga");
             y3.GetComponent<Animator>().SetTrigger("yoga");
            firstPose = false;
        }
       else if (firstPose==false)
        {
            myPlayer.GetComponent<Animator>().SetTrigger("yoga1");
             y1.GetComponent<Animator>().SetTrigger("yoga1");
             y2.GetComponent<Animator>().SetTrigger("yoga1");
             y3.GetComponent<Animator>().SetTrigger("yoga1");
            firstPose = true;
        }

        }
}
