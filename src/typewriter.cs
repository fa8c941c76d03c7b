/*
 * Each time it is enabled, it takes the Text's current content, clears it and types it back one
 * character every 0.125 seconds. Disabling restores the full text, so the next enable replays it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class typewriter : MonoBehaviour
{
   Text txt;
    string story;

    private void OnEnable()
    {
        txt = GetComponent<Text>();
        story = txt.text;
        txt.text = "";
        StartCoroutine("PlayText");
    }

    private void OnDisable()
    {
        txt.text = story;
    }

    IEnumerator PlayText()
    {
        foreach (char c in story)
        {
            txt.text += c;
            yield return new WaitForSeconds(0.125f);
        }
    }
}
