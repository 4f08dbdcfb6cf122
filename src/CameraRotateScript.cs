using UnityEngine;

public class CameraRotateScript : MonoBehaviour {
	public GameObject COM,camera;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void CameraButtonClicked(){
		// Each click adds 45 degrees of yaw, so eight clicks make a full turn.
		COM.transform.eulerAngles = new Vector3(COM.transform.eulerAngles.x,COM.transform.eulerAngles.y+45,COM.transform.eulerAngles.z);
	}
}
