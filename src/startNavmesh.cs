using UnityEngine;

/// <summary>
/// Patrol components left disabled in the scene don't run Start or Update until the briefing's OK
/// button enables them here.
/// </summary>
public class startNavmesh : MonoBehaviour
{
    GameManager GM;
    // Start is called before the first frame update
    void Start()
    {
        GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        GM.hudPopupManager.StartOKButton.onClick.AddListener(delegate { startNM(); });
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void startNM()
    {

        if (GetComponent<NM_Patrol>())
            GetComponent<NM_Patrol>().enabled = true;
        if (GetComponent<NM_MoveToDes>())
            GetComponent<NM_MoveToDes>().enabled = true;
        



    }
}
