/*
 * Loads the scene named "1" in the background as soon as this object starts. Each frame until the
 * load finishes, it sets the bar image's fill from the load progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class LoadingBarScript : MonoBehaviour
{
		
	public Text m_Text;
	public Image loadingbar;

	void Start ()
		{
				StartCoroutine (LoadScene ());
		}

	void LoadButton ()
		{
				StartCoroutine (LoadScene ());
		}



	IEnumerator LoadScene ()
		{
		
				yield return null;
				//Begin to load the Scene you specify
				AsyncOperation asyncOperation = SceneManager.LoadSceneAsync ("1");
				asyncOperation.allowSceneActivation = true;
				Debug.Log ("Pro :" + asyncOperation.progress);
				while (!asyncOperation.isDone) {
						// Unity clamps fillAmount to 0..1, so a progress of 0.2 already shows 0.6,
						// and anything from about 0.34 up shows a full bar.
						loadingbar.fillAmount = asyncOperation.progress*3;
						
						yield return null;
				}
	
		}

}
