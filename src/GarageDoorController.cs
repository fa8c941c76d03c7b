/*
 * Opens and closes a garage door by setting its Animator's integer "door": 1 while an eligible
 * body is inside the trigger, 0 when one leaves. An eligible body is a collider tagged Player
 * while the state is offRide, or tagged PlayerVehicle while it is onRide. Start caches the
 * Animator and LevelManager, and each callback looks LevelManager up again if the cached reference
 * is missing.
 */
using UnityEngine;

public class GarageDoorController : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform GarageDoor;
    Animator anim;
    LevelManager LM;
    void Start()
    {
        anim = GarageDoor.GetComponent<Animator>();
        LM = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if (!LM)

            LM = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>();


        if ((other.tag == "Player" && LM.getPlayerState() == PlayerState.offRide) || (other.tag == "PlayerVehicle" && LM.getPlayerState() == PlayerState.onRide))
        {
            // Writes only on a change, so entering while already open does nothing.
            if (anim.GetInteger("door") != 1)
            {
                anim.SetInteger("door", 1);
                print("enter");
            }

        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (!LM)

            LM = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>();


        if ((other.tag == "Player" && LM.getPlayerState() == PlayerState.offRide) || (other.tag == "PlayerVehicle" && LM.getPlayerState() == PlayerState.onRide))
        {
            // Reasserts open every physics step while an eligible body stays inside.
            anim.SetInteger("door",1);
            print("stay");
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (!LM)

            LM = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>();


        if ((other.tag == "Player" && LM.getPlayerState() == PlayerState.offRide) || (other.tag == "PlayerVehicle" && LM.getPlayerState() == PlayerState.onRide))
        {
            if (anim.GetInteger("door") != 0)
            {
                anim.SetInteger("door", 0);
                print("exit");

            }
        }
    }
}
