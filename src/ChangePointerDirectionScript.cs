/*
 * On the first entry into a DirectionChanger-tagged trigger, asks the PointerArrowParent object to
 * switch its target, once per object lifetime.
 */
using UnityEngine;

public class ChangePointerDirectionScript : MonoBehaviour {

	bool isDirectionChanged;


	void Start () {
		isDirectionChanged = false;
	}

	void Update () {
		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider> ().tag.Equals ("DirectionChanger") && !isDirectionChanged) {
			ChangeDirection ();
		}
	}

	/// /******************ChangeDirection*********************************************************  
	void ChangeDirection()
	{
		// Set first so later triggers skip this.
		isDirectionChanged = true;
		GameObject.Find ("PointerArrowParent").SendMessage ("ChangeTarget");
		print ("Direction Changed");
	}
}
