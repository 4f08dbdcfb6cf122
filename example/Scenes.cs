// The scenes in build order, built as Unity would load them: each script on an object of its own,
// its fields wired as the inspector would, and only the objects that the scripts look up by name or
// are wired to.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Registration order is build order: MainMenu is 0, BusSelection 1, LevelSelection 2,
	/// Environment Selection 3, and Level1 to Level10 are 4 to 13, so LoadLevel(4) loads Level1.
	/// </summary>
	public static void Register(){
		Host.AddScene ("MainMenu", MainMenu);
		Host.AddScene ("BusSelection", BusSelection);
		Host.AddScene ("LevelSelection", LevelSelection);
		Host.AddScene ("Environment Selection", () => { });	// no script of this project lives there
		// All ten levels share the one Level builder and differ only in name.
		for (int i = 1; i <= 10; i++) {
			Host.AddScene ("Level" + i, Level);
		}
	}

	/// <summary>
	/// Each builder runs while the scene is being built, so no Awake runs until every object
	/// exists; the active roots and their trees are awakened afterwards.
	/// </summary>
	static void MainMenu(){
		MainMenuScriptNew menu = Add<MainMenuScriptNew> ("MainMenuScriptNew");
		menu.MainMenuButtons = Obj ("MainMenuButtons");
		menu.RateUsDialog = Obj ("RateUsDialog");
		menu.ExitDialog = Obj ("ExitDialog");
		Add<GoogleMobileAdsDemoScript> ("GoogleMobileAds");

		MainMenuAnimationScript slides = Add<MainMenuAnimationScript> ("MainMenuAnimationScript");
		slides.img1 = Obj ("img1");
		slides.img2 = Obj ("img2");
		slides.img3 = Obj ("img3");
		slides.img4 = Obj ("img4");
	}

	static void BusSelection(){
		HorizontalScrollSnapTest shop = Add<HorizontalScrollSnapTest> ("HorizontalScrollSnapTest");
		shop.panel = Rect ("Panel", null, 0);
		shop.center = Rect ("Center", null, 0);
		shop.btn = new Image[4];
		shop.Buses = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// The buttons are children of Panel, 400 apart at x 0, 400, 800 and 1200; a
			// RectTransform's position adds its parent's, so moving Panel by -400 puts Button2 at
			// x 0.
			shop.btn [i] = Rect ("Button" + (i + 1), shop.panel, 400 * i).gameObject.AddComponent<Image> ();
			shop.Buses [i] = Obj ("Bus" + (i + 1), null, false);
		}
		shop.busPrices = new int[] { 2000, 4000, 6000 };	// vehicles 2 to 4
		shop.watchVideoButton = Obj ("WatchVideoButton");
		shop.watchVideoButtonMain = Obj ("WatchVideoButtonMain");
		shop.Locked = Obj ("Locked");
		shop.BusPriceText = Ui<Text> ("BusPriceText");
		shop.selectButton = Obj ("SelectButton");
		shop.carsName = Ui<Text> ("CarsName");
		shop.ownedImage = Obj ("OwnedImage");
		shop.demoCoin = Obj ("DemoCoin");
		shop.LevelCompletedText = Ui<Text> ("LevelCompletedText");
		// The dialogs start inactive, so GameObject.Find misses them until a script activates
		// them.
		shop.BuyDialog = Obj ("BuyDialog", null, false);
		shop.NotEnoughCashDialog = Obj ("NotEnoughCashDialog", null, false);
		shop.ExitDialogue = Obj ("ExitDialogue", null, false);
		shop.usercash = Ui<Text> ("UserCash");
		shop.anim = Add<Animator> ("CameraZoom");
		shop.unlockAll = Obj ("UnlockAll");
		Ui<Image> ("Loading").enabled = false;
		Add<CamZoomScript> ("CamZoomScript");
		Add<RotateLifter> ("Lifter");
	}

	static void LevelSelection(){
		LevelSelectionScript levels = Add<LevelSelectionScript> ("LevelSelectionScript");
		levels.locks = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			levels.locks [i] = Obj ("Lock" + (i + 1));
		}
		Add<LevelSelectionScriptScroll> ("LevelSelectionScriptScroll");
		Add<AudioSource> ("buttonclick");
		Ui<Image> ("Loading").enabled = false;
		Add<GoogleMobileAdsDemoScript> ("GoogleMobileAds");
	}

	static void Level(){
		Add<GoogleMobileAdsDemoScript> ("GoogleMobileAds");
		// Made only to be found by name; the Text returned is not kept.
		Ui<Text> ("LevelEnd");
		Add<AudioSource> ("LevelFailSound");
		Add<AudioSource> ("LevelCompleteSound");

		GameplayScript game = Add<GameplayScript> ("GameplayScript");
		game.TimeText = Ui<Text> ("TimeText");
		game.PauseDialog = Obj ("PauseDialog", null, false);
		game.GameButtons = new GameObject[] { Obj ("PauseButton"), Obj ("CameraButton"), Obj ("ControlsButton") };
		game.GameCompleteDialog = Obj ("GameCompleteDialog", null, false);
		game.GameFailDialog = Obj ("GameFailDialog", null, false);
		game.Controls = Obj ("Controls", null, false);

		Add<ObjectiveDialogScript> ("ObjectiveDialogScript").ObjectiveDialog = Obj ("ObjectiveDialog");
		// The pause script shares GameplayScript's PauseDialog object rather than having one of
		// its own.
		Add<PauseMenuScript> ("PauseMenuScript").PauseDialog = game.PauseDialog;

		ControlHandlerScript controls = Add<ControlHandlerScript> ("ControlHandlerScript");
		// The three control objects are children of Controls, which starts inactive, so they stay
		// inactive in the hierarchy until Controls is activated.
		controls.ButtonControls = Obj ("ButtonControls", game.Controls.transform);
		controls.SteerControl = Obj ("SteerControl", game.Controls.transform);
		controls.TiltControls = Obj ("TiltControls", game.Controls.transform);
		controls.Controls = Ui<Image> ("ControlsIcon");
		// The sprites are named so that show can print which one an image holds.
		controls.ButtonsSprite = new Sprite { name = "ButtonsSprite" };
		controls.steerSprite = new Sprite { name = "steerSprite" };
		controls.tiltSprite = new Sprite { name = "tiltSprite" };

		CameraRotateScript cameraRotate = Add<CameraRotateScript> ("CameraRotateScript");
		cameraRotate.COM = Obj ("CameraCOM");
		cameraRotate.camera = Obj ("Camera", cameraRotate.COM.transform);

		// The trailer truck: hidden behind a fake one until the jeep is loaded.
		GameObject trailer = Obj ("Trailer", null, false, "GameController");
		trailer.AddComponent<CarController> ();
		trailer.AddComponent<Rigidbody> ();
		trailer.AddComponent<BoxCollider> ();
		// BackTrailer is active itself but lies under the inactive Trailer, so neither it nor
		// BackCol can be touched until Trailer is activated.
		GameObject backTrailer = Obj ("BackTrailer", trailer.transform, true, "Vehicle");
		backTrailer.AddComponent<BoxCollider> ();
		BoxCollider backCol = Obj ("BackCol", backTrailer.transform).AddComponent<BoxCollider> ();
		backCol.isTrigger = true;

		EnableVehicle loading = Add<EnableVehicle> ("LoadingPoint");
		loading.gameObject.AddComponent<BoxCollider> ().isTrigger = true;
		// Each pointer target gets its own position: from the origin the arrow's yaw is 90 degrees
		// toward LoadingPoint at (100,0,0), 180 toward AirportGate at (0,0,-100) and 270 toward
		// Plane at (-100,0,0), since LookAt wraps -90.
		loading.transform.position = new Vector3 (100, 0, 0);
		loading.maintrialer = trailer;
		loading.anim = backTrailer.AddComponent<Animator> ();
		loading.backTrialer = backTrailer;
		loading.BackCol = backCol;
		loading.FakeTruck = Obj ("FakeTruck");
		loading.Targt1 = Obj ("Target1");
		loading.Targt2 = Obj ("Target2", null, false);
		loading.SideWayCollider = Obj ("SideWayCollider");
		GameObject[] jeeps = new GameObject[4];
		loading.Vehicles = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// The four jeeps start inactive and tagged Player; each has a Roof child whose
			// collider carries ColliderForGameOver.
			jeeps [i] = Obj ("Jeep" + (i + 1), null, false, "Player");
			jeeps [i].AddComponent<Rigidbody> ();
			jeeps [i].AddComponent<BoxCollider> ();
			jeeps [i].AddComponent<ChangePointerDirectionScript> ();
			GameObject roof = Obj ("Roof" + (i + 1), jeeps [i].transform);
			roof.AddComponent<BoxCollider> ();
			roof.AddComponent<ColliderForGameOver> ();
			// The jeeps carried on the trailer hang under BackTrailer and start inactive.
			loading.Vehicles [i] = Obj ("TrailerJeep" + (i + 1), backTrailer.transform, false, "Player");
			loading.Vehicles [i].AddComponent<BoxCollider> ();
		}
		// bus1 to bus4 are the same objects as Jeep1 to Jeep4.
		loading.bus1 = jeeps [0];
		loading.bus2 = jeeps [1];
		loading.bus3 = jeeps [2];
		loading.bus4 = jeeps [3];

		CameraDefault view = Add<CameraDefault> ("CameraDefault");
		view.JeepCamera = Obj ("JeepCamera");
		// Only JeepCamera is active at first; ChangeVehicle swaps the two.
		view.TruckCamera = Obj ("TruckCamera", null, false);

		AirportScript gates = Add<AirportScript> ("AirportGate");
		gates.gameObject.AddComponent<BoxCollider> ();
		gates.transform.position = new Vector3 (0, 0, -100);
		// Each gate animator sits on its own object, so a trigger prints GateLeft or GateRight
		// with it.
		gates.anim = new Animator[] { Add<Animator> ("GateLeft"), Add<Animator> ("GateRight") };

		AirportFinalScript plane = Add<AirportFinalScript> ("Plane");
		plane.gameObject.AddComponent<BoxCollider> ();
		plane.transform.position = new Vector3 (-100, 0, 0);
		// GamComplete on this object prints "PlaneGate animator: PlaneGateOpen".
		Add<FinalDestination> ("FinalDestination").anim = Add<Animator> ("PlaneGate");

		Obj ("Ground", null, true, "Ground").AddComponent<BoxCollider> ();
		Obj ("DirectionChanger", null, true, "DirectionChanger").AddComponent<BoxCollider> ();
		// The targets follow the route order; ChangeTarget stops at the last one, so the arrow
		// stays on Plane.
		Add<PointerArrowScript> ("PointerArrowParent").Targets = new Transform[] { loading.transform, gates.transform, plane.transform };

		ParkingPositionScript parking = Add<ParkingPositionScript> ("ParkingPosition");
		parking.gameObject.AddComponent<BoxCollider> ();
		parking.transform.position = new Vector3 (50, 0, 50);
		Obj ("ParkingMarker", parking.transform);
		parking.parkingImage = Ui<Image> ("ParkingFill");
		// The parking fill starts empty and hidden.
		parking.parkingImage.fillAmount = 0;
		parking.parkingImage.gameObject.SetActive (false);
		// Only the trailer counts as a bus for parking.
		parking.Buses = new GameObject[] { trailer };
		Passengers ("PassengerEnd", "Passenger").AddComponent<PassengerEndPosition> ();

		Add<FinalPositionScript> ("FinalPositionScript");
		// The same helper builds the final stop: FinalPassenger1 to FinalPassenger3 and
		// FinalPassengerEnd.
		Passengers ("FinalPassengerEnd", "FinalPassenger").AddComponent<PassengerEndPositionFinalPosition> ();
	}

	// A drop-off trigger and three passengers to walk into it.
	static GameObject Passengers(string end, string passenger){
		// The passengers are tagged passengers and get colliders, so Touch can report their
		// contact with the end object, which is returned for its script.
		for (int i = 1; i <= 3; i++) {
			Obj (passenger + i, null, true, "passengers").AddComponent<BoxCollider> ();
		}
		GameObject endPosition = Obj (end);
		endPosition.AddComponent<BoxCollider> ();
		return endPosition;
	}

	/// <summary>
	/// The GameObject constructor adds the object to the current scene; the parent is set before
	/// SetActive, though while a scene is building SetActive awakens nothing.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = "Untagged"){
		GameObject go = new GameObject (name);
		go.tag = tag;
		go.transform.parent = parent;
		go.SetActive (active);
		return go;
	}

	static T Add<T>(string name) where T : Component, new(){
		// Each component gets a new object of the given name.
		return Obj (name).AddComponent<T> ();
	}

	static T Ui<T>(string name) where T : Component, new(){
		return Rect (name, null, 0).gameObject.AddComponent<T> ();
	}

	static RectTransform Rect(string name, RectTransform parent, float x){
		// Adding a RectTransform replaces the object's Transform, so setting its parent places the
		// object itself in the tree.
		RectTransform rect = Obj (name).AddComponent<RectTransform> ();
		rect.parent = parent;
		rect.anchoredPosition = new Vector2 (x, 0);
		return rect;
	}
}
