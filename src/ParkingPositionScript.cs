/*
 * A parking zone. While an object tagged "GameController" stays in the trigger, parkingImage fills
 * from 0 to 1 over about one second of scaled time. When full, every bus in Buses is snapped to
 * the zone's x/z and rotation, made kinematic, and the zone's first child is hidden. When the
 * static PassengerCount reaches 3, the buses become non-kinematic again and the zone destroys
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingPositionScript : MonoBehaviour {

	// Use this for initialization

	bool isInParkingPosition;
	bool isReadyTostartParking;
	public Image parkingImage;

	public GameObject[] Buses;

	/// <summary>
	/// Static so that PassengerEndPosition triggers can increment it; Start resets it on each scene
	/// load.
	/// </summary>
	public static int PassengerCount = 0;

	bool isPassengerIsInTheBus;

	void Start () {

		PassengerCount = 0;
		isPassengerIsInTheBus = false;
	
		isInParkingPosition = false;
		isReadyTostartParking = false;
	
	}


	void Update () {
	
		// Uses scaled time, so the fill stops while the game is paused.
		if (isInParkingPosition && parkingImage.fillAmount  < 1.0f && !isReadyTostartParking) {
			parkingImage.fillAmount = parkingImage.fillAmount + Time.deltaTime;
		} else if (isInParkingPosition && !isReadyTostartParking) {
			ActivateParking ();
		}

		if(PassengerCount == 3 && !isPassengerIsInTheBus){
			DriveBusAgain ();
		}
	}

	void DriveBusAgain(){
		// Keeps DriveBusAgain from running twice before the deferred Destroy takes effect.
		isPassengerIsInTheBus = true;
		foreach (GameObject bus in Buses) {

			bus.GetComponent<Rigidbody> ().isKinematic = false;
		}
		Destroy (gameObject);

	}

	void ActivateParking(){

		parkingImage.fillAmount = 0.0f;
		isReadyTostartParking = true;
	
		foreach (GameObject bus in Buses) {

			// Each bus keeps its own height and takes only the zone's horizontal position.
			bus.transform.position = new Vector3(this.transform.position.x, bus.transform.position.y, this.transform.position.z);
			bus.transform.rotation = this.transform.rotation;
			bus.GetComponent<Rigidbody> ().isKinematic = true;
		}	



		transform.GetChild (0).gameObject.SetActive (false);
	
	}



	void OnTriggerEnter(Collider other){
		if (other.GetComponent<Collider> ().tag.Equals ("GameController")) {
			isInParkingPosition = true;

			parkingImage.gameObject.SetActive (true);

		}


	
	}

	void OnTriggerExit(Collider other){

		// The vehicle that started the parking cancels it and clears the fill when it leaves.
		if (other.GetComponent<Collider> ().tag.Equals ("GameController")) {
			isInParkingPosition = false;
			parkingImage.fillAmount = 0.0f; 

			parkingImage.gameObject.SetActive (false);



		}

	}
}
