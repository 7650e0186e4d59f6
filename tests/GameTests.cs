/*
 * Plays whole levels through the session helpers and checks the game flow: car placement and
 * lives, paying objectives, mission success and failure, the countdown, traffic hits, pause, the
 * menu buttons and the rate-us prompt. Game takes a zero-based level index, then a car index, a
 * mode and "key=value" preference strings. So Game(4, 1) shows "Level 5" and turns on PoliceCar2.
 * Most tests wait 4 s before acting, and many finish by checking that Engine.exceptions stayed at
 * zero.
 */
using UnityEngine;
using Xunit;
using static Session;

public class GameTests
{
	/// <summary>
	/// The Arrow script's target is the objective the player is pointed to next.
	/// </summary>
	static Transform ArrowTarget() { return Script<Arrow>("Arrow").target; }

	[Fact]
	public void LevelStartPlacesTheChosenCarWithLivesByLevel()
	{
		Game(4, 1, GameMode.FreeMode, "totalcash=500");
		Assert.True(On("PoliceCar2"));
		Assert.False(On("PoliceCar1"));
		Assert.Equal(Get("CarPoint5").transform.position.x, Get("PoliceCar2").transform.position.x);
		Assert.Equal(Get("CarPoint5").transform.position.z, Get("PoliceCar2").transform.position.z);
		Assert.Equal("Level 5", Text("LevelNo"));
		Assert.Equal("500", Text("text_gamecash"));
		Assert.Equal("Pick The Police Partner", Text("text_current"));
		Assert.Equal(Get("PickUp5").transform, ArrowTarget());
		Assert.True(On("TotalTraffic"));
		// Lives fall as levels rise: indexes 1, 5 and 9 start with 3, 2 and 1. Level index 0 hides
		// the lives label and the traffic.
		foreach (var level in new[] { (1, "3"), (5, "2"), (9, "1") })
		{
			Game(level.Item1);
			Assert.Equal(level.Item2, Text("LivesText"));
		}
		Game(0);
		Assert.False(On("LivesText"));
		Assert.False(On("TotalTraffic"));
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void PickRepairRefuelAndThiefEachPayAndShowTheNextObjective()
	{
		Game(11);
		Do("wait 4", "goto PickUp12", "wait 1");
		Assert.False(On("Partner12"));
		Assert.Equal(Get("PoliceCar1").transform, Get("Partner12").transform.parent);
		// Cash on the last level adds up step by step: the pickup pays 90, the repair brings it to
		// 290, the refuel to 350 and the thief to 690.
		Assert.Equal("90", Text("text_gamecash"));
		Assert.Equal("Fix the Police Car at Service station", Text("text_next"));
		Assert.Equal(Get("RepairShop1").transform, ArrowTarget());

		Do("wait 5", "goto RepairShop1", "wait 2");
		Transform car = Get("PoliceCar1").transform;
		// At the repair shop the car is put at z = 118 with its throttle set to zero.
		Assert.Equal(118f, car.position.z, 1);
		Assert.Equal(0f, Script<CarDriving>("PoliceCar1").throttle);
		Assert.Equal("290", Text("text_gamecash"));
		Assert.Equal("Now Refuel the Police Car.", Text("text_next"));

		Do("wait 5", "goto PetrolPump1", "wait 1");
		// Refuelling moves the car onto pumpPoint in x and z.
		Assert.Equal(Get("pumpPoint").transform.position.x, car.position.x);
		Assert.Equal(Get("pumpPoint").transform.position.z, car.position.z);
		Assert.Equal("350", Text("text_gamecash"));
		Assert.Equal(Get("ThiefCar3").transform, ArrowTarget());

		Do("wait 6", "goto ThiefCar3");
		Assert.Equal("690", Text("text_gamecash"));
		Assert.False(Script<Way_Points>("ThiefCar3").follow);
		Assert.True(GameConstants.isMissionCompleted);
		// On the last level Next stays hidden and the dialog still pauses the game.
		Do("wait 16");
		Assert.True(On("GameOverDialog"));
		Assert.False(On("NextButton"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void ThePartnerIsDroppedAtTheMall()
	{
		Game(3);
		Do("wait 4", "goto PickUp4", "wait 6", "goto ShoppingMall1", "wait 1");
		// Picking up and then dropping the partner at the mall leaves 200 in cash, and the partner
		// stays on, more than 10 units from the car.
		Assert.Equal("200", Text("text_gamecash"));
		Assert.True(On("Partner4"));
		Assert.True(Vector3.Distance(Get("Partner4").transform.position, Get("PoliceCar1").transform.position) > 10f);
		Assert.False(On("ShoppingMalls"));
	}

	[Fact]
	public void TheBankPaysItsCash()
	{
		Game(11);
		Do("wait 4");
		// NextPoint is called directly with the bank transform and 8, with no drive to the bank.
		// After that, the cash reads 250 and the arrow moves on to the repair shop.
		Script<PickPoint>("Level12").NextPoint(Get("Bank1").transform, 8);
		Do("wait 1");
		Assert.Equal("250", Text("text_gamecash"));
		Assert.True(Script<PickPoint>("Level12").isMoneyBagPickedByCar);
		Assert.False(On("Banks"));
		Assert.Equal(Get("RepairShop1").transform, ArrowTarget());
	}

	[Fact]
	public void MissionCompleteSavesProgressAndShowsSuccessAndRateUs()
	{
		Game(0, 0, GameMode.CareerMode, "totalcash=100", "rateus=2");
		Do("wait 4", "goto PickUp1", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedlevels"));
		// Saved total cash is the starting 100 plus this run's 90. Unlocked levels goes from 0 to
		// 1 for the won first level.
		Assert.Equal(190, PlayerPrefs.GetInt("totalcash"));
		Assert.False(On("ChaseAnimation"));
		Assert.True(On("GameOverDialog"));
		Assert.True(On("caption_levelcomplete"));
		Assert.Equal("90", Text("text_cash"));
		Assert.Equal("190", Text("text_totalcash"));
		// The time shows minutes and seconds without zero padding.
		Assert.Equal("0:4", Text("text_time"));
		Assert.True(On("RateUsDialog"));
		// Each shown rate-us prompt raises the saved rateus count by one, here from 2 to 3.
		Assert.Equal(3, PlayerPrefs.GetInt("rateus"));
		Assert.Equal(0, Engine.exceptions);

		// Levels 1 to 5 end at once and hide the traffic.
		Game(1);
		Do("wait 4", "goto PetrolPump1", "wait 7", "goto PickUp2", "wait 1");
		Assert.True(On("GameOverDialog"));
		Assert.False(On("TotalTraffic"));
	}

	[Fact]
	public void TheChaseAnimationPlaysFromTheSixthLevel()
	{
		Game(5, 2);
		Do("wait 4", "goto ThiefCar2", "wait 4.1");
		Assert.True(On("ChaseAnimation"));
		// From the sixth level a thief catch plays the chase in slow motion at time scale 0.3,
		// with car index 2 shown as Car301. The game-over dialog only comes after the chase ends.
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(On("Car301"));
		Assert.False(On("Car101"));
		Assert.False(On("GameOverDialog"));
		Do("wait 10");
		Assert.False(On("ChaseAnimation"));
		Assert.True(On("GameOverDialog"));
		Assert.False(On("RateUsDialog"));
	}

	[Fact]
	public void TheCountdownRunsOutIntoTheFailedDialog()
	{
		Game(1);
		// The countdown label uses the same unpadded minutes:seconds form. About 306 s in, the
		// game is over, and the failed dialog follows about 3 s after the time-up object.
		Assert.Equal("5:1", Text("text_gametime"));
		Do("wait 10.5");
		Assert.Equal("4:55", Text("text_gametime"));
		Do("wait 295.1");
		Assert.True(GameConstants.isGameOver);
		Assert.True(On("timeupObject"));
		Do("wait 3");
		Assert.True(On("GameOverDialog"));
		Assert.True(On("caption_failed"));
		Assert.False(On("NextButton"));
	}

	[Fact]
	public void TrafficHitsCostLivesUntilTheCarCrashes()
	{
		Game(1);
		Do("wait 4", "goto TrafficCar1");
		// Right after a hit, a second hit costs no life. Hits spaced 5 s apart each cost one, so
		// the three lives run out and the crashed state stops the car.
		Assert.Equal("2", Text("LivesText"));
		Do("goto TrafficCar2");
		Assert.Equal("2", Text("LivesText"));
		Do("wait 5", "goto TrafficCar3", "wait 5", "goto TrafficCar1");
		Assert.Equal("0", Text("LivesText"));
		Assert.True(On("crashedObject"));
		Assert.True(Script<CarDriving>("PoliceCar1").isStopped);
		Do("wait 3");
		Assert.True(On("GameOverDialog"));

		Game(9);
		// On level index 9 the only life goes on the first hit, which ends the game at once.
		Do("wait 4", "goto TrafficCar1");
		Assert.Equal("0", Text("LivesText"));
		Assert.True(GameConstants.isGameOver);

		// The cooldown after the hit that pauses the car also ends.
		Game(1, 0, GameMode.FreeMode);
		Do("wait 4", "goto TrafficCar1", "wait 5", "goto TrafficCar2", "wait 5", "goto TrafficCar3", "wait 5", "goto TrafficCar1");
		Assert.Equal("2", Text("LivesText"));
		Game(5, 0, GameMode.FreeMode);
		Do("wait 4", "goto TrafficCar1", "wait 5", "goto TrafficCar2", "wait 5", "goto TrafficCar3");
		Assert.Equal("1", Text("LivesText"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeGoesOn()
	{
		Game(1);
		Do("wait 3.5", "tap PauseButton");
		Assert.True(On("PauseDialog"));
		// Pause sets the time scale to 0 and hides the Controller, and resume restores both.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(On("Controller"));
		Do("tap ResumeButton");
		Assert.False(On("PauseDialog"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(On("Controller"));
	}

	[Fact]
	public void HomeRestartAndNextLeaveTheLevel()
	{
		Game(1);
		// Leaving for home shows the end-of-gameplay interstitial, which appears in the printed
		// output, and resets lastLevelIndex.
		Assert.Contains("showAd " + MoPubAds._interstitialOnGpEndId, Do("wait 4", "tap PauseButton", "tap HomeButton"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, GameConstants.lastLevelIndex);

		Game(1);
		Do("wait 4", "tap PauseButton");
		Assert.Contains("[scene Game loaded]", Do("tap RestartButton"));
		Assert.Equal(1, GameConstants.levelNo);
		Assert.Equal(1f, Time.timeScale);

		Game(0);
		Do("wait 4", "goto PickUp1", "wait 6", "tap NextButton");
		Assert.Equal("Level 2", Text("LevelNo"));
		Game(0);
		Do("wait 4", "goto PickUp1", "wait 6", "tap MenuButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Leaving through the menu after winning level 1 keeps lastLevelIndex at 1, while home
		// from a pause resets it to 0.
		Assert.Equal(1, GameConstants.lastLevelIndex);
	}

	[Fact]
	public void SirenAndHeadlightsToggleWithTheirSprites()
	{
		Game(1);
		Do("tap SirenButton");
		Assert.True(Script<AudioSource>("SirenS").isPlaying);
		Assert.Equal("2D/Game Play/siren", Script<SpriteRenderer>("SirenButton").sprite.name);
		Do("tap SirenButton");
		Assert.False(Script<AudioSource>("SirenS").isPlaying);
		Assert.Equal("2D/Game Play/siren2", Script<SpriteRenderer>("SirenButton").sprite.name);
		Do("tap headLightsButton");
		Assert.False(On("HeadLight"));
		Assert.Equal("2D/Game Play/light2", Script<SpriteRenderer>("headLightsButton").sprite.name);
		Do("tap headLightsButton");
		Assert.True(On("HeadLight"));
		Assert.Equal("2D/Game Play/light", Script<SpriteRenderer>("headLightsButton").sprite.name);
	}

	[Fact]
	public void RateUsOpensTheStoreAndPostponesOrClosesLater()
	{
		Game(0, 0, GameMode.CareerMode, "rateus=2");
		Do("wait 4", "goto PickUp1", "wait 6");
		// While the rate-us dialog is up, the end dialog's buttons have their colliders turned
		// off. Closing the dialog turns them back on.
		Assert.False(Get("MenuButton").GetComponent<BoxCollider>().enabled);
		Assert.Contains("OpenURL " + AGameUtils.rateUsUrl, Do("tap RateUsButton"));
		Assert.False(On("RateUsDialog"));
		// Rating saves -10000, while rating later only adds one to the count, here from 4 to 5.
		Assert.Equal(-10000, PlayerPrefs.GetInt("rateus"));
		Assert.True(Get("MenuButton").GetComponent<BoxCollider>().enabled);

		Game(0, 0, GameMode.CareerMode, "rateus=4");
		Do("wait 4", "goto PickUp1", "wait 6", "tap RateLaterButton");
		Assert.False(On("RateUsDialog"));
		Assert.Equal(5, PlayerPrefs.GetInt("rateus"));
		Assert.True(Get("NextButton").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void FreeModeHasNoCountdownAndNoFailure()
	{
		Game(9, 0, GameMode.FreeMode);
		Do("wait 4", "goto TrafficCar1", "wait 310");
		// Free mode shows an empty countdown label and never fails, even after 310 s and a traffic
		// hit.
		Assert.Equal("", Text("text_gametime"));
		Assert.False(GameConstants.isGameOver);
		Assert.False(On("GameOverDialog"));
	}

	[Fact]
	public void TheCashLabelShowsThisRunsCashInFreeMode()
	{
		Game(0, 0, GameMode.FreeMode, "totalcash=500");
		Do("wait 4", "goto PickUp1");
		// In free mode the cash label shows this run's 90, not the saved 500.
		Assert.Equal("90", Text("text_gamecash"));
	}

	[Fact]
	public void NextOnTheLastLevelStaysOnIt()
	{
		Game(11);
		// The listener is called directly on the last level, and Capture returns what the call
		// prints.
		Capture(() => Script<Game>("PoliceCar1").NextButtonClickListener(null));
		Do("wait 0.1");
		Assert.Equal(11, GameConstants.levelNo);
		Assert.Equal("Level 12", Text("LevelNo"));
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void AThiefCarInFrontOfTheCarStops()
	{
		Game(5);
		Do("wait 6");
		Assert.False(Script<Way_Points>("ThiefCar2").follow);
		// Without any driving, the thief car stops between x 196 and 198, in front of the police
		// car, and counts as caught.
		Assert.InRange(Get("ThiefCar2").transform.position.x, 196f, 198f);
		Assert.True(Script<DetectThiefScript>("PoliceCar1").isThiefCaught);
	}

	[Fact]
	public void ReplayingALevelSavesTheCashButNotALowerProgress()
	{
		Game(0, 0, GameMode.CareerMode, "unlockedlevels=3", "totalcash=100");
		Do("wait 4", "goto PickUp1", "wait 4.1");
		// The saved file holds the new total cash, but a replayed level never lowers unlocked
		// levels from 3.
		Assert.Contains("totalcash\t190", System.IO.File.ReadAllText(PlayerPrefs.FileName));
		Assert.Equal(3, PlayerPrefs.GetInt("unlockedlevels"));
	}
}
