using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class PauseMenuScript : MonoBehaviour {

	public GameObject PauseDialog;

	public static bool isGamePaused = false;

	int busNo;

	GameObject GOB;
	
	void Start () {

		// Resets the control scheme to 1 on every level load.
		PlayerPrefs.SetInt ("Controls", 1);   //[NOTE] Controls = 1 for Simple Controls Scheme.
		busNo = PlayerPrefs.GetInt ("SelectedBus", 1);

		isGamePaused = false;

	}

	// Show pause menu Dialog
	public void ShowPauseDailog() {
		PauseDialog.SetActive (true);
		FindObjectOfType<GameplayScript> ().ControlsButtonsHide ();
		// timeScale 0 freezes physics, the level clock and Invoke timers, but Update still runs.
		Time.timeScale = 0;
	}

	// Hide Pause Menu Dialog
	public void HidePauseDialog() {
		PauseDialog.SetActive (false);
		FindObjectOfType<GameplayScript> ().ControlsButtonsActive (); 
		Time.timeScale = 1;
	}


	// When pause button is pressed stop the game.
	public void PauseButtonClicked() {
		isGamePaused = true;
		FindObjectOfType<GameplayScript> ().ControlsButtonsHide ();
		ShowPauseDailog ();
		Time.timeScale = 0;

		print (Time.timeScale);
	}

	// When Resume Button Is Pressed Hide PauseMenu and Resume the game
	public void ResumeButtonClicked() {
		isGamePaused = false;
		FindObjectOfType<GameplayScript> ().ControlsButtonsActive ();
		HidePauseDialog();
	}

	//When Restart Button is pressed. Restart THe current level
	public void RestartButtonClicked() {
		isGamePaused = false;
		// timeScale persists across scene loads, so it is restored first. Otherwise the reloaded
		// level would start frozen.
		Time.timeScale = 1.0f;
		FindObjectOfType<GameplayScript> ().ControlsButtonsActive ();
		Application.LoadLevel (Application.loadedLevel);
	}

	// When Home button is pressed loadHome Scene. Where you can  select Cars.
	public void HomeButtonClicked() {
		isGamePaused = false;
		// Restored before leaving so the next scene does not start frozen.
		Time.timeScale = 1.0f;
		Application.LoadLevel ("BusSelection");
	}

	// When mission button is pressed load the Level Selection scene.
	public void MissionButtonClicked() {


		// Restored before leaving so the next scene does not start frozen.
		Time.timeScale = 1.0f;

		Application.LoadLevel ("LevelSelection");
	}

	public void corssButtonClicked(){
		// Hides this object only. timeScale is left as it is.
		gameObject.SetActive(false);
	}


}
