/*
 * Caches the GameManager, levelmanager and HUD_PopupManager components, all read in Start from the
 * single object tagged GameManager.
 */
using UnityEngine;

public class Level1 : MonoBehaviour
{
    GameManager GM;
    levelmanager LM;
    HUD_PopupManager hudM;
   
    void Start()
    {
        GM =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

        LM =GameObject.FindGameObjectWithTag("GameManager").GetComponent<levelmanager>();

        hudM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<HUD_PopupManager>();
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
