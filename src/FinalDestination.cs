/*
 * Fires the PlaneGateOpen trigger on the assigned animator when GamComplete is called.
 */
using UnityEngine;

public class FinalDestination : MonoBehaviour {

	public Animator anim;	// the plane's gate

	public void GamComplete(){
		anim.SetTrigger ("PlaneGateOpen");
	}
}
