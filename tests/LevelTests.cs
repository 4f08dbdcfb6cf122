/*
 * Each test loads one scene from the fresh state the base class builds, drives it with typed
 * commands such as click, enter, exit and wait, and then checks what is shown, the UI text,
 * PlayerPrefs values and the lines the game printed. Waits advance game time, so timings show when
 * the clock, ads and dialogs act. Counts of printed lines, checked after repeated triggers, show
 * which events fire only once per level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void LevelStartsWithTheWorldAndTheClockStartsOnOk()
	{
		Load("Level1");
		Assert.True(Shown("off road game"));
		Assert.True(Shown("ObjectiveDialog"));
		Assert.False(Shown("Controls"));
		// The second passed here is not counted: after OK plus 1.5 s the clock reads 00:01 with a
		// 5xx last field, so timing starts at OK.
		Do("wait 1");
		Assert.Equal("", TextOf("TimeText"));
		Do("click ObjectiveDialogScript.OkButtonClicked", "wait 1.5");
		Assert.False(Shown("ObjectiveDialog"));
		Assert.True(Shown("Controls"));
		Assert.Matches("^00:01:5[0-9][0-9]$", TextOf("TimeText"));
		Do("click GameplayScript.HideGameButtons");
		Assert.False(Shown("PauseButton") || Shown("CameraButton"));
		Do("click GameplayScript.ShowGameButtons");
		Assert.True(Shown("PauseButton") && Shown("CameraButton"));
	}

	[Fact]
	public void CompletingTheHighestLevelUnlocksTheNextAndPays()
	{
		// CurrentLevel equals totalLevels, so this is the highest unlocked level and completing it
		// unlocks level 3 and adds 1000 cash, 100 becoming 1100.
		PlayerPrefs.SetInt("CurrentLevel", 2);
		PlayerPrefs.SetInt("totalLevels", 2);
		PlayerPrefs.SetInt("UserCash", 100);
		Load("Level2");
		Do("click ObjectiveDialogScript.OkButtonClicked", "click GameplayScript.ShowGameComplete");
		Assert.Equal(1, Printed("sound: LevelCompleteSound"));
		Assert.Equal("Level Complete . . .", TextOf("LevelEnd"));
		Assert.False(Shown("Controls"));
		Assert.Equal(3, Pref("totalLevels"));
		Assert.Equal(1100, Pref("UserCash"));
		// After 2.1 s the interstitial has been shown but the complete dialog has not; it appears
		// within the following 2 s.
		Do("wait 2.1");
		Assert.Equal(1, Printed("Google Mobile Ads: interstitial shown"));
		Assert.False(Shown("GameCompleteDialog"));
		Do("wait 2");
		Assert.True(Shown("GameCompleteDialog"));
	}

	[Fact]
	public void ReplayingALowerLevelUnlocksNothing()
	{
		// Level1 sits below totalLevels 3, so completing it leaves totalLevels at 3.
		PlayerPrefs.SetInt("totalLevels", 3);
		Load("Level1");
		Do("click GameplayScript.ShowGameComplete");
		Assert.Equal(3, Pref("totalLevels"));
		Assert.Equal(1000, Pref("UserCash"));
	}

	[Fact]
	public void RoofOnTheGroundFailsTheLevelOnce()
	{
		Load("Level1");
		// The roof touches the ground twice, yet only one fail sound is printed.
		Do("click ObjectiveDialogScript.OkButtonClicked", "enter Roof1 Ground", "enter Roof1 Ground");
		Assert.Equal(1, Printed("sound: LevelFailSound"));
		Assert.Equal("Level Failed . . .", TextOf("LevelEnd"));
		Assert.False(Shown("Controls"));
		// The failure waits longer than the completion: ad and fail dialog are both up by 4.1 s.
		Do("wait 4.1");
		Assert.Equal(1, Printed("Google Mobile Ads: interstitial shown"));
		Assert.True(Shown("GameFailDialog"));
	}

	[Fact]
	public void PauseFreezesTimeAndTheClockUntilResumed()
	{
		Load("Level1");
		// With time scale 0 the clock text read here must stay the same through the next wait, and
		// change again once resumed.
		Do("click ObjectiveDialogScript.OkButtonClicked", "wait 0.5", "click PauseMenuScript.PauseButtonClicked");
		string clock = TextOf("TimeText");
		Do("wait 1");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(clock, TextOf("TimeText"));
		Assert.True(Shown("PauseDialog"));
		Assert.False(Shown("Controls"));
		Do("click PauseMenuScript.ResumeButtonClicked", "wait 0.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotEqual(clock, TextOf("TimeText"));
		Assert.False(Shown("PauseDialog"));
		Assert.True(Shown("Controls"));
		// The gameplay pause button pauses just as the pause menu's does, yet only one
		// interstitial is printed across both pauses.
		Do("click GameplayScript.PauseButtonClicked");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("PauseDialog"));
		Assert.False(Shown("Controls"));
		Assert.Equal(1, Printed("Google Mobile Ads: interstitial shown"));
	}

	[Fact]
	public void PauseMenuRestartsOrLeavesTheLevel()
	{
		Load("Level4");
		// Restart reloads Level4 with time scale back to 1 and the objective dialog shown again.
		Do("click ObjectiveDialogScript.OkButtonClicked", "click PauseMenuScript.PauseButtonClicked", "click PauseMenuScript.RestartButtonClicked");
		Assert.Equal("Level4", Scene);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("ObjectiveDialog"));
		Assert.False(Shown("PauseDialog"));
		// After this click the object named PauseMenuScript is no longer found.
		Do("click PauseMenuScript.corssButtonClicked");
		Assert.False(Shown("PauseMenuScript"));
		Load("Level4");
		// Home leads to the vehicle shop and Mission to level selection; Home also restores time
		// scale 1.
		Do("click PauseMenuScript.PauseButtonClicked", "click PauseMenuScript.HomeButtonClicked");
		Assert.Equal("BusSelection", Scene);
		Assert.Equal(1f, Time.timeScale);
		Load("Level4");
		Do("click PauseMenuScript.PauseButtonClicked", "click PauseMenuScript.MissionButtonClicked");
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void ControlsCycleFromButtonsToTiltSteerAndButtons()
	{
		Load("Level1");
		Do("click ObjectiveDialogScript.OkButtonClicked");
		// The scheme changes on each click in the order buttons, tilt, steer, buttons, and at each
		// step exactly one control panel and its matching static flag are on.
		foreach (string scheme in new[] { "ButtonControls", "TiltControls", "SteerControl", "ButtonControls" }) {
			Assert.Equal(new[] { scheme }, new[] { "ButtonControls", "SteerControl", "TiltControls" }.Where(Shown));
			Assert.Equal(new[] { scheme == "ButtonControls", scheme == "SteerControl", scheme == "TiltControls" },
				new[] { CarController.isButtons, CarController.isSteer, CarController.isTilt });
			// The icon always shows the scheme the next click switches to, e.g. tiltSprite while
			// buttons are active.
			string nextIcon = scheme == "ButtonControls" ? "tiltSprite" : scheme == "TiltControls" ? "steerSprite" : "ButtonsSprite";
			Assert.Equal(nextIcon, GameObject.Find("ControlsIcon").GetComponent<Image>().sprite.name);
			Do("click ControlHandlerScript.ControlsButtonClicked");
		}
	}

	[Fact]
	public void CameraButtonTurnsTheViewBy45Degrees()
	{
		Load("Level1");
		// Two clicks giving a yaw of 90 means each click turns the camera by 45 degrees.
		Do("click CameraRotateScript.CameraButtonClicked", "click CameraRotateScript.CameraButtonClicked");
		Assert.Equal(90f, Yaw("CameraCOM"));
	}

	[Fact]
	public void SelectedJeepIsShownAndLoadedOntoTheTrailerOnce()
	{
		// SelectedBus 3 picks Jeep3, the only one of the four jeeps shown.
		PlayerPrefs.SetInt("SelectedBus", 3);
		Load("Level1");
		Assert.Equal(new[] { "Jeep3" }, new[] { "Jeep1", "Jeep2", "Jeep3", "Jeep4" }.Where(Shown));
		Assert.False(Shown("Trailer"));
		GameObject jeep = GameObject.Find("Jeep3");
		// Loading hides the jeep, parents it to BackTrailer, shows the matching TrailerJeep3,
		// raises the trailer once and hands driving and the camera to the truck.
		Do("enter LoadingPoint Jeep3");
		Assert.False(jeep.activeSelf);
		Assert.Equal("BackTrailer", jeep.transform.parent.name);
		Assert.Equal(new[] { "TrailerJeep3" }, new[] { "TrailerJeep1", "TrailerJeep2", "TrailerJeep3", "TrailerJeep4" }.Where(Shown));
		Assert.Equal(1, Printed("BackTrailer animator: Up"));
		Assert.False(Shown("Target1") || Shown("JeepCamera") || Shown("FakeTruck"));
		Assert.True(Shown("Target2") && Shown("TruckCamera"));
		Assert.True(GameObject.Find("Trailer").GetComponent<CarController>().enabled);
		Assert.False(GameObject.Find("BackCol").GetComponent<BoxCollider>().isTrigger);
		Assert.False(GameObject.Find("LoadingPoint").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void TrailerOpensTheAirportGates()
	{
		Load("Level1");
		// The jeep alone does not open the gates; only BackTrailer does, once the jeep is loaded.
		Do("enter AirportGate Jeep1");
		Assert.Equal(0, Printed("GateLeft animator: GateLeftOpen"));
		Do("enter LoadingPoint Jeep1", "enter AirportGate BackTrailer");
		Assert.Equal(1, Printed("GateLeft animator: GateLeftOpen"));
		Assert.Equal(1, Printed("GateRight animator: GateRightOpen"));
	}

	[Fact]
	public void ReachingThePlaneCompletesTheLevelOnce()
	{
		Load("Level1");
		// The plane is entered twice, but the plane gate opens once and cash stays at 1000, so no
		// second completion is paid.
		Do("click ObjectiveDialogScript.OkButtonClicked", "enter LoadingPoint Jeep1", "enter Plane TrailerJeep1", "enter Plane TrailerJeep1");
		Assert.Equal("Level Complete . . .", TextOf("LevelEnd"));
		Assert.Equal(1, Printed("PlaneGate animator: PlaneGateOpen"));
		Assert.False(Shown("Controls"));
		Assert.Equal(1000, Pref("UserCash"));
	}

	[Fact]
	public void FirstDirectionChangerPointsTheArrowAtTheNextTarget()
	{
		Load("Level1");
		// The arrow starts at yaw 90 and turns to 180 at the first direction changer; a second
		// entry leaves it there. Yaws are compared to 3 decimals.
		Assert.Equal(90, Yaw("PointerArrowParent"), 3);
		Do("enter Jeep1 DirectionChanger");
		Assert.Equal(180, Yaw("PointerArrowParent"), 3);
		Do("enter Jeep1 DirectionChanger");
		Assert.Equal(180, Yaw("PointerArrowParent"), 3);
	}

	[Fact]
	public void ParkedTruckIsSnappedAndFrozenUntilThreePassengersAreDropped()
	{
		Load("Level1");
		// Half a second gives a fill near 0.5, so parking needs about one second in the spot.
		Do("enter LoadingPoint Jeep1", "enter ParkingPosition Trailer", "wait 0.5");
		Image fill = GameObject.Find("ParkingFill").GetComponent<Image>();
		Assert.InRange(fill.fillAmount, 0.4f, 0.6f);
		// Leaving the spot empties and hides the fill, so the timer starts over on the next entry.
		Do("exit ParkingPosition Trailer");
		Assert.Equal(0f, fill.fillAmount);
		Assert.False(fill.gameObject.activeSelf);
		// After 1.2 s the truck is snapped to x 50, z 50, made kinematic and the marker hidden.
		Do("enter ParkingPosition Trailer", "wait 1.2");
		GameObject trailer = GameObject.Find("Trailer");
		Assert.True(trailer.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal((50f, 50f), (trailer.transform.position.x, trailer.transform.position.z));
		Assert.False(Shown("ParkingMarker"));
		// Each dropped passenger is hidden; only the third frees the truck and removes the parking
		// spot.
		Do("enter PassengerEnd Passenger1", "enter PassengerEnd Passenger2");
		Assert.False(Shown("Passenger1") || Shown("Passenger2"));
		Assert.True(trailer.GetComponent<Rigidbody>().isKinematic);
		Do("enter PassengerEnd Passenger3");
		Assert.False(trailer.GetComponent<Rigidbody>().isKinematic);
		Assert.False(Shown("ParkingPosition"));
	}

	[Fact]
	public void ThirdPassengerAtTheFinalStopCompletesTheLevelOnce()
	{
		Load("Level1");
		// Two final passengers do not end the level; the third completes it within half a second.
		Do("click ObjectiveDialogScript.OkButtonClicked", "enter FinalPassengerEnd FinalPassenger1", "enter FinalPassengerEnd FinalPassenger2");
		Assert.Equal("", TextOf("LevelEnd"));
		Do("enter FinalPassengerEnd FinalPassenger3", "wait 0.5");
		Assert.Equal("Level Complete . . .", TextOf("LevelEnd"));
		Assert.False(Shown("FinalPassenger3"));
		Assert.Equal(1000, Pref("UserCash"));
		// Reloading the level shows an empty end text again, so the completion does not carry
		// over.
		Load("Level1");
		Assert.Equal("", TextOf("LevelEnd"));
	}
}
