/*
 * Walks the main menu, car selection, level selection and mode selection through the session
 * helpers. It checks the ad requests and store links in the printed output, the saved preferences,
 * and the screens each button turns on or off. Menu starts the menu scene with optional
 * "key=value" preferences and returns what it prints. Do returns the printed output of its
 * commands in the same way.
 */
using UnityEngine;
using Xunit;
using static Session;

public class MenuTests
{
	[Fact]
	public void MainMenuAsksForTheBannerAndPulsesPlay()
	{
		// The banner is requested unless removeads is set. The play button's scale grows within
		// half a second.
		Assert.Contains("[ads stand-in] initBanner", Menu());
		Assert.True(On("RemoveAdsButton"));
		float scale = Get("PlayButton").transform.localScale.x;
		Do("wait 0.5");
		Assert.True(Get("PlayButton").transform.localScale.x > scale);

		Assert.DoesNotContain("initBanner", Menu("removeads=1"));
		Assert.False(On("RemoveAdsButton"));
	}

	[Fact]
	public void PlayOpensCarSelectionAndMoreTheStorePage()
	{
		Menu();
		Assert.Contains("OpenURL " + AGameUtils.moreAppsUrl, Do("tap MoreButton"));
		Do("tap PlayButton");
		Assert.True(On("CarSelection"));
		Assert.False(On("MainMenu"));
	}

