using UnityEngine;

public class RotateLifter : MonoBehaviour {

	// Each call turns the lifter 45 degrees of yaw, as CameraRotateScript turns the camera.
	public void RotateCar(){
		transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y+45,transform.eulerAngles.z);
	}
}
