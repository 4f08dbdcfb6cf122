/*
 * Ends the game on the first Player-tagged entry into this trigger, showing completion and hiding
 * control buttons through other scripts.
 */
using UnityEngine;

public class AirportFinalScript : MonoBehaviour {
	public Animator[] anim;
	bool isComplete;

	// Use this for initialization
	void Start () {
		isComplete = false;
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && !isComplete) {
			// Set first, so later entries are ignored.
			isComplete = true;
			print ("Open Plane Gate");
			FindObjectOfType<GameplayScript> ().ShowGameComplete ();
			FindObjectOfType<FinalDestination> ().GamComplete ();
			FindObjectOfType<GameplayScript> ().ControlsButtonsHide ();
		}
	}
}
