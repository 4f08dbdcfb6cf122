/*
 * Level-selection variant that stores the clicked 0-based level as a 1-based "CurrentLevel" and
 * goes straight to environment selection, with no locks or ads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelSelectionScriptScroll : MonoBehaviour {





	void Start () {

		// Restores normal time in case a paused gameplay scene left timeScale at 0.
		Time.timeScale = 1.0f;

		int totalLevels = PlayerPrefs.GetInt ("totalLevels", 1);

	}

 

	public void LevelButtonClicked ( int level ) {

		//Audio
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		//Audio


		PlayerPrefs.SetInt ("CurrentLevel", level+1);

		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;
		Application.LoadLevel ("Environment Selection");         // Environment Selection Screen
	}


	// Update is called once per frame
	void Update () {

	}


	public void BackButtonClicked(){
		//Audio
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		//Audio
		Application.LoadLevel ("MainMenu");
	}

}
