/*
 * Exercises the menu scenes through button clicks, keys, drags and waits: the main menu with its
 * rate prompt, exit dialog and slideshow, the vehicle shop with its wrapping carousel, purchases
 * and exits, and the two level selection screens. Results are read from shown objects, UI text,
 * PlayerPrefs, the active scene, the quit flag and printed ad, store and URL lines. Several tests
 * span reloads to show which state persists in PlayerPrefs between visits.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuStartsAdsAndTheExitDialogQuits()
	{
		// A time scale left at 0 from a paused level is restored to 1 when the main menu loads.
		Time.timeScale = 0;
		Load("MainMenu");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("MainMenuButtons"));
		Assert.False(Shown("RateUsDialog") || Shown("ExitDialog"));
		// Escape shows a video ad and swaps the menu buttons for the exit dialog.
		Do("key Escape");
		Assert.Equal(1, Printed("Unity Ads: video shown"));
		Assert.True(Shown("ExitDialog"));
		Assert.False(Shown("MainMenuButtons"));
		Do("click MainMenuScriptNew.NoButtonClicked");
		Assert.True(Shown("MainMenuButtons"));
		Assert.False(Shown("ExitDialog"));
		Do("click MainMenuScriptNew.QuitButtonClicked");
		Assert.True(Shown("ExitDialog"));
		Do("click MainMenuScriptNew.YesButtonClicked");
		Assert.True(Host.hasQuit);
	}

	[Fact]
	public void MainMenuButtonsOpenTheirScenesAndPages()
	{
		Load("MainMenu");
		Do("click MainMenuScriptNew.MoreAppsButtonClicked");
		Assert.Equal(1, Printed("open url: https://play.google.com/store/apps/developer?id=Terminator+Game+Productions"));
		Do("click MainMenuScriptNew.PlayButtonClicked");
		Assert.Equal("LevelSelection", Scene);
		// The 5 set here and passed as the default below shows that free mode writes 0 rather than
		// just leaving the key alone.
		PlayerPrefs.SetInt("ModeSelection", 5);
		Load("MainMenu");
		Do("click MainMenuScriptNew.FreeModeButtonClicked");
		Assert.Equal(0, PlayerPrefs.GetInt("ModeSelection", 5));
		Assert.Equal("Environment Selection", Scene);
	}

	[Fact]
	public void RatePromptComesOnEveryThirdVisitUntilRated()
	{
		bool[] prompted = new bool[9];
		for (int visit = 0; visit < 9; visit++) {
			Load("MainMenu");
			prompted[visit] = Shown("RateUsDialog");
			// The rate dialog and the menu buttons are never shown together.
			Assert.NotEqual(prompted[visit], Shown("MainMenuButtons"));
			// Later on the third visit leaves prompting on, so the sixth visit prompts too; Like
			// on the sixth sets AlreadyRated and stops the prompt on the ninth.
			if (visit == 2) Do("click MainMenuScriptNew.LaterButtonClicked");
			if (visit == 5) Do("click MainMenuScriptNew.LikeButtonClicked");
		}
		Assert.Equal(new[] { false, false, true, false, false, true, false, false, false }, prompted);
		Assert.Equal(1, Pref("AlreadyRated"));
		Assert.Equal(1, Printed("open url: https://itunes.apple.com/us/app/offroad-jeep-mountain-climb/id1108873533?ls=1&mt=8"));
	}

	[Fact]
	public void SlideshowShowsEachImageInTurnEverySixSeconds()
	{
		Load("MainMenu");
		// Images change every 6 s: img1 up to about 6 s, img2 after, and by 24.5 s the fourth
		// image has passed and img1 is back, so four images cycle every 24 s.
		Do("wait 5.5");
		Assert.True(Shown("img1"));
		Do("wait 1");
		Assert.True(Shown("img2"));
		Assert.False(Shown("img1"));
		Do("wait 18");
		Assert.True(Shown("img1"));
		Assert.False(Shown("img2") || Shown("img4"));
	}

	[Fact]
	public void CarouselButtonsWrapAndShowEachVehicle()
	{
		PlayerPrefs.SetInt("UserCash", 700);
		PlayerPrefs.SetInt("CurrentLevel", 3);
		Load("BusSelection");
		// The cash text has a leading space, and CurrentLevel 3 is shown as 2 completed.
		Assert.Equal(" 700", TextOf("UserCash"));
		Assert.Equal("2", TextOf("LevelCompletedText"));
		// Left from the first vehicle wraps to the last, the locked 6000 one.
		Do("click HorizontalScrollSnapTest.LeftButtonDown");
		Assert.Equal("ZJ Offroad Jeep", TextOf("CarsName"));
		Assert.Equal("6000", TextOf("BusPriceText"));
		Assert.True(Shown("Bus4") && Shown("Locked"));
		Do("click HorizontalScrollSnapTest.RightButtonDown");
		Assert.Equal("4X4 Fox Jeep", TextOf("CarsName"));
		Assert.True(Shown("OwnedImage") && Shown("SelectButton"));
		Assert.False(Shown("Locked") || Shown("Bus4"));
		// Right from the first gives the 2000 vehicle, whose price is used in the purchase test.
		Do("click HorizontalScrollSnapTest.RightButtonDown");
		Assert.Equal("GoldReaper JKU", TextOf("CarsName"));
		Assert.Equal("2000", TextOf("BusPriceText"));
	}

	[Fact]
	public void DraggedStripSnapsToTheNearestVehicleAndWraps()
	{
		Load("BusSelection");
		RectTransform panel = GameObject.Find("Panel").GetComponent<RectTransform>();
		// A drag to -450 snaps to -400, the second vehicle, so vehicles sit 400 apart.
		Do("click HorizontalScrollSnapTest.startDrag", "move Panel -450", "click HorizontalScrollSnapTest.endDrag", "wait 3");
		Assert.Equal("GoldReaper JKU", TextOf("CarsName"));
		Assert.Equal(-400, panel.anchoredPosition.x, 0);
		// Dragging further moves the first button to 1600, four spacings on, so the strip wraps.
		Do("move Panel -900");
		Assert.Equal(1600, GameObject.Find("Button1").GetComponent<RectTransform>().anchoredPosition.x);
	}

	[Fact]
	public void LockedVehicleIsBoughtWithCashOrRefused()
	{
		PlayerPrefs.SetInt("UserCash", 4500);
		Load("BusSelection");
		Do("click HorizontalScrollSnapTest.RightButtonDown", "click HorizontalScrollSnapTest.UnlockedButtonClicked");
		Assert.True(Shown("BuyDialog"));
		Assert.False(Shown("Locked"));
		Do("click HorizontalScrollSnapTest.NoButtonClickedBuyDialog");
		Assert.False(Shown("BuyDialog"));
		Assert.True(Shown("Locked"));
		// Buying the second vehicle takes 2000 from 4500, leaving 2500 and marking Bus2Status 1.
		Do("click HorizontalScrollSnapTest.UnlockedButtonClicked", "click HorizontalScrollSnapTest.YesButtonClickedBuyDialog");
		Assert.Equal(1, Pref("Bus2Status"));
		Assert.Equal(2500, Pref("UserCash"));
		Assert.Equal("2500", TextOf("UserCash"));
		Assert.True(Shown("OwnedImage"));
		// The third vehicle costs more than the 2500 left, so the not-enough-cash dialog shows
		// instead of the buy dialog.
		Do("click HorizontalScrollSnapTest.RightButtonDown", "click HorizontalScrollSnapTest.UnlockedButtonClicked");
		Assert.True(Shown("NotEnoughCashDialog"));
		Assert.False(Shown("BuyDialog"));
		Do("click HorizontalScrollSnapTest.OkButtonNotEnoughCash");
		Assert.False(Shown("NotEnoughCashDialog"));
		Assert.True(Shown("Locked"));
		Assert.Equal(0, Pref("Bus3Status"));
		// Watching the video adds 500, 2500 becoming 3000.
		Do("click HorizontalScrollSnapTest.VideoButtonClicked");
		Assert.Equal(3000, Pref("UserCash"));
		Assert.Equal(1, Printed("Unity Ads: video shown"));
	}

	[Fact]
	public void UnlockAllUnlocksNothingUnpaidAndEveryVehicleWhenOwned()
	{
		Load("BusSelection");
		// The store leaves the purchase unpaid, so no vehicle unlocks and the button stays.
		Do("click HorizontalScrollSnapTest.unlockAllButtonClicked", "wait 1");
		Assert.Equal(1, Printed("store: purchase of " + SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID + " not completed (unpaid)"));
		Assert.True(Shown("UnlockAll"));
		Assert.Equal(0, Pref("Bus2Status") + Pref("Bus3Status") + Pref("Bus4Status"));
		// Once the item is owned, loading the shop unlocks all four vehicles and hides the button.
		StoreInventory.GiveItem(SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID, 1);
		Load("BusSelection");
		Assert.False(Shown("UnlockAll"));
		Assert.Equal(4, Pref("Bus1Status") + Pref("Bus2Status") + Pref("Bus3Status") + Pref("Bus4Status"));
	}

	[Fact]
	public void PlayNeedsAnOwnedVehicleAndTheShopsExitsWork()
	{
		PlayerPrefs.SetInt("Bus3Status", 1);
		Load("BusSelection");
		// The second vehicle is not owned, so play stays in the shop; the third, owned through
		// Bus3Status, is saved as SelectedBus 3.
		Do("click HorizontalScrollSnapTest.RightButtonDown", "click HorizontalScrollSnapTest.playButtonClicked");
		Assert.Equal("BusSelection", Scene);
		Do("click HorizontalScrollSnapTest.RightButtonDown", "click HorizontalScrollSnapTest.playButtonClicked");
		Assert.Equal(3, Pref("SelectedBus"));
		Assert.Equal("LevelSelection", Scene);
		Load("BusSelection");
		Do("click HorizontalScrollSnapTest.QuitButtonClicked");
		Assert.True(Shown("ExitDialogue"));
		Do("click HorizontalScrollSnapTest.CloseQuit");
		Assert.False(Shown("ExitDialogue"));
		Do("click HorizontalScrollSnapTest.LikeButtonClicked", "click HorizontalScrollSnapTest.MoreAppsButtonClicked");
		Assert.Equal(1, Printed("open url: market://details?id=com.seltetra.offroad.jeep.airplane.cargo"));
		Assert.Equal(1, Printed("open url: market://search?q=pub:SelteTra"));
		// Quit confirm sets the quit flag, yet the test goes on to check that Back still returns
		// to the main menu.
		Do("click HorizontalScrollSnapTest.QuitConfirm");
		Assert.True(Host.hasQuit);
		Do("click HorizontalScrollSnapTest.BackBtn_Clicked");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void LifterTurnsBy45Degrees()
	{
		Load("BusSelection");
		// Two clicks giving a yaw of 90 means each click turns the lifter by 45 degrees.
		Do("click CamZoomScript.Rotate1", "click CamZoomScript.Rotate1");
		Assert.Equal(90f, Yaw("Lifter"));
	}

	[Fact]
	public void LevelButtonLoadsItsLevelAfterAnAdAndBackGoesToTheShop()
	{
		// totalLevels 3 leaves levels 1 to 3 open and shows locks from level 4 up.
		PlayerPrefs.SetInt("totalLevels", 3);
		Load("LevelSelection");
		Assert.False(Shown("Lock1") || Shown("Lock3"));
		Assert.True(Shown("Lock4") && Shown("Lock10"));
		// Button index 2 stores CurrentLevel 3 and shows the loading image.
		Do("click LevelSelectionScript.LevelButtonClicked 2");
		Assert.Equal(3, Pref("CurrentLevel"));
		Assert.True(GameObject.Find("Loading").GetComponent<Image>().enabled);
		// The interstitial comes by 1.2 s while the scene is unchanged; Level3 loads within the
		// next second.
		Do("wait 1.2");
		Assert.Equal(1, Printed("Google Mobile Ads: interstitial shown"));
		Assert.Equal("LevelSelection", Scene);
		Do("wait 1");
		Assert.Equal("Level3", Scene);
		Load("MainMenu");
		Load("LevelSelection");
		// Back here shows a video ad and goes to the shop.
		Do("click LevelSelectionScript.BackButtonClicked");
		Assert.Equal(1, Printed("Unity Ads: video shown"));
		Assert.Equal("BusSelection", Scene);
	}

	[Fact]
	public void ScrollLevelButtonGoesToEnvironmentSelectionAndBackToTheMenu()
	{
		Load("LevelSelection");
		// The scroll screen also stores index plus one, 4 giving 5, but opens environment
		// selection, and its Back goes to the main menu instead of the shop.
		Do("click LevelSelectionScriptScroll.LevelButtonClicked 4");
		Assert.Equal(5, Pref("CurrentLevel"));
		Assert.Equal("Environment Selection", Scene);
		Load("LevelSelection");
		Do("click LevelSelectionScriptScroll.BackButtonClicked");
		Assert.Equal("MainMenu", Scene);
	}
}
