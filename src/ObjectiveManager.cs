/*
 * Holds the level's objectives as an Inspector array and serves their name, description and time
 * by index to LevelManager. An index past the end, or a missing value, prints a message and
 * returns an empty string or 0. Reading a name or setting an objective also plays the dialogue
 * clip at the same index, so dialoguesSFX needs an entry for each index used.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ObjectiveManager : MonoBehaviour
{
	[SerializeField]
	private Objectives[] objectives;

    public AudioSource audioSource;

    public AudioClip[] dialoguesSFX;
    

	/// <summary>
	/// LevelManager calls this as each objective begins, so its clip plays at that moment.
	/// </summary>
	public string getObjectiveName(int ObjectiveValue)
	{ 
        audioSource.clip = dialoguesSFX[ObjectiveValue];
        audioSource.Play();

		if (ObjectiveValue < objectives.Length)
		{
			if (objectives[ObjectiveValue].ObjectiveName != null)
            {
                return objectives[ObjectiveValue].ObjectiveName;
            }
			
		}
			print("No Objective Found");
		return "";
	}

	public string getObjectiveDescription(int ObjectiveValue)
	{
		if (ObjectiveValue < objectives.Length)
		{
			if ( objectives[ObjectiveValue].ObjectiveDescription != null)
				return objectives[ObjectiveValue].ObjectiveDescription;

		}
		print("No Objective Found");
		return "";
	}

	public float getObjectiveTime(int ObjectiveValue)
	{
		if (ObjectiveValue < objectives.Length)
		{
			// A positive Inspector time only switches the timer on; the value returned comes from
			// the ObjectiveTime PlayerPrefs key.
			if ( objectives[ObjectiveValue].ObjectiveTime>0)
				return PlayerPrefs.GetFloat("ObjectiveTime");

		}

		print("No Objective Found");
		return 0;
	}

	public void setObjective(int ObjectiveValue, string Name, string Description, float time)
	{
			 
			 // The index must be below the lengths of both objectives and dialoguesSFX.
			 objectives[ObjectiveValue].ObjectiveName = Name;
			 objectives[ObjectiveValue].ObjectiveDescription = Description;
			 objectives[ObjectiveValue].ObjectiveTime = time;

        audioSource.clip = dialoguesSFX[ObjectiveValue];
        audioSource.Play();
    }

	public int getObjectivesCount()
	{
		return objectives.Length;
	}

	[System.Serializable]
	public struct Objectives
	{
		[Header("Objective")]
		public string ObjectiveName;

		public string ObjectiveDescription;

		public float ObjectiveTime;

		bool ObjectiveStatus;
	}
}
