/*
 * Drives a vehicle-selection carousel. Every frame it measures each button's horizontal distance
 * from the center marker and moves any button that drifts more than 1200 units away to the other
 * end of the row. When not dragging, it eases the panel toward the button nearest the center and
 * shows the matching vehicle model. The selected index minbuttonNum is shared by dragging, the
 * arrow handlers, buying and playing. Ownership lives in PlayerPrefs keys "Bus{n}Status" with n
 * counted from 1, and cash lives in "UserCash". A Soomla purchase of the lifetime item marks every
 * vehicle as owned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class HorizontalScrollSnapTest : MonoBehaviour {

	public RectTransform panel;				//Parent Panel

	public Image[] btn;						// List for Parent element

	public RectTransform center;			//Every element is centered

	public GameObject[] Buses;

	private int btnLength;

	public float[] distance;				//Distance between each element and center

	public float[] distPosition;			//distance between each element

	public bool dragging = false;			//Is it drag
	/// <summary>
	/// Spacing between btn[0] and btn[1], truncated to int in Start and used as the step for
	/// wrapping. Start therefore needs at least two buttons.
	/// </summary>
	private int buttondistance;

	/// <summary>
	/// Also indexes Buses, and plus one gives the vehicle number used in PlayerPrefs keys.
	/// </summary>
	public int minbuttonNum = 0;//Element having shortest distance from center

	public GameObject watchVideoButton;		// video button used for unity ads

	public GameObject watchVideoButtonMain;  //video button used to call unity ads

	/// <summary>
	/// Every assignment in this class sets it false, and while false, dragging lets Update move the
	/// selection.
	/// </summary>
	bool isButtonClicked = false;

	public GameObject Locked;				// Locked Button Visiblity

	public int[] busPrices;					// Prices of each bus

	public Text BusPriceText;				//Option To show Bus Price.

	public GameObject selectButton;			//Select Button Visibility

	public Text carsName;

	public GameObject ownedImage;

	public GameObject demoCoin;

	public Text LevelCompletedText;			// To show completed Levels


	public GameObject BuyDialog;	

	public GameObject NotEnoughCashDialog;		

	public GameObject ExitDialogue;		

	public Text usercash;

	public Animator anim;

	public GameObject unlockAll;


	void Awake(){

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		// Subscribing in Awake happens before Start can initialize the store, so the
		// initialization callback is registered in time.
		Soomla.Store.StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
		Soomla.Store.StoreEvents.OnItemPurchased += onItemPurchased;
	}

	public void onItemPurchased(Soomla.Store.PurchasableVirtualItem pvi, string payload) {

		// Only the lifetime item triggers the unlock; other purchased items are ignored here.
		if(pvi.ItemId.Equals(SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID)){
			UnlockAllEverything ();
			unlockAll.SetActive(false);}
	}

	public void BackBtn_Clicked(){
		
		Application.LoadLevel ("MainMenu");

	}

	// when unlock all game button pressed
	public void unlockAllButtonClicked(){
		Soomla.Store.StoreInventory.BuyItem(SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID);
	}

	//Unlock all the buses when premium is purchased.
	public void UnlockAllEverything(){
		
		PlayerPrefs.SetInt ("Bus" + (minbuttonNum+1) +"Status", 1);
		BusPriceText.text = string.Empty;
		demoCoin.SetActive (false);
		selectButton.SetActive (true);
		ownedImage.SetActive (true);
		Cheat ();
		unlockAll.SetActive(false);



		if (Soomla.Store.StoreInventory.GetItemBalance (SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID) > 0) {
			BusStatus (minbuttonNum+1);

		}



	}


	public void onSoomlaStoreInitialized() {
		// Covers a store that finishes initializing after Start has already run its own balance
		// check.
		if (Soomla.Store.StoreInventory.GetItemBalance (SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID) > 0) {
			UnlockAllEverything ();
		}

	}

	/// <summary>
	/// The count is fixed at four, independent of the lengths of Buses or btn.
	/// </summary>
	void Cheat(){
		for (int i = 1; i <= 4; i++) {
			PlayerPrefs.SetInt("Bus"+i+"Status", 1);
		}
	}

	void Start ()
	{

		minbuttonNum = 0;

		btnLength = btn.Length;

		distance = new float[btnLength];

		distPosition = new float[btnLength];
		anim.SetTrigger ("ZoomIn");
		Debug.LogWarning ("Zoommmmm");
		
		usercash.text =   " " + PlayerPrefs.GetInt ("UserCash", 0);
		PlayerPrefs.GetInt("Bus1Status", 1);
		PlayerPrefs.GetInt("Bus2Status", 0);
		PlayerPrefs.GetInt("Bus3Status", 0);
		PlayerPrefs.GetInt("Bus4Status", 0);



		// The static flag limits store initialization to once per run, even when this scene is
		// loaded again.
		if (!GameConstants.soomlaInit) {
			GameConstants.soomlaInit = true;
			Soomla.Store.SoomlaStore.Initialize (new SoomlaIAPScript ());
		}



		// Needs both a positive balance and an initialized store; otherwise the
		// onSoomlaStoreInitialized callback does the unlock later.
		if (Soomla.Store.StoreInventory.GetItemBalance (SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID) > 0 &&
			Soomla.Store.SoomlaStore.Initialized) {
			UnlockAllEverything ();
		}
		selectButton.SetActive (true);
		Locked.SetActive (false);
		isButtonClicked = false;
		ownedImage.SetActive (true);
		demoCoin.SetActive (false);
		carsName.text = "4x4 Fox jeep";
		// Shows one less than the stored level, so a stored "CurrentLevel" of 4 displays 3.
		LevelCompletedText.text = string.Empty + (PlayerPrefs.GetInt ("CurrentLevel", 1)-1) ;
		buttondistance = (int)Mathf.Abs(btn[1].GetComponent<RectTransform>().anchoredPosition.x - btn[0].GetComponent<RectTransform>().anchoredPosition.x);

	}

	void Update ()
	{

		if(Advertisement.IsReady()) {
			watchVideoButtonMain.SetActive(true);
		} else {
			watchVideoButtonMain.SetActive(false);
		}

		for (int i = 0; i < btn.Length; i++) {

			// Positive when the button sits left of the center marker.
			distPosition[i] = center.GetComponent<RectTransform>().position.x - btn[i].GetComponent<RectTransform>().position.x;

			distance[i] = Mathf.Abs(distPosition[i]);

			// A button far left of center jumps right by one full row length. For example, four
			// buttons spaced 600 apart jump 2400. The next check mirrors this for the right side.
			if (distPosition[i] > 1200) {			//width of the element

				float curX = btn[i].GetComponent<RectTransform>().anchoredPosition.x;
				float curY = btn[i].GetComponent<RectTransform>().anchoredPosition.y;
				Vector2 newAnchoredPos = new Vector2(curX +btnLength * buttondistance, curY);
				btn[i].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
			}

			if (distPosition[i] < -1200) {

				float curX = btn[i].GetComponent<RectTransform>().anchoredPosition.x;
				float curY = btn[i].GetComponent<RectTransform>().anchoredPosition.y;
				Vector2 newAnchoredPos = new Vector2(curX - btnLength * buttondistance , curY);
				btn[i].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
			}
		}

		// Exact float equality finds the nearest button. Since the loop does not stop, a later
		// index wins a tie.
		float minDistance = Mathf.Min(distance);

		for (int i = 0; i < btn.Length; i++) {
			if (minDistance == distance[i])
			{
				print("ButtonClicked : " + isButtonClicked + " : draggin : " + dragging);
				// Selection follows the center only while dragging, so an arrow-chosen vehicle is
				// not replaced while the panel is idle.
				if(!isButtonClicked)
					if (dragging == true) {
						minbuttonNum = i;
					}
			}
		}

		if (dragging == false) {
			// Targeting the negated anchored x centers that button. The Lerp factor deltaTime*5
			// closes about 8% of the gap per frame at 60 fps.
			LerptoButton (-btn [minbuttonNum].GetComponent<RectTransform> ().anchoredPosition.x);
			// Activates the current model without hiding others; endDrag and the arrow handlers
			// call hideallBuses first.
			Buses [minbuttonNum].SetActive (true);
		}


		setCarTexts ();
	}
 

	void LerptoButton(float position)
	{
		float newX = Mathf.Lerp (panel.anchoredPosition.x, position, Time.deltaTime * 5f);
		Vector2 newPosition = new Vector2(newX,  panel.anchoredPosition.y);
		panel.anchoredPosition = newPosition;

	}

	public void startDrag()
	{
		


		dragging = true;
	}

	public void endDrag()
	{

		// Hides every model before the next Update re-shows the current one, then refreshes the
		// lock UI for the vehicle chosen by dragging.
		hideallBuses ();
		BusStatus (minbuttonNum + 1);
		anim.SetTrigger ("ZoomIn");

		dragging = false;
	}

	void hideallBuses(){
		foreach (GameObject bus in Buses) {
			bus.SetActive (false);
		}
	}

	public void LeftButtonDown(){
		minbuttonNum--;
		anim.SetTrigger ("ZoomIn");
		isButtonClicked = false;
		// Wraps below zero to index 3, matching the four fixed vehicles.
		if (minbuttonNum < 0) {
			minbuttonNum = 3;
		}
		hideallBuses ();
		Buses [minbuttonNum].SetActive (true);
		BusStatus (minbuttonNum+1);
	}
	public void LeftButtonUp(){
	}

	public void RightButtonDown(){
		anim.SetTrigger ("ZoomIn");
		minbuttonNum++;
		if (minbuttonNum > 3) {
			minbuttonNum = 0;
		}
		hideallBuses ();
		Buses [minbuttonNum].SetActive (true);
		isButtonClicked = false;
		BusStatus (minbuttonNum+1);
	}

	public void RightButtonUp(){
	}

	/// <summary>
	/// busNumber counts from 1, and vehicle 1 always shows as owned. For other vehicles, status 0
	/// shows the lock with price busPrices[busNumber-2]; vehicle 3, for example, reads
	/// busPrices[1]. Status 1 shows the owned state, and any other value leaves the UI unchanged.
	/// </summary>
	void BusStatus(int busNumber){
		if (busNumber != 1) {
			int busStatus = PlayerPrefs.GetInt ("Bus" + busNumber + "Status");

			if (busStatus == 0) {
				print(PlayerPrefs.GetInt ("Bus" + busNumber + "Status"));
				Locked.SetActive (true);
				selectButton.SetActive (false);
				ownedImage.SetActive (false);
				demoCoin.SetActive (true);
				BusPriceText.text = string.Empty + busPrices [busNumber - 2];

			}else if(busStatus == 1){
				print(PlayerPrefs.GetInt ("Bus" + busNumber + "Status"));
				Locked.SetActive (false);
				selectButton.SetActive (true);
				ownedImage.SetActive (true);
				BusPriceText.text = string.Empty;
				demoCoin.SetActive (false);
				selectButton.SetActive (true);

			}


		} else if(busNumber ==1){
			Locked.SetActive (false);
			selectButton.SetActive (true);
			ownedImage.SetActive (true);
			BusPriceText.text = string.Empty;
			demoCoin.SetActive (false);
		}
	}


	/// <summary>
	/// Runs every frame from Update. Indices outside 0 to 3 keep the previous name.
	/// </summary>
	public void setCarTexts(){
		if (minbuttonNum == 0) {
			carsName.text = "4X4 Fox Jeep";
		} 
		if (minbuttonNum == 1) {
			carsName.text = "GoldReaper JKU";
		} 
		if (minbuttonNum == 2) {
			carsName.text = "4x4 S.U.V";
		} 
		if (minbuttonNum == 3) {
			carsName.text = "ZJ Offroad Jeep";
		} 
	}




	public void playButtonClicked()
	{
		int busStatus = PlayerPrefs.GetInt ("Bus" + (minbuttonNum+1)+ "Status");
		// Index 0 can be played whatever its stored status.
		if (busStatus == 1 || minbuttonNum == 0) {
			print ("playButtonClicked and bus " + minbuttonNum);
			
			PlayerPrefs.SetInt ("SelectedBus", minbuttonNum + 1);
			GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;
			Application.LoadLevel ("LevelSelection");
		}
	}

	public void UnlockedButtonClicked()
	{
		
		print ("unlocked Clicked" + busPrices [minbuttonNum + 1 - 2]);
		int cash = PlayerPrefs.GetInt ("UserCash", 0);
		// Only checks affordability; the actual deduction happens in YesButtonClickedBuyDialog.
		if (cash >= busPrices [minbuttonNum + 1 - 2]) {
			BuyDialog.SetActive (true);
			HideLockedButtons ();
		} else {
			NotEnoughCashDialog.SetActive (true);
			HideLockedButtons ();
		}
	}

	void HideLockedButtons(){
		Locked.SetActive (false);
	}

	public void OkButtonNotEnoughCash(){
		NotEnoughCashDialog.SetActive (false);
		ShowLockedButtons ();
	}

	public void NoButtonClickedBuyDialog(){
		BuyDialog.SetActive (false);
		ShowLockedButtons ();
	}

	/// <summary>
	/// Marks the vehicle as owned and deducts busPrices[minbuttonNum-1]; for example, index 2 costs
	/// busPrices[1]. PlayerPrefs.Save then writes the purchase to disk at once.
	/// </summary>
	public void YesButtonClickedBuyDialog(){

		BuyDialog.SetActive (false);
		PlayerPrefs.SetInt ("Bus" + (minbuttonNum + 1)  + "Status", 1);
		int cash = PlayerPrefs.GetInt ("UserCash");
		cash = cash - busPrices [minbuttonNum + 1 - 2];
		PlayerPrefs.SetInt ("UserCash", cash);
		PlayerPrefs.Save ();
		usercash.text = string.Empty + cash;
		BusPriceText.text = string.Empty;
		demoCoin.SetActive (false);
		selectButton.SetActive (true);
		ownedImage.SetActive (true);
	}

	void ShowLockedButtons(){
		Locked.SetActive (true);
	}

	public void QuitConfirm(){
		Application.Quit ();
	}

	public void CloseQuit(){
		ExitDialogue.SetActive (false);
	}

	public void QuitButtonClicked(){
		ExitDialogue.SetActive (true);
	 }


	// to show game on google play
	public void LikeButtonClicked(){
		Application.OpenURL("market://details?id=com.seltetra.offroad.jeep.airplane.cargo");
	}

	// to show studio apps on google play
	public void MoreAppsButtonClicked(){
		Application.OpenURL("market://search?q=pub:SelteTra");
	}


	//Reward cash and show a video ad
	public void VideoButtonClicked(){
		
		// Credits 500 before the ad plays, and only when an ad is ready.
		if(Advertisement.IsReady()) {
			int cash = PlayerPrefs.GetInt("UserCash");
			cash = cash + 500;
			PlayerPrefs.SetInt("UserCash", cash);
			usercash.text = string.Empty + cash;
			Advertisement.Show();
		}
	}

}
