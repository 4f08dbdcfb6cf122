using UnityEngine;

public class FinalPositionScript : MonoBehaviour {

	/// <summary>
	/// Counted by PassengerEndPositionFinalPosition. It is reset in Start so counts do not carry over
	/// between level loads.
	/// </summary>
	public static int PassengerCount = 0;

	bool isComplete;

	void Start () {
		PassengerCount = 0;
		isComplete = false;
	}

	void Update () {
		// The third passenger at the final stop completes the level, once.
		if (PassengerCount == 3 && !isComplete) {
			isComplete = true;
			FindObjectOfType<GameplayScript> ().ShowGameComplete ();
		}
	}
}
