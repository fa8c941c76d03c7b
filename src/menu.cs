/*
 * Main menu. Start sets ObjectiveTime to 300 on first run, and Update writes the timed-mode toggle
 * and its time field to PlayerPrefs every frame. It also handles play, font choice and a two-step
 * exit popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class menu : MonoBehaviour {

	public GameObject exitpopup;
	public GameObject timeAmountObject;
	public InputField timeAmountField;
	/// <summary>
	/// Static, so the chosen font number stays set across scene loads within a session.
	/// </summary>
	public static int fontno;
	public Toggle togle;
	// Use this for initialization
	void Start () {
		if (!PlayerPrefs.HasKey("ObjectiveTime"))
		{
			PlayerPrefs.SetFloat("ObjectiveTime", 300);
		}

		Time.timeScale = 1;
		Screen.orientation = ScreenOrientation.LandscapeLeft;

	}

	public void slectfont(int no)
	{
		fontno = no;
	}
	// Update is called once per frame
	void Update () {
			// istime is 0 when the toggle is on and 1 when it is off. Only a parsable number
			// overwrites ObjectiveTime, so empty or invalid text keeps the last stored value.
			if (togle.isOn) {
			PlayerPrefs.SetInt("istime", 0);
			timeAmountObject.SetActive(true);
			float objectiveTime;
			if (float.TryParse(timeAmountField.text, out objectiveTime))
				PlayerPrefs.SetFloat("ObjectiveTime", objectiveTime);
			} else {
				PlayerPrefs.SetInt("istime", 1);
			timeAmountObject.SetActive(false); }
		Debug.Log(PlayerPrefs.GetInt("istime"));


	}

	public void play ()
	{
		SceneManager.LoadScene ("levelselecion");
	}

	public void exit()
	{
		exitpopup.SetActive (true);

	}

	public void exityes()
	{
		Application.Quit ();
	}

	public void exitno()
	{
		StartCoroutine (closeexit ());

	}

	/// <summary>
	/// WaitForSeconds counts scaled time; Start sets timeScale to 1, so the popup closes one second
	/// after No.
	/// </summary>
	IEnumerator closeexit()
	{
		yield return new WaitForSeconds (1f);
		exitpopup.SetActive (false);
	}
}