	[Fact]
	public void RemoveAdsIsRefusedUntilThePurchaseSucceeds()
	{
		Menu();
		// Without a paid purchase, buying or restoring reports failure and saves nothing.
		Assert.Contains("not paid", Do("tap RemoveAdsButton"));
		Assert.Contains("nothing to restore", Do("tap RestoreButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("removeads"));
		Assert.True(On("RemoveAdsButton"));

		// A successful purchase event saves removeads = 1, hides the button and destroys the
		// banner and both interstitials.
		string printed = Capture(() => IAPPlugin.RaisePurchaseSuccessForTest("ads", "com.elrevel.removeads", 1f));
		Assert.Contains("removeads\t1", System.IO.File.ReadAllText(PlayerPrefs.FileName));
		Assert.False(On("RemoveAdsButton"));
		Assert.Contains("destroyBanner", printed);
		Assert.Contains("destroyAd " + MoPubAds._interstitialOnStartId, printed);
		Assert.Contains("destroyAd " + MoPubAds._interstitialOnGpEndId, printed);
	}

	[Fact]
	public void EscapeOpensTheExitDialogOverTheMenu()
	{
		Menu();
		Do("key Escape", "tap PlayButton");
		Assert.True(On("ExitDialog"));
		Assert.False(On("CarSelection"));
		Do("tap NoButton");
		Assert.False(On("ExitDialog"));
		Do("key Escape", "tap YesButton");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CarSelectionBrowsesTheCarsWithTheirStats()
	{
		Menu();
		Do("tap PlayButton", "tap NextButton", "tap NextButton", "tap NextButton");
		// Three Next taps reach the fourth car, whose stats and price are read in this order. It
		// is locked, and Next is hidden on the last car.
		Assert.Equal(new[] { "5000", "1240", "195", "30" }, new[] { Text("text_price"), Text("text_enginepower"), Text("text_enginespeed"), Text("text_steer") });
		Assert.True(On("LockSprite"));
		Assert.True(On("CarBuyButton"));
		Assert.False(On("NextButton"));
		Do("tap PrevButton");
		Assert.Equal("0", Text("text_price"));
		Assert.False(On("LockSprite"));
		Assert.False(On("CarBuyButton"));
		// Entered again, the screen shows the first car with its own spec and labels.
		Do("tap NextButton", "tap BackButton", "tap PlayButton");
		Assert.True(On("CarSpec1"));
		Assert.False(On("CarSpec4"));
		Assert.Equal(new[] { "0", "1000" }, new[] { Text("text_price"), Text("text_enginepower") });
	}

	[Fact]
	public void BuyingTakesThePriceOrShowsTheLockedDialog()
	{
		Menu("totalcash=4999");
		Do("tap PlayButton", "tap NextButton", "tap NextButton", "tap NextButton", "tap CarBuyButton");
		Assert.True(On("LockedDialog"));
		Assert.Equal(0, PlayerPrefs.GetInt("car3"));
		Do("tap LockedDialogOkButton");
		Assert.False(On("LockedDialog"));

		PlayerPrefs.SetInt("totalcash", 6000);
		Do("tap CarBuyButton");
		Assert.Contains("car3\t1", System.IO.File.ReadAllText(PlayerPrefs.FileName));
		// The 5000 price comes off the 6000 balance, so 1000 is saved and shown, and the car stays
		// unlocked as car3.
		Assert.Equal(1000, PlayerPrefs.GetInt("totalcash"));
		Assert.Equal("1000", Text("text_totalcash"));
		Assert.False(On("LockSprite"));
	}

	[Fact]
	public void SelectOpensLevelsForUnlockedCarsBackAndUnlockAllLeave()
	{
		Menu();
		Do("tap PlayButton", "tap NextButton", "tap NextButton", "tap NextButton", "tap SelectButton");
		Assert.True(On("LockedDialog"));
		// A locked car opens the locked dialog instead of the levels. The third car opens them and
		// sets selectedCarIndex to 2.
		Do("tap LockedDialogOkButton", "tap PrevButton", "tap SelectButton");
		Assert.True(On("LevelSelection"));
		Assert.Equal(2, GameConstants.selectedCarIndex);
		Do("tap BackButton", "tap BackButton");
		Assert.True(On("MainMenu"));
		Assert.Contains("[scene Store loaded]", Do("tap PlayButton", "tap UnlockAllButton"));
	}

	[Fact]
	public void LevelsOpenUpToTheProgressAndTheStripDrags()
	{
		Menu("unlockedlevels=2");
		Do("tap PlayButton", "tap SelectButton", "tap Level3");
		Assert.Equal("Level 3", Text("LevelText"));
		// Level3 is open with unlockedlevels = 2, and tapping it stores the zero-based levelNo 2.
		Assert.Equal(2, GameConstants.levelNo);
		Assert.Equal("2D/Level Selection/Levels/3-2", Get("Level3").GetComponent<SpriteRenderer>().sprite.name);
		// Locked levels get a LockedBg clone at their own position. Tapping one opens the locked
		// dialog and leaves levelNo unchanged.
		Assert.Equal(Get("Level4").transform.position, Get("Level4").transform.FindChild("LockedBg(Clone)").position);
		Do("tap Level4");
		Assert.True(On("LockedDialog"));
		Do("tap LockedDialogOkButton", "drag Levels -200", "drag Levels -2000");
		// Dragging the strip far left stops at x = -130 however far the drag goes.
		Assert.Equal(-130f, Get("Levels").transform.position.x, 3);
		Assert.Equal(2, GameConstants.levelNo);
		Do("tap BackButton");
		Assert.True(On("CarSelection"));
		Do("tap SelectButton", "tap FlyButton");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void TheUnlockedPrefOpensEveryLevelOnceTheScreenIsEnteredAgain()
	{
		Menu("unlocked=1");
		// The unlocked preference opens all levels only after the level screen is entered a second
		// time. Then Level12 can be tapped and no LockSprite tag remains.
		Do("tap PlayButton", "tap SelectButton", "tap BackButton", "tap SelectButton", "drag Levels -2000", "tap Level12");
		Assert.Equal("Level 12", Text("LevelText"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("LockSprite"));
	}

	[Fact]
	public void ModeSelectionStartsCareerOrFreeOrGoesBack()
	{
		Menu();
		Do("off MainMenu", "on ModeSelection", "tap ModeBackButton");
		Assert.True(On("MainMenu"));
		// The career button opens car selection, while the free button loads the Game scene at
		// once. Both set CurrentGameMode.
		Do("off MainMenu", "on ModeSelection", "tap CareerModeButton");
		Assert.True(On("CarSelection"));
		Assert.False(On("ModeSelection"));
		Assert.Equal(GameMode.CareerMode, GameConstants.CurrentGameMode);
		Do("off CarSelection", "on ModeSelection", "tap FreeModeButton");
		Assert.Equal(GameMode.FreeMode, GameConstants.CurrentGameMode);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionWorksAfterTheLastLevelIsWon()
	{
		Menu("unlockedlevels=12");
		// With all twelve levels unlocked, the last one can still be chosen without an exception.
		Do("tap PlayButton", "tap SelectButton", "drag Levels -2000", "tap Level12");
		Assert.Equal("Level 12", Text("LevelText"));
		Assert.Equal(0, Engine.exceptions);
	}
}
