using UnityEngine;

public class ColliderForGameOver : MonoBehaviour {

	private bool isComplete;

	// Use this for initialization
	void Start () {
		isComplete = false;
	}
	
	// Update is called once per frame
	void Update () {
	}


	void OnTriggerEnter(Collider other){
		if (other.tag.Equals ("Ground") && !isComplete) {
			// The flag stops repeated ground contacts from calling ShowGameOver again.
			isComplete = true;
			FindObjectOfType<GameplayScript> ().ShowGameOver ();
		}
	}
}
