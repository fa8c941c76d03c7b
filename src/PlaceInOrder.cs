/*
 * Shows the stages held in Order one at a time. TaptooStart shows the first stage. Slotted counts
 * correct placements, and after OrderSlotLength of them it moves to the next stage. Once Order
 * runs out it calls ActivityCompleted, which activates NextObject and deactivates this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlaceInOrder : MonoBehaviour
{
    public GameObject []  Order;
    /// <summary>
    /// currentIndex counts placements within the current stage and OrderIndex selects the stage in
    /// Order; WrongDecision is only counted.
    /// </summary>
    int RightDecisions, WrongDecision, currentIndex,  OrderIndex;
    public int OrderSlotLength;
    public Button TaptoStart;
    public GameObject NextObject;

    // Start is called before the first frame update
    void Start()
    {
        RightDecisions = WrongDecision = 0;
        OrderIndex = currentIndex = 0;
    }

    

    void Slotted()
    {
        RightDecisions++;
        currentIndex++;
        // Example with OrderSlotLength 3 and two stages: the third Slotted call resets
        // currentIndex and sets OrderIndex to 1, and the sixth sets it to 2, which equals
        // Order.Length, so the activity completes.
        if(currentIndex >= OrderSlotLength)
        {
            currentIndex = 0;
            OrderIndex++;
            if (OrderIndex< Order.Length)
            {
                StartCoroutine(NewActivity());
                
            }
            else
            {
                ActivityCompleted();
            }
        }

    }
    public void TaptooStart()
    {
        StartCoroutine(NewActivity());
        TaptoStart.gameObject.SetActive(false);
    }
    void  NotSlotted()
     {
        WrongDecision++;

    }

   /// <summary>
   /// Waits 0.5 s of scaled time, then shows the new stage before hiding the previous one; stage 0
   /// has no predecessor to hide.
   /// </summary>
   IEnumerator NewActivity()
    {
        yield return new WaitForSeconds(0.5f);
        Order[OrderIndex].SetActive(true);
        if (OrderIndex > 0)
        {
            Order[OrderIndex-1].SetActive(false);
        }
    }
    public void ActivityCompleted()
    {
      
            Debug.Log(gameObject.name + " is completed");
            NextObject.SetActive(true);
            gameObject.SetActive(false);
    }
}
