/*
 * Runs one gameplay level. Awake spawns the world prefab, and once the static isGameStarted flag
 * is set, Update counts a level clock up from LevelTime. The level ends through ShowGameOver or
 * ShowGameComplete. Both paths set isGameComplete, hide the on-screen controls and add cash to the
 * PlayerPrefs "UserCash" value. Both then chain two delayed Invoke calls: an interstitial after
 * two seconds, and the result dialog two seconds after that. Start resets the static flags, which
 * would otherwise carry over from the previous level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameplayScript : MonoBehaviour {

	public Text TimeText;

	public float LevelTime ;                //[NOTE] Put the time of your level

	private float currentTime;

	public GameObject PauseDialog;

	public GameObject[] GameButtons;

	private bool  isplayingThisLevelFirstTime;
	/// <summary>
	/// Static so that ObjectiveDialogScript's OK button can start the clock without holding a
	/// reference to this instance.
	/// </summary>
	public static bool isGameStarted = false;
	public static bool isGameComplete=false;

	public Text bestTime;



	public GameObject GameCompleteDialog;

	public GameObject GameFailDialog;





	GameObject CheckPoints;

	private bool isFinalPointActivated = false;

	public static int checkPointCount=0;


	// Use this for initialization

	void Awake(){
		GameObject GO = Instantiate (Resources.Load("off road game", typeof(GameObject))) as GameObject;			//Instantiate the World Prefab
		// Renaming drops the "(Clone)" suffix that Instantiate adds, so the instance carries the
		// resource's own name.
		GO.name = "off road game";
	}

	GameObject LevelsParent;
	public GameObject Controls;

	/// <summary>
	/// Deactivates every child of LevelsParent, then activates child CurrentLevel-1; for example,
	/// CurrentLevel 3 enables child 2. CurrentLevel must lie between 1 and the child count, or
	/// GetChild throws.
	/// </summary>
	void EnableSelectedLevel(){
		// unloading all the levels

		int levels = LevelsParent.transform.childCount;

		for (int i = 0; i < levels; i++) {
			LevelsParent.transform.GetChild (i).gameObject.SetActive (false);
		}

		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);

		LevelsParent.transform.GetChild (currentLevel - 1).gameObject.SetActive (true);		//Enabled the current level



	}

	void Start () {

		isplayingThisLevelFirstTime = true;
		isGameStarted = false;
		isGameComplete = false;
		// The clock starts at LevelTime and Update adds elapsed time to it, so the displayed time
		// counts up from that value.
		currentTime = LevelTime;
	}

	public void HideGameButtons(){
		foreach (GameObject go in GameButtons) {
			go.SetActive (false); }
	}

	public void ShowGameButtons(){
		foreach (GameObject go in GameButtons) {
			go.SetActive (true); }
	}


	void ActivateFinalPoint(){

		isFinalPointActivated = true;

	}


	/// <summary>
	/// Update this instance.
	/// </summary>

	void Update () {

		if (isGameStarted) {
			
			// Time.deltaTime is scaled, so the clock stops while the pause dialog holds timeScale
			// at 0.
			currentTime += Time.deltaTime;
			TimeText.text = ToMinuteSeconds (currentTime);
		}

		else if ((isGameStarted) && (!isGameComplete) && (currentTime) >= 2)
 {
			isGameComplete = true;
			ShowGameOver();
		}
	}

		


    public void ControlsButtonsActive(){
		Controls.SetActive (true);
	}

	public void ControlsButtonsHide(){
		Controls.SetActive (false);
	}


	/// <summary>
	/// Shows the game over.
	/// </summary>
	public void ShowGameOver() {
		//Audio
		GameObject.Find("LevelFailSound").GetComponent<AudioSource>().Play();
		//Audio
	    GameObject.Find("LevelEnd").GetComponent<Text>().text = "Level Failed . . .";
		Invoke ("ShowAdFailed", 2.0f);
		isGameComplete = true;
		ControlsButtonsHide ();
		print ("GameOver");
		AddCash (0);

	}

	/// <summary>
	/// Shows the game complete.
	/// </summary>
	public void ShowGameComplete() {
		//Audio
		GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource> ().Play ();


		//Audio
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);

		int totalLevels = PlayerPrefs.GetInt ("totalLevels", 1);
		ControlsButtonsHide ();

		// Only finishing the highest unlocked level unlocks another. With totalLevels 3,
		// completing level 3 stores 4, while completing level 2 leaves it at 3.
		if (currentLevel == totalLevels) {
			totalLevels++;
			PlayerPrefs.SetInt ("totalLevels", totalLevels);
		}

		isGameComplete = true;

		GameObject.Find("LevelEnd").GetComponent<Text>().text = "Level Complete . . .";

		Invoke ("ShowAdComplete", 2.0f);


		AddCash (1000);
		print ("Condition1");

		}

	void ShowAdComplete()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		Invoke ("ShowComplete", 2.0f);

	}

	void ShowAdFailed()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		Invoke ("ShowFailed", 2.0f);

	}


	void ShowComplete()
	{
		GameCompleteDialog.SetActive (true);	
	}

	void ShowFailed()
	{
				GameFailDialog.SetActive (true);	

	}



	void AddCash(int cashWin) {
		print ("condition2");
		int cash = PlayerPrefs.GetInt ("UserCash");
		cash = cash + cashWin;
		PlayerPrefs.SetInt ("UserCash", cash);
	}



	/// <summary>
	/// Converts seconds to Minute Seconds Format. 
	/// </summary>
	/// <returns>Formatted String to Play Time.</returns>
	/// <param name="time">Time.</param>

	string ToMinuteSeconds(float time)
	{
		// Worked example: time 75.25 gives intTime 75, minutes 1, seconds 15, and fraction 75250 %
		// 1000 = 250, producing "01:15:250".
		int intTime = (int) time;
		int minutes = intTime / 60;
		int seconds = intTime % 60;
		float fraction = time * 1000;
		fraction = (fraction % 1000);
		// Writes TimeText itself as well as returning the string, so the caller's assignment sets
		// the same text again.
		TimeText.text = string.Format("{0:00}:{1:00}:{2:000}", minutes, seconds, fraction);
		return  TimeText.text;

	}


	public void PauseButtonClicked() {
		ControlsButtonsHide ();
		ShowPauseDailog ();
		Time.timeScale = 0;

		print (Time.timeScale);

		// Shows a Unity ad when one is ready, otherwise an interstitial from
		// GoogleMobileAdsDemoScript.
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		} else {
			FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}

	}

	public void ShowPauseDailog() {
		PauseDialog.SetActive (true);
		Time.timeScale = 0;
	}



}
