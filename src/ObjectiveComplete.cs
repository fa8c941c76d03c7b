/*
 * Trigger that reports ObjectiveName to the LevelManager when the player enters, then hands over
 * to the next sibling under its parent.
 */
using UnityEngine;

public class ObjectiveComplete : MonoBehaviour
{


    LevelManager LM;

    public string ObjectiveName;

    public TriggerType triggerType;
    // Start is called before the first frame update
    void Start()
    {
        LM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<LevelManager>();
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            LM.TaskCompleted(ObjectiveName);
            ActivateNext();
        }
    }

    public void ActivateNext()
    {

        // Child 1 is taken as the next step, so this must be child 0; without a sibling nothing is
        // destroyed.
        if (gameObject.transform.parent.childCount > 1)
        {
            gameObject.transform.parent.GetChild(1).gameObject.SetActive(true);

            Destroy(gameObject);

        }
    }

    void Update()
    {

    }
}
