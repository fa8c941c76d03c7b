/*
 * Narrated version of the labeling activity. Each correct drop shows a description sprite and
 * plays the matching English or Arabic clip, and completion is checked only after that clip ends.
 * Draggables, DescriptionSprites and both audio arrays are indexed in parallel, so they need the
 * same order and length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LabelImagewithVideo : MonoBehaviour
{
    string Language = "English";
    public GameObject[] Draggables;
    public AudioClip [] DescriptionEnglishAudio;
    public AudioClip[] DescriptionArabicAudio;
    public Image DescriptionImage;
    public Sprite[] DescriptionSprites;
    public Button TaptoStart;
    public GameObject NextObject;

    public string Instruction;

    int RightDecisions;
    int WrongDecisions;

    // Start is called before the first frame update
    void Start()
    {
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
        // Finds the dropped object's index by name, and the first match wins. If no name matches,
        // the right count still rises, but no description plays and this drop never checks
        // completion.
        for(int i =0; i < Draggables.Length; i++)
        {
            if(Draggables[i].name == SlotHandler.SlottedObject.name)
            {
                Debug.Log("IN iF");
                StartCoroutine(PlayDescription(i));
                return;
            }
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

    IEnumerator PlayDescription(int i)
    {
        Debug.Log("IN PLayDescritption");
        // Takes a snapshot of the count at drop time. Only the coroutine started by the final
        // correct drop then finishes the activity, even while earlier narrations are running. For
        // example, with 3 draggables the third drop captures 3 and completes after its clip.
        int right = RightDecisions;
        DescriptionImage.sprite = DescriptionSprites[i];
        DescriptionImage.gameObject.SetActive(true);

        // With any other language no clip plays, and the image is shown and hidden in the same
        // frame.
        if (Language =="English")
        {
            GetComponent<AudioSource>().clip = DescriptionEnglishAudio[i];
            GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(DescriptionEnglishAudio[i].length);
        }
        else if (Language == "Arabic")
        {
            GetComponent<AudioSource>().clip =DescriptionArabicAudio[i];
            GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(DescriptionArabicAudio[i].length);
        }

        DescriptionImage.gameObject.SetActive(false);
        if (right == Draggables.Length)
        {
            ActivityCompleted();
        }
    }

    public void ActivityCompleted()
    {
        Debug.Log(this.gameObject.name + " is completed");
        NextObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

}
