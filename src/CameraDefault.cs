using UnityEngine;

public class CameraDefault : MonoBehaviour {

	public GameObject JeepCamera, TruckCamera;

	// Moves the view from the jeep to the trailer truck once the jeep is loaded.
	public void ChangeVehicle(){
		JeepCamera.SetActive (false);
		TruckCamera.SetActive (true);
	}
}
