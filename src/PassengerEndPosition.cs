using UnityEngine;


public class PassengerEndPosition : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if (other.GetComponent<Collider> ().tag.Equals ("passengers")) {

			// The passenger is deactivated right after being counted, so each one counts only once
			// toward the three.
			ParkingPositionScript.PassengerCount++;
			other.gameObject.SetActive (false);	
		}	
	}
}
