/*
 * Opens both gates when a Vehicle-tagged collider enters the trigger; anim needs at least two
 * Animators.
 */
using UnityEngine;

public class AirportScript : MonoBehaviour {
	public Animator[] anim; //0 left 1 right

	void OnTriggerEnter(Collider col)
	{
		print (col.gameObject.tag);
		if (col.gameObject.tag == "Vehicle") {
			print ("Open Gate");
			anim [0].SetTrigger ("GateLeftOpen");
			anim [1].SetTrigger ("GateRightOpen");
		}
	}
}
