using UnityEngine;

// On PointerArrowParent: points the arrow at its current target.
public class PointerArrowScript : MonoBehaviour {

	public Transform[] Targets;

	int currentTarget;

	void Update () {
		transform.LookAt (Targets [currentTarget]);
	}

	// Sent by ChangePointerDirectionScript: the arrow moves on to the next target.
	void ChangeTarget(){
		if (currentTarget < Targets.Length - 1) {
			currentTarget++;
		}
	}
}
