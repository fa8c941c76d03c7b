/*
 * Spawns a footprint at feetposition with feetrot's rotation every 3 seconds, starting after 10
 * seconds, and destroys each one 10 seconds after it appears. The trigger handlers set playerin
 * while a Player-tagged collider is inside.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class footstepsinitiate : MonoBehaviour
{
    public float timeRemaining = 60;
    public bool timerIsRunning;
    public Text timeText;
    public Image Mask;
    public AudioManager AM;

    public GameObject progresBarr;
    public GameObject timeeText;



    public GameObject footprint;
    public int collectablePrefabCount = 300;
    public Transform feetposition,feetrot;

    bool win;
    public bool playerin;

    void Start()
    {
        // With spawns every 3 s and a 10 s lifetime, up to four footprints exist at once; myf is
        // called by name, so renaming it stops the spawning.
        InvokeRepeating("myf",10f,3f);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            playerin = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            playerin = false;
            Debug.Log("player is Exit");
        }
    }

    void Update()
    {

    }

    void myf()
    {
        Destroy(Instantiate(footprint, feetposition.position,feetrot.rotation), 10);
    }
}
