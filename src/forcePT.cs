/*
 * Runs a timed exercise drill: a move method such as situpss or pushups plays that move on every
 * animator and hooks clickk onto one or more of four buttons. A coroutine repeatedly picks one
 * random button, makes it interactable for 2 seconds after a 4-second wait, then disables all
 * four. Update scores 10 whenever an enabled button is seen after a move has been started, and at
 * 100 reports success and hides the button group. The flag a links these steps: a move clears it,
 * and scoring sets it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class forcePT : MonoBehaviour
{

    /// <summary>
    /// Every animator in this array gets the same move trigger at once.
    /// </summary>
    public Animator[] anim;
    public float timer = 10f;
    public int countt;
    public Button[] btns;
    public bool b;
    public int scorevalue;
    public Text score;
    /// <summary>
    /// True means ready for a new move; a move method clears it, and Update sets it back when it
    /// scores.
    /// </summary>
    public bool a = true;
    public GameObject levelsucesss, GM, levelfail, btnsss, controlss;

    /// <summary>
    /// Gates btnchk so that only one random button cycle runs at a time.
    /// </summary>
    private bool IsActiveNot = true;

    void Start()
    {
        HUD_PopupManager.Instance.onhideControl();
        controlss.SetActive(false);
    }
    /// <summary>
    /// Binds only the first button; the trigger plays only when a is true, but a is cleared either
    /// way.
    /// </summary>
    public void situpss()
    {
        controlss.SetActive(false);
        countt++;
        b = true;
        if (a)
        {
            for (int i = 0; i < anim.Length; i++)
            {
                anim[i].SetTrigger("situps");
            }
        }
        a = false;
        b = true;
        // Removing before adding keeps clickk registered at most once, however often the move is
        // chosen.
        btns[0].onClick.RemoveListener(clickk);
        btns[0].onClick.AddListener(clickk);
    }
    public void pushups()
    {
        controlss.SetActive(false);
        countt++;
        b = true;
        if (a)
        {
            for (int i = 0; i < anim.Length; i++)
            {
                anim[i].SetTrigger("push");
            }
            a = false;
            b = true;
        }
        btns[1].onClick.RemoveListener(clickk);
        btns[1].onClick.AddListener(clickk);



    }

    /// <summary>
    /// Binds the second, third and fourth buttons, so any of them can be scored against this move.
    /// </summary>
    public void circless()
    {
        controlss.SetActive(false);
        countt++;
        b = true;
        if (a)
        {
            a = false;
            b = true;
            for (int i = 0; i < anim.Length; i++)
            {
                anim[i].SetTrigger("circle");
            }
        }
        btns[1].onClick.RemoveListener(clickk);
        btns[1].onClick.AddListener(clickk);
        btns[2].onClick.RemoveListener(clickk);
        btns[2].onClick.AddListener(clickk);
        btns[3].onClick.RemoveListener(clickk);
        btns[3].onClick.AddListener(clickk);
    }


    /// <summary>
    /// Same button binding as circless; here a is only cleared when the Belly trigger actually
    /// fires.
    /// </summary>
    public void bellys()
    {
        controlss.SetActive(false);
        countt++;
        b = true;
        if (a)
        {
            for (int i = 0; i < anim.Length; i++)
            {
                anim[i].SetTrigger("Belly");
            }
            a = false;
        }
        btns[1].onClick.RemoveListener(clickk);
        btns[1].onClick.AddListener(clickk);
        btns[2].onClick.RemoveListener(clickk);
        btns[2].onClick.AddListener(clickk);
        btns[3].onClick.RemoveListener(clickk);
        btns[3].onClick.AddListener(clickk);



    }


    void Update()
    {

        // Runs once the score is 100, as btnsss is hidden here. Steps of 10 land exactly on 100
        // after ten scores.
        if (scorevalue == 100 && btnsss.activeSelf)
        {
            scorevalue = 100;
            score.text = scorevalue.ToString();
            GM.GetComponent<GameManager>().onSuccess();
            Debug.Log("200");
            Debug.Log("Mission Clear");
            btnsss.SetActive(false);
        }


        // Each check scores at most once per move: the first enabled button found sets a, so the
        // later checks in the same frame are skipped. Ten scores of 10 reach the 100 checked
        // above.
        if (btns[0].interactable && !a)
        {
            Debug.Log("Button 1 pressed 1 time");
            a = true;
            scorevalue += 10;
            score.text = scorevalue.ToString();
        }

        if (btns[1].interactable && !a)
        {
            Debug.Log("Button 1 pressed 1 time");
            a = true;
            scorevalue += 10;
            score.text = scorevalue.ToString();
        }

        if (btns[2].interactable && !a)
        {
            Debug.Log("Button 1 pressed 1 time");
            a = true;
            scorevalue += 10;
            score.text = scorevalue.ToString();
        }

        if (btns[3].interactable && !a)
        {
            Debug.Log("Button 1 pressed 1 time");
            a = true;
            scorevalue += 10;
            score.text = scorevalue.ToString();
        }


        // btnchk clears IsActiveNot before its first yield, and StartCoroutine runs it up to that
        // point at once, so only one cycle starts here.
        if (IsActiveNot)
        {
            StartCoroutine(btnchk());
        }

    }

    IEnumerator btnchkinvoke()
    {
        yield return new WaitForSeconds(1f);
        StartCoroutine(btnchk());
    }

    /// <summary>
    /// Each case follows the same pattern: wait 4 s, enable one button for 2 s, disable all four
    /// and let Update start the next cycle, about 6 s per round.
    /// </summary>
    IEnumerator btnchk()
    {
        // The int overload excludes 4, so the four cases are equally likely.
        switch (Random.Range(0, 4))
        {
            case 0:
                IsActiveNot = false;
                yield return new WaitForSeconds(4);
                btns[0].interactable = true;
                btns[1].interactable = false;
                btns[2].interactable = false;
                btns[3].interactable = false;
                yield return new WaitForSeconds(2);
                btns[0].interactable = false;
                btns[1].interactable = false;
                btns[2].interactable = false;
                btns[3].interactable = false;
                IsActiveNot = true;
                Debug.Log("case0");
                break;

            case 1:
                IsActiveNot = false;
                yield return new WaitForSeconds(4);
                btns[0].interactable = false;
                btns[1].interactable = true;
                btns[2].interactable = false;
                btns[3].interactable = false;
                yield return new WaitForSeconds(2);
                btns[0].interactable = false;
                btns[1].interactable = false;
                btns[2].interactable = false;
                btns[3].interactable = false;
                IsActiveNot = true;
                Debug.Log("case1");
                break;
            case 2:
                IsActiveNot = false;
                yield return new WaitForSeconds(4);
                btns[0].interactable = false;
                btns[1].interactable = false;
                btns[2].interactable = true;
                btns[3].interactable = false;
                yield return new WaitForSeconds(2);
                btns[0].interactable = false;
                btns[1].interactable = false;
                btns[2].interactable = false;
                btns[3].interactable = false;
                IsActiveNot = true;
                Debug.Log("case2");
                break;

            case 3:
                IsActiveNot = false;
                yield return new WaitForSeconds(4);
                btns[0].interactable = false;
                btns[1].interactable = false;
                btns[2].interactable = false;
                btns[3].interactable = true;
                yield return new WaitForSeconds(2);
                btns[0].interactable = false;
                btns[1].interactable = false;
                btns[2].interactable = false;
                btns[3].interactable = false;
                IsActiveNot = true;
                Debug.Log("case3");
                break;
        }
    }



    /// <summary>
    /// Pressing a bound button disables all four at once, ending the current window early.
    /// </summary>
    void clickk()
    {
        btns[0].interactable = false;
        btns[1].interactable = false;
        btns[2].interactable = false;
        btns[3].interactable = false;
    }
}
