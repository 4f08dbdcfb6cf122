/*
 * Shows ten level buttons with lock overlays and clears the locks on the first totalLevels
 * entries. A click stores the level, shows the loading image, shows an interstitial after one
 * second and loads the level scene after two.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelSelectionScript : MonoBehaviour {

	public GameObject[] locks;
	int currentLevel;
	// Use this for initialization
	void Start () {

		Time.timeScale = 1.0f;

		int totalLevels = PlayerPrefs.GetInt ("totalLevels", 1);
		// locks needs ten entries and at least totalLevels entries; with totalLevels 3, indices 0
		// to 2 unlock.
		for (int i = 0; i < 10; i++) {
			locks [i].SetActive (true);		
		}

		for (int i = 0; i < totalLevels; i++) {
			locks [i].SetActive (false);		
		}

	}

	public void LevelButtonClicked ( int level ) {

		//Audio
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		//Audio
		currentLevel = level;

		// The button passes a 0-based level, but the stored value and scene name are 1-based;
		// level 0 stores 1 and loads "Level1".
		PlayerPrefs.SetInt ("CurrentLevel", currentLevel+1);

		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;
		Invoke ("ShowAd", 1.0f);
		Invoke ("loadGamaplay", 2.0f);
	}



	    void ShowAd()
	    {
					FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}



	public void loadGamaplay(){

		Application.LoadLevel ("Level" + (currentLevel + 1));
	}


	public void BackButtonClicked(){
		//Audio
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		//Audio
		if(Advertisement.IsReady()) {
			Advertisement.Show();
		}
		Application.LoadLevel ("BusSelection");
	}
}
