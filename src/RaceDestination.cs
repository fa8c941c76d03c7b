using UnityEngine;

public class RaceDestination : MonoBehaviour
{
    LevelManager LM;
    // Start is called before the first frame update
    void Start()
    {
        LM = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	private void OnTriggerEnter(Collider other)
	{

		print(other.gameObject.name);

		// A collider tagged Rival reaching this trigger fails the level. Any other collider is
		// only logged.
		if (other.tag == "Rival")
		{

			LM.Failed();
		}
	}
}
