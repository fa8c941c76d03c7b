/*
 * Runs a drag-and-drop labeling activity. Start shows Instruction on the start button, and after
 * eight seconds the button text changes to a tap prompt and the button becomes clickable.
 * SlotHandler reports each drop through Slotted or NotSlotted; once the right-drop count equals
 * the number of draggables, this object hides itself and activates NextObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LabeImage : MonoBehaviour
{
    string Language = "English";
    public GameObject[] Draggables;

    public Button TaptoStart;
    public GameObject NextObject;

    public string Instruction;

    int RightDecisions;
    int WrongDecisions;

    // Start is called before the first frame update
    void Start()
    {
	// A saved language is used if present, and the result is always written back, so the key
	// exists afterwards even on first run.
	if (PlayerPrefs.HasKey("Language"))
	    Language = PlayerPrefs.GetString("Language");
        PlayerPrefs.SetString("Language", Language);

        RightDecisions = WrongDecisions = 0;
        TaptoStart.gameObject.SetActive(true);
        StartCoroutine(StartActivity());
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Slotted()
    {
        RightDecisions += 1;
        // SlottedObject is static on SlotHandler and is set by OnDrop just before it sends
        // Slotted.
        Debug.Log(SlotHandler.SlottedObject.name + " slotted");
        // Equality means completion fires only on the drop that reaches the count. Later Slotted
        // calls overshoot it and do nothing more.
        if (RightDecisions == Draggables.Length)
        {
            ActivityCompleted();
        }
    }

    public void NotSlotted()
    {
        WrongDecisions += 1;
    }

    IEnumerator StartActivity()
    {
        TaptoStart.transform.GetChild(0).GetComponent<Text>().text = Instruction;
        yield return new WaitForSeconds(8f);
        TaptoStart.transform.GetChild(0).GetComponent<Text>().text = "Tap to Start";
        TaptoStart.interactable = true;
    }

    public void TaptooStart()
    {
        TaptoStart.gameObject.SetActive(false);

    }


    public void ActivityCompleted()
    {
        Debug.Log(this.gameObject.name + " is completed");
        NextObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

}
