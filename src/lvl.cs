/*
 * On Awake, activates one entry of lvls chosen by a 1-based key, taken from the Inspector or from
 * the "key" PlayerPrefs value; key 1 picks lvls[0].
 */
using UnityEngine;

public class lvl : MonoBehaviour
{
    public GameObject[] lvls;
    public bool UseMyKey = false;
    public int key;
    private void Awake()
    {
        if(UseMyKey)
        lvls[key-1].SetActive(true);
        else{
        print(lvls[PlayerPrefs.GetInt("key")-1].name);
           lvls[PlayerPrefs.GetInt("key")-1].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
