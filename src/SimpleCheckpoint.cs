/*
 * Checkpoint in a chain of sibling objects: when the player enters, it activates the next sibling
 * and destroys itself, without reporting anything to LevelManager.
 */
using UnityEngine;


[System.Serializable]
public class SimpleCheckpoint : MonoBehaviour
{
    public TriggerType triggerType = new TriggerType();
    public LevelManager LM;

    // Use this for initialization
    void Start()
    {
        LM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<LevelManager>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
            ActivateNext();
    }

    public void ActivateNext()
    {

        // This must be child 0, and the last checkpoint in the chain stays in place.
        if (gameObject.transform.parent.childCount > 1)
        {
            gameObject.transform.parent.GetChild(1).gameObject.SetActive(true);
            Destroy(gameObject);
        }
    }
}
