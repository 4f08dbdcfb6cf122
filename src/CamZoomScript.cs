/*
 * Button hook that forwards to the first RotateLifter found's RotateCar.
 */
using UnityEngine;

public class CamZoomScript : MonoBehaviour {
	public void Rotate1(){
		FindObjectOfType<RotateLifter>().RotateCar ();
	}
}
