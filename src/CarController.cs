using UnityEngine;

public class CarController : MonoBehaviour {

	// The control scheme chosen by ControlHandlerScript.
	public static bool isButtons, isSteer, isTilt;
}
