/*
 * Runs a four-button reaction round. After three seconds, and then every four seconds, one random
 * button is lit at full opacity, and the player must press the matching button before the next
 * pick. A correct press adds a point, and a wrong press or an unpressed pick costs a life;
 * canpress lets only one press count per pick. Update copies lives and score into the two texts,
 * keeps the HUD hidden, and reports a fail at zero lives or a success at ten points.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl7scr : MonoBehaviour {
	public GameObject gamemanager;
	public AudioManager AM;
	public Button[] buttons;
	int lives;
	int score;
	/// <summary>
	/// Index 0..3 of the lit button, set by chooserand and compared with the index of the pressed
	/// button.
	/// </summary>
	int currentval;
	/// <summary>
	/// Set true by each pick and false by the first press after it; it starts false, so presses
	/// during the opening three seconds change nothing.
	/// </summary>
	bool canpress;
	/// <summary>
	/// Latches after the first fail or success report, so GameManager is told only once while
	/// Update keeps running.
	/// </summary>
	bool runonce;
	/// <summary>
	/// Element 0 shows lives and element 1 shows score.
	/// </summary>
	public Text[] livesnscore;
	public Animator playeranimator;

	void Start () {
		// The first pick comes at 3 seconds, then one every 4 seconds. The method is invoked by
		// its name string, so renaming chooserand stops the picks.
		InvokeRepeating ("chooserand", 3, 4);
		lives = 3;

		// Alpha 120 of 255 is the dimmed, unlit look; 255 marks the lit button.
		buttons [0].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [1].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [2].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [3].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);

		// Both animator calls target layer 5.
		playeranimator.CrossFadeInFixedTime ("dan",0.1f,5);
		playeranimator.Play ("dan",5);
	}

	void Update () {
		livesnscore [0].text = lives.ToString ();
		livesnscore [1].text = score.ToString ();
		// Runs every frame, so the HUD is hidden again on the next frame if anything turns it on
		// during this level.
		gamemanager.GetComponent<HUD_PopupManager>().HUD.gameObject.SetActive(false);

		// If lives reach 0 and score reaches 10 in the same frame, both calls run before runonce
		// is checked again.
		if (!runonce) {
			if (lives <= 0) {
				
				gamemanager.GetComponent<GameManager> ().onFail ();
				runonce = true;
			}

			if (score >= 10) {
				gamemanager.GetComponent<GameManager> ().onSuccess ();
				runonce = true;
			}
		}

	}

	/// <summary>
	/// Handler for button 0; dance1 to dance3 repeat it for their own index. While canpress is
	/// true, a match scores and a mismatch costs a life. Either way canpress drops, so a second
	/// press before the next pick changes nothing, and all buttons dim.
	/// </summary>
	public void dance0()
	{
		if (currentval == 0 && canpress) {
			score += 1;
			canpress = false;
			AM.PlaySound(AM.correct);

		} else if (canpress) {
			canpress = false;
			lives -= 1;
			AM.PlaySound(AM.wrong);
		}
		buttons [0].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [1].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [2].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [3].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
	}
	public void dance1()
	{
		if (currentval == 1&& canpress) {
			score += 1;
			canpress=false;
			AM.PlaySound(AM.correct);
		} else if (canpress) {
			canpress = false;
			lives -= 1;
			AM.PlaySound(AM.wrong);
		}
		buttons [0].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [1].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [2].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [3].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
	}
	public void dance2()
	{
		if (currentval == 2 && canpress) {
			score += 1;
			canpress=false;
			AM.PlaySound(AM.correct);
		} else if (canpress) {
			canpress = false;
			lives -= 1;
			AM.PlaySound(AM.wrong);
		}
		buttons [0].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [1].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [2].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [3].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
	}
	public void dance3()
	{
		if (currentval == 3 &&canpress) {
			score += 1;
			canpress=false;
			AM.PlaySound(AM.correct);
		} else if (canpress) {
			canpress = false;
			lives -= 1;
			AM.PlaySound(AM.wrong);
		}
		buttons [0].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [1].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [2].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [3].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
	}

	/// <summary>
	/// Called by the repeat timer. If canpress is still true, the previously lit button was never
	/// pressed, so a life is taken before the next button is chosen.
	/// </summary>
	public void chooserand()
	{
		if (canpress) {
			lives -= 1;
			AM.PlaySound(AM.wrong);
		}
		buttons [0].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [1].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [2].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		buttons [3].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		// The integer overload of Random.Range excludes its upper bound, giving 0, 1, 2 or 3, one
		// value per button.
		currentval = Random.Range(0,4);
		if (currentval == 0) {
			buttons [0].GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
			buttons [1].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
			buttons [2].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
			buttons [3].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		} else if (currentval == 1) {
			buttons [0].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
			buttons [1].GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
			buttons [2].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
			buttons [3].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		} else if (currentval == 2) {
			buttons [0].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
			buttons [1].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
			buttons [2].GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
			buttons [3].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
		} else if (currentval == 3) {
			buttons [0].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
			buttons [1].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
			buttons [2].GetComponent<Image> ().color = new Color32 (255, 255, 255, 120);
			buttons [3].GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
		}
		canpress = true;
	}
}
