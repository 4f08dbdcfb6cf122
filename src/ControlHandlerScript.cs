/*
 * Switches the car between steer, button and tilt input. Each mode sets the matching static
 * CarController flag, shows only its own control panel and swaps the icon on the Controls image.
 * Clicks cycle the shared static controlType through 1, 2 and 3, and Start resets it to 2 with
 * button controls active.
 */
using UnityEngine;

using UnityEngine.UI;


public class ControlHandlerScript : MonoBehaviour {

	public GameObject TiltControls;
	public GameObject ButtonControls;
	public GameObject SteerControl;

	public static int controlType;


	public Image Controls;

	public Sprite ButtonsSprite, steerSprite, tiltSprite;


	// Use this for initialization
	void Start () {
		
		controlType = 2;
		EnableButtonControls ();

	}

	
	public void ControlsButtonClicked(){
		
		// From 3 the value becomes 4 and wraps to 1, so clicks go 2, 3, 1, 2.
		controlType++;
		if (controlType > 3) {
			controlType = 1;
		}

		if (controlType == 1) {
			EnableSteerControls ();

		} else if (controlType == 2) {
			EnableButtonControls ();
			
		} else {
			EnableTiltControls ();
		}
	}

	public void EnableButtonControls(){
		
		CarController.isButtons = true;
		CarController.isSteer = false;
		CarController.isTilt = false;

		// The icon shows the mode the next click selects: buttons now, tilt next.
		Controls.sprite = tiltSprite;

		ButtonControls.SetActive (true);
		SteerControl.SetActive (false);
		TiltControls.SetActive (false);

	}

	public void EnableSteerControls(){
		
		CarController.isButtons = false;
		CarController.isSteer = true;
		CarController.isTilt = false;


		Controls.sprite = ButtonsSprite;

		ButtonControls.SetActive (false);
		SteerControl.SetActive (true);
		TiltControls.SetActive (false);

	}

	public void EnableTiltControls(){
		
		CarController.isButtons = false;
		CarController.isSteer = false;
		CarController.isTilt = true;


		Controls.sprite = steerSprite;

		ButtonControls.SetActive (false);
		SteerControl.SetActive (false);
		TiltControls.SetActive (true);
	}
}
