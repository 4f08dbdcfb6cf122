/*
 * Cycles four background images, showing exactly one at a time and switching every six seconds.
 * currentImg runs from 1 to 4 and wraps back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainMenuAnimationScript : MonoBehaviour {

	public GameObject img1;		// Image For Main Menu Background Animation
	public GameObject img2;
	public GameObject img3;
	public GameObject img4;

	int currentImg;
	// Use this for initialization
	void Start () {

		Time.timeScale = 1.0f;

		currentImg = 1;

		// The first call at 0 seconds shows img1, then img2 appears at 6 seconds, img3 at 12, img4
		// at 18, and img1 again at 24.
		InvokeRepeating ("playAnimation", 0f , 6f );


	}

	void playAnimation(){

		HideAll ();

		if (currentImg == 1) {

			img1.SetActive (true);
		} else if (currentImg == 2) {
			img2.SetActive (true);
		} else if (currentImg == 3) {
			img3.SetActive (true);
		}else if (currentImg == 4) {
			img4.SetActive (true);
		}
		currentImg ++;

		if (currentImg > 4) {
			currentImg = 1;
		}
	}

	void HideAll(){
		img1.SetActive (false);
		img2.SetActive (false);
		img3.SetActive (false);
		img4.SetActive (false);		
	}

	// Update is called once per frame
	void Update () {

	}
}
