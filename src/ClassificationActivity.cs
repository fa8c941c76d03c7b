/*
 * Runs a sorting activity that shows draggable objects one at a time in a random order and counts
 * right and wrong placements. Start builds a shuffled order of draggable numbers, TaptooStart
 * reveals the first one, and each Slotted call moves on to the next through the NewActivity
 * coroutine. Update watches both counters and reports success or failure to the game manager, once
 * each.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassificationActivity : MonoBehaviour
{
    public AudioManager AM;
    /// <summary>
    /// Holds a permutation of 1..Draggables.Length; each entry is one more than an index into
    /// Draggables.
    /// </summary>
    private List<int> list = new List<int> ();
    public GameObject RightImage;
    public GameObject wrongimage;
    public GameObject[] Draggables;
    public Button TaptoStart;
    public GameObject NextObject;
	private int RightDecisions;
	private int WrongDecision;
	private int Rand;
	private int currentIndex;
	private bool won;
	public GameManager gm;
	private bool lost;
    void Start()
    {
        RightDecisions = WrongDecision = 0;
        currentIndex = 0;
        // Pre-sized with zeros so the loop can write by index; zero is never drawn, so it never
        // blocks a draw.
        list = new List<int>(new int[Draggables.Length]);

        Debug.Log(Draggables.Length);
        // Rejection sampling: i only advances when Rand is not yet in the list, so draws repeat
        // until every number from 1 to Length is placed. With three draggables a run could draw 2,
        // 2 (rejected), 3, 1, giving [2, 3, 1].
        for (int i = 0; i <= Draggables.Length-1;)
        {
            // The int overload excludes the upper bound, so this yields 1 to Draggables.Length.
            Rand = UnityEngine.Random.Range(1, Draggables.Length + 1);
       
            if (!list.Contains(Rand))
            {
                list[i] = Rand;
                print(list[i]);
                i++;
            }
        }



    }

    void Update()
    {
        // The win count is a fixed 8, independent of Draggables.Length.
        if (RightDecisions == 8)
        {
            if (!won)
            {
                gm.onSuccess();
                AM.PlaySound(AudioManager.instance.Win);
                won = true;
            }
        }

        if (WrongDecision == 2)
        {
            if (!lost)
            {
                gm.onFail();
                AM.PlaySound(AudioManager.instance.Lose);
                lost = true;
            }
        }
    }

    void Slotted()
    {
        AM.PlaySound(AudioManager.instance.correct);
        StartCoroutine(rightco());
        RightDecisions++;
        currentIndex++;
        // After the last item the activity object disables itself a second later, once Update has
        // seen the count, instead of showing a new draggable.
        if (currentIndex < Draggables.Length)
        {
            StartCoroutine(NewActivity());
        }
        else
        {
            Invoke("ActivityCompleted", 1);
        }
    }

    public void TaptooStart()
    {
        StartCoroutine(NewActivity());
        TaptoStart.gameObject.SetActive(false);
    }


    void NotSlotted()
    {
        WrongDecision++;
        AM.PlaySound(AudioManager.instance.wrong);
        StartCoroutine(wrongco());
    }

    IEnumerator NewActivity()
    {

        Debug.Log(currentIndex);
        yield return new WaitForSeconds(0.5f);
        // List values are 1-based, hence the -1; with list [2, 3, 1] and currentIndex 0 this shows
        // Draggables[1].
        Draggables[list[currentIndex]-1].SetActive(true);
        yield return new WaitForSeconds(0.5f);
       // The previous item stays visible for the second half-second and is then hidden; the first
       // item has no predecessor.
       if(currentIndex > 0)
        {
            Draggables[list[currentIndex-1] - 1].SetActive(false);
        }
     
    }
    public void ActivityCompleted()
    {
        Debug.Log(gameObject.name + " is completed");
        gameObject.SetActive(false);
        
    }
    IEnumerator rightco()
    {
        RightImage.SetActive(true);
        yield return new WaitForSeconds(1);
        RightImage.SetActive(false);
    }
    IEnumerator wrongco()
    {
        wrongimage.SetActive(true);
        yield return new WaitForSeconds(1);
        wrongimage.SetActive(false);
    }
}
