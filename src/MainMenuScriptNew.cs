/*
 * Runs the main menu. Start restores timeScale, initializes Unity Ads, shows the menu buttons and
 * decides whether to open the rate-us dialog. Escape or the quit button shows an ad, then the exit
 * dialog. The play buttons load their scenes, and free mode first stores "ModeSelection" as 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainMenuScriptNew : MonoBehaviour {

	public GameObject MainMenuButtons;	//Main Menu Button
	public GameObject RateUsDialog;		// Rate Us Dialog Options
	public GameObject ExitDialog;		// Exit Dialog Options

	void Awake(){
	}

	// Use this for initialization
	void Start () {

		Time.timeScale = 1.0f;

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");

		RateUsDialog.SetActive (false);
		ExitDialog.SetActive (false);
		MainMenuButtons.SetActive (true);

		// The visit counter defaults to 1 and goes up on every Start. The dialog appears on the
		// third, sixth and later multiples of three visits, until "AlreadyRated" becomes 1.
		int rateDialogCount = PlayerPrefs.GetInt ("ShowRateDialog" , 1);
		int AlreadyRated = PlayerPrefs.GetInt ("AlreadyRated");

		if (AlreadyRated == 0 && rateDialogCount % 3 == 0) {
			ShowRateDialog ();
		}
		rateDialogCount++;
		PlayerPrefs.SetInt ("ShowRateDialog", rateDialogCount);
	
	}

	// when Free Mode pressed
	public void FreeModeButtonClicked () {
		PlayerPrefs.SetInt ("ModeSelection", 0);
		Application.LoadLevel ("Environment Selection");
	}

	//when continue pressed
	public void PlayButtonClicked()	{
		Application.LoadLevel ("LevelSelection");
	}




	// Update is called once per frame
	void Update () {

		// Unity also reports Android's back button as KeyCode.Escape.
		if (Input.GetKeyDown(KeyCode.Escape)) {            //for Keyboard Control
			ShowExitDialog ();
		}
	}


	public void ShowRateDialog() {
		RateUsDialog.SetActive (true);
		MainMenuButtons.SetActive (false);

	}

	public void LikeButtonClicked() {
		// Setting this flag stops the rate dialog from appearing on later visits.
		PlayerPrefs.SetInt ("AlreadyRated", 1);

		RateUsDialog.SetActive (false);
		MainMenuButtons.SetActive (true);
		Application.OpenURL("https://itunes.apple.com/us/app/offroad-jeep-mountain-climb/id1108873533?ls=1&mt=8");



	}

	public void LaterButtonClicked() {
		RateUsDialog.SetActive (false);
		MainMenuButtons.SetActive (true);
	}




	// show Exit Dialog with ads
	public void ShowExitDialog() {
		// Falls back to the GoogleMobileAdsDemoScript interstitial when no Unity ad is ready.
		if(Advertisement.IsReady()) {
			Advertisement.Show();
		}
		else {
			FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
		MainMenuButtons.SetActive(false);
		ExitDialog.SetActive (true);
	}

	public void YesButtonClicked(){
		Application.Quit ();
	}

	public void NoButtonClicked(){
		MainMenuButtons.SetActive(true);
		ExitDialog.SetActive (false);
	}

	public void QuitButtonClicked(){
		ShowExitDialog ();
	}
		
	// to show studio apps on google play
	public void MoreAppsButtonClicked() {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Terminator+Game+Productions");

		}

}
