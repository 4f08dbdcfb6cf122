/*
 * The OK button re-enables the gameplay controls, sets isGameStarted so GameplayScript's clock
 * begins counting, and hides the objective dialog.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {

	public GameObject ObjectiveDialog;
	// Use this for initialization
	void Start () {
	
	}

	public void ShowObjectiveDialog(){
		ObjectiveDialog.SetActive (true);
	}

	public void HideObjectiveDialog(){
		ObjectiveDialog.SetActive (false);
	}

	public void OkButtonClicked(){
		FindObjectOfType<GameplayScript> ().ControlsButtonsActive ();
		GameplayScript.isGameStarted = true;

				HideObjectiveDialog ();
	}
}
