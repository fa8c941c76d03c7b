using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fires trigger a five seconds after start.
/// </summary>
public class teacheranim : MonoBehaviour
{
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
       StartCoroutine(playanimm());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator playanimm()
    {
        yield return new WaitForSeconds(5f);
            anim.SetTrigger("a");

    }
}
