/*
 * Plays the whole game through the Play helpers. Each test restarts it with Start, StartScreen or
 * Level, then feeds text commands to Program.Run: waits, key and touch input, button presses,
 * trigger entries and collisions. Between commands it checks scene objects, labels, sounds and the
 * game's singletons. Play.Run fails a test whenever a command writes "error: " to the log, so
 * every step also asserts that the game accepted it. All tests share one game and one captured
 * console, so Play disables parallel runs and each test opens with a helper that replaces the log
 * and restarts the scenes.
 */
using System.Collections.Generic;
using Framework.CameraControllers;
using Framework.CarMechanics;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>One test for each thing the game does, each played from the start.</summary>
public class GameTests
{
	[Fact]
	public void SplashGivesWayToTheStartScreenOverTheFieldAndEscapeQuits()
	{
		Start();
		// One second in, the splash is still up. By 2.5 seconds in total it has given way, the
		// same delay StartScreen waits.
		Run("wait 1");
		Assert.True(Shown("Splash"));
		Assert.False(Shown("StartGame"));

		Run("wait 1.5");
		Assert.False(Shown("Splash"));
		Assert.True(Shown("StartGame"));
		// Level 0 is the field scene behind the menus. gardenBed_5 belongs to that field, not to a
		// playable level.
		Assert.Equal(0, LevelManager.instance.currentLevel.levelNumber);
		Assert.NotNull(GameObject.Find("gardenBed_5"));
		Assert.False(Application.isQuitting);

		// Escape on the start screen sets the quitting flag in the same frame, with no wait.
		Run("key Escape down");
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void PlayOpensLevelSelectionOnceTheStartSoundHasPlayed()
	{
		StartScreen();
		// The more-games button only writes to the console here, so the captured log is the only
		// place to see it.
		Run("press StartGame MoreGamesButtonPressed");
		Assert.Contains("more games", Log.ToString());

		// The switch waits for the start sound. StartGame is still up 0.3 s after the press and
		// gone by 0.8 s, when LevelSelection shows.
		Run("press StartGame PlayButtonPressed");
		Assert.True(Playing("sound_StartGame"));
		Run("wait 0.3");
		Assert.True(Shown("StartGame"));

		Run("wait 0.5");
		Assert.False(Shown("StartGame"));
		Assert.True(Shown("LevelSelection"));
	}

	[Fact]
	public void LevelSelectionListsEveryLevelInOrderWithLocksAndStars()
	{
		StartScreen();
		// Two stars are stored for level 1 before the list opens, so its second star is lit and
		// its third is dim.
		PlayerPrefs.SetInt("level_1_stars", 2);
		Run("press StartGame PlayButtonPressed", "wait 1");

		var items = new List<Transform>();
		foreach (Transform item in GameObject.Find("LevelSelection/Grid").transform) items.Add(item);
		// The grid holds one item per level, 55 in all, in whatever child order the grid uses.
		Assert.Equal(55, items.Count);
		// Items are sorted by -y times 10000 plus x, so rows run top to bottom and positions left
		// to right within a row. For example, an item at y 0, x 300 keys to 300, while one a row
		// lower at y -80, x 0 keys to 800000 and comes after it. Labels must then read 1 to 55 in
		// that order.
		items.Sort((a, b) => (-a.localPosition.y * 10000 + a.localPosition.x).CompareTo(-b.localPosition.y * 10000 + b.localPosition.x));
		for (int i = 0; i < 55; i++)
			Assert.Equal((i + 1).ToString(), items[i].Find("Number").GetComponent<UILabel>().text);

		Assert.False(items[0].Find("Lock").gameObject.activeSelf);
		Assert.Equal("star_active", items[0].Find("Star2").GetComponent<UISprite>().spriteName);
		Assert.Equal("star_passive", items[0].Find("Star3").GetComponent<UISprite>().spriteName);
		Assert.False(items[1].Find("Lock").gameObject.activeSelf);
		// Levels 1 and 2 are open and level 3 is locked.
		Assert.True(items[2].Find("Lock").gameObject.activeSelf);

		// Pressing the locked third item loads nothing: the list stays up and the current level is
		// still 0.
		Run("press LevelSelection/Grid/03 OnClick");
		Assert.True(Shown("LevelSelection"));
		Assert.Equal(0, LevelManager.instance.currentLevel.levelNumber);

		// More games opens a web address through the log, and the advertisement button writes its
		// own name there.
		Run("press LevelSelection MoreGamesButtonPressed", "press LevelSelection AdvertisementButtonPressed");
		Assert.Contains("open url: https://", Log.ToString());
		Assert.Contains("AdvertisementButtonPressed", Log.ToString());

		Run("press LevelSelection BackButtonPressed");
		Assert.True(Shown("StartGame"));
		Assert.False(Shown("LevelSelection"));
	}

	[Fact]
	public void ChoosingALevelLoadsItWithTheHudAndARunningTimer()
	{
		StartScreen();
		// The 0.1 s wait after choosing is enough for the Loading screen to close and Gameplay to
		// show.
		Run("press StartGame PlayButtonPressed", "wait 1", "press LevelSelection/Grid/01 OnClick", "wait 0.1");

		Assert.Equal(1, LevelManager.instance.currentLevel.levelNumber);
		Assert.False(Shown("Loading"));
		Assert.True(Shown("Gameplay"));
		// The timer starts at 300 seconds and counts down in whole seconds, so two seconds later
		// it reads 298.
		Assert.Equal("time: 300s.", Label("Gameplay/Timer"));
		Assert.Equal(1f, GameObject.Find("Gameplay/Health").GetComponent<UIProgressBar>().value);
		// The connect button starts disabled because no trailer is touching yet.
		Assert.NotNull(GameObject.Find("Gameplay/ButtonConnectDisabled"));
		Assert.StartsWith("LEARN HOW TO PREPARE", Label("Gameplay/TutorialPanel/tutorialText"));
		Assert.NotNull(GameObject.Find("gardenBed_15"));
		// Level 1 has its own beds: gardenBed_15 exists, while the field's gardenBed_1 is gone.
		Assert.Null(GameObject.Find("gardenBed_1"));

		Run("wait 2");
		Assert.Equal("time: 298s.", Label("Gameplay/Timer"));
	}

	[Fact]
	public void PedalsGearAndWheelDriveTheCar()
	{
		Level(8);
		Transform car = CarCotroller.Instance.transform;
		// Holding the up arrow for one second passes 4 units of speed and moves the car more than
		// 2 along world z.
		Run("key UpArrow down", "wait 1", "key UpArrow up");
		Assert.True(CarCotroller.Instance.Speed > 4);
		Assert.True(car.position.z > 2);

		// Two seconds of brake bring the speed to exactly 0 rather than into reverse.
		Run("key DownArrow down", "wait 2", "key DownArrow up");
		Assert.Equal(0, CarCotroller.Instance.Speed);

		// The gear button flips IsForward and shows the backward indicator; accelerating then
		// gives a negative speed.
		Run("press Gameplay SwitchGear");
		Assert.False(CarCotroller.Instance.IsForward);
		Assert.NotNull(GameObject.Find("Gameplay/GearBackward"));
		Run("press Gameplay AcceleratePressed", "wait 0.5", "press Gameplay AccelerateReleased");
		Assert.True(CarCotroller.Instance.Speed < 0);
		// The test brakes to a stop and switches back to forward gear so the steering check starts
		// from rest going forwards.
		Run("press Gameplay BrakePressed", "wait 1", "press Gameplay BrakeReleased", "press Gameplay SwitchGear");

		// With the accelerator held, steering right for half a second turns the heading into 1 to
		// 90 degrees. Once the key is up, the heading must hold within three decimals for another
		// half second.
		Run("key UpArrow down", "key RightArrow down", "wait 0.5", "key RightArrow up", "wait 1");
		float heading = car.eulerAngles.y;
		Assert.InRange(heading, 1f, 90f);
		Run("wait 0.5");
		Assert.Equal(heading, car.eulerAngles.y, 3);

		// A finger on the wheel's rim (at 208, 180 on the screen, 72 pixels round) turns it left.
		Run("touch 0 began 208 252", "touch 0 moved 136 180", "wait 0.5");
		// The difference is wrapped into -180..180 so crossing 0/360 does not count as a large
		// turn. For example, a heading of 5 moving to 355 gives (355 - 5 + 540) % 360 - 180 = -10,
		// a 10 degree left turn.
		float turned = (car.eulerAngles.y - heading + 540) % 360 - 180;
		Assert.True(turned < -1);
	}

	[Fact]
	public void CamerasSwitchShowTheMirrorAndTheFreeCameraOrbits()
	{
		Level(8);
		GameObject back = GameObject.Find("Camera_Back");
		// Play starts on the back camera, with the mirror hidden.
		Assert.Equal("Camera_Back", CameraController.instance.CurrentCamera.name);
		Assert.Null(GameObject.Find("Gameplay/Mirror"));

		// SwitchCamera toggles between back and cabin views. The cabin view disables the back
		// camera and shows the mirror; a second press re-enables the back camera.
		Run("press Gameplay SwitchCamera");
		Assert.Equal("Camera_Cabin", CameraController.instance.CurrentCamera.name);
		Assert.False(back.GetComponent<Camera>().enabled);
		Assert.NotNull(GameObject.Find("Gameplay/Mirror"));
		Run("press Gameplay SwitchCamera");
		Assert.True(back.GetComponent<Camera>().enabled);

		// The free camera reuses Camera_Back, switching its SmoothFollow off and its MouseOrbit
		// on.
		Run("press Gameplay SwitchCameraFree");
		Assert.False(back.GetComponent<SmoothFollow>().enabled);
		Assert.True(back.GetComponent<MouseOrbit>().enabled);
		Assert.NotNull(GameObject.Find("Gameplay/FreeCamOn"));
		Run("wait 0.1");
		float yaw = back.transform.eulerAngles.y;
		// Program.Show returns a text picture of the view, so the drag must change both the yaw
		// and that picture.
		string view = Program.Show();
		// A 60 pixel horizontal drag must move the yaw by at least a rounding step of one decimal.
		Run("touch 0 began 700 400", "touch 0 moved 760 400");
		Assert.NotEqual(yaw, back.transform.eulerAngles.y, 1);
		Assert.NotEqual(view, Program.Show());

		// SwitchCamera while the free camera is on restores following, not the cabin.
		Run("press Gameplay SwitchCamera");
		Assert.True(back.GetComponent<SmoothFollow>().enabled);
		Assert.False(back.GetComponent<MouseOrbit>().enabled);
		Assert.NotNull(GameObject.Find("Gameplay/FreeCamOff"));
	}

	[Fact]
	public void TouchingAConnectorOffersConnectAndTheZoneAllowsDisconnect()
	{
		Level(8);
		GameObject trailer = GameObject.Find("state_1");
		// Touching the connector of trailer state_1 moves the hitch to canConnect and swaps in the
		// live connect button.
		Run("trigger enter Connector state_1/children_connector", "wait 1");
		Assert.Equal(TrailerConnectorState.canConnect, CarConnector.instance.CurrentState);
		Assert.NotNull(GameObject.Find("Gameplay/ButtonConnect"));

		// Connecting parents the trailer under the car and hides the trailer's tooltip.
		Run("press Gameplay ConnectButtonPressed");
		Assert.Equal(TrailerConnectorState.connected, CarConnector.instance.CurrentState);
		Assert.Equal(CarCotroller.Instance.transform, trailer.transform.parent);
		Assert.False(trailer.transform.Find("Tooltip").gameObject.activeSelf);

		// Inside that trailer's parking zone the hitch offers disconnect.
		Run("trigger enter Connector Parking_state_1/TrailerZone", "wait 1");
		Assert.Equal(TrailerConnectorState.canDisconnect, CarConnector.instance.CurrentState);
		Assert.NotNull(GameObject.Find("Gameplay/ButtonDisconnect"));

		// Disconnecting clears the trailer's parent, shows the tooltip again and returns the hitch
		// to none.
		Run("press Gameplay DisconnectButtonPressed");
		Assert.Equal(TrailerConnectorState.none, CarConnector.instance.CurrentState);
		Assert.Null(trailer.transform.parent);
		Assert.True(trailer.transform.Find("Tooltip").gameObject.activeSelf);
	}

	[Fact]
	public void TheMatchingTrailerMovesALevelsBedsOnAndTheyAreCounted()
	{
		Level(8);
		int[] beds = { 15, 21, 17, 23 };
		// Level 8 has four beds, 15, 21, 17 and 23; beds outside that set, such as 16, are not in
		// the scene.
		Assert.Equal(4, GardenBedGen.instance.GetCountOfBeds());
		Assert.Null(GameObject.Find("gardenBed_16"));

		// Trailer state_1 is the wrong tool for a fresh bed, so bed 15 keeps its state_0 crop and
		// nothing is counted.
		Run("trigger enter gardenBed_15 state_1", "wait 0.1");
		Assert.NotNull(GameObject.Find("gardenBed_15/Corn_state_0(Clone)"));
		Assert.Equal(0, GardenBedGen.instance.GetCountOfFinishOneStateBed());

		// The matching state_0 trailer swaps the crop to state_1 and adds a LevelUp effect,
		// leaving 15 children on the bed.
		Run("trigger enter gardenBed_15 state_0", "wait 0.1");
		Transform bed = GameObject.Find("gardenBed_15").transform;
		Assert.Equal(15, bed.childCount);
		Assert.NotNull(bed.Find("LevelUp(Clone)"));
		Assert.NotNull(bed.Find("Corn_state_1(Clone)"));
		Assert.Null(bed.Find("Corn_state_0(Clone)"));
		// Bed 15 alone going through the later trailers leaves the counter at 0 and the first
		// round unflagged while the other beds are untouched.
		Run("trigger enter gardenBed_15 state_1", "trigger enter gardenBed_15 state_2", "trigger enter gardenBed_15 state_3");
		Assert.Equal(0, GardenBedGen.instance.GetCountOfFinishOneStateBed());
		Assert.False(GardenBedGen.instance.isFirstState);

		// Bed 15 is skipped because it has already been through every stage.
		for (int stage = 0; stage < 4; stage++)
			foreach (int n in beds)
				if (n != 15) Run("trigger enter gardenBed_" + n + " state_" + stage);
		// 16 is four beds times four stages. Every bed ends on the state_4 crop.
		Assert.Equal(16, GardenBedGen.instance.GetCountOfFinishOneStateBed());
		Assert.True(GardenBedGen.instance.AllBedsFinished);
		Assert.NotNull(GameObject.Find("gardenBed_23/Corn_state_4(Clone)"));
	}

	[Fact]
	public void TaggedToolsMoveAGardenbedViewOnAfterTwoSeconds()
	{
		Level(8);
		// A trailer tag staying on the Gardenbed view starts its two-second change: the Changing
		// mark shows first.
		Run("trigger stay Gardenbed state_0");
		Assert.NotNull(GameObject.Find("Gardenbed/Changing"));
		// The next need appears only after two seconds: not at 1.9 s, but by 2.1 s.
		Run("wait 1.9");
		Assert.Null(GameObject.Find("Gardenbed/NeedSeed"));
		Run("wait 0.2");
		Assert.NotNull(GameObject.Find("Gardenbed/NeedSeed"));
		Assert.Null(GameObject.Find("Gardenbed/Changing"));

		for (int stage = 1; stage < 4; stage++)
		{
			Assert.False(LevelController.Instance.GardenBedManager.IsAllGardenBedsReady);
			// Each later tool needs its own 2.1 s wait. The manager reports all beds ready only
			// after the fourth.
			Run("trigger stay Gardenbed state_" + stage, "wait 2.1");
		}
		Assert.NotNull(GameObject.Find("Gardenbed/Finished"));
		Assert.True(LevelController.Instance.GardenBedManager.IsAllGardenBedsReady);
	}

	[Fact]
	public void TutorialPromptsFollowThePlayerAndItsGoalEndsTheLevel()
	{
		Level(2);
		// Level 2 opens on the join-trailer prompt and has no state_1 trailer or highlight marker.
		Assert.StartsWith("FOR JOIN THE TRAILER", Label("Gameplay/TutorialPanel/tutorialText"));
		Assert.Null(GameObject.Find("state_1"));
		Assert.Null(GameObject.Find("HighLighPos_state_0(Clone)"));

		// Connecting the state_0 trailer moves the tutorial prompt on to preparing the beds.
		Run("trigger enter Connector state_0/children_connector", "press Gameplay ConnectButtonPressed");
		Assert.Equal("GOOD! PREPARE ALL GARDEN BEDS", Label("Gameplay/TutorialPanel/tutorialText"));

		// Preparing all four beds of level 2 shows the winning prompt. Victory follows three
		// seconds later: hidden at 2.9 s, shown at 3.1 s.
		Run("trigger enter gardenBed_15 state_0", "trigger enter gardenBed_17 state_0", "trigger enter gardenBed_27 state_0", "trigger enter gardenBed_29 state_0");
		Assert.Equal("EXCELLENT ! YOU ARE WINNER. ", Label("Gameplay/TutorialPanel/tutorialText"));
		Run("wait 2.9");
		Assert.False(Shown("Victory"));
		Run("wait 0.2");
		Assert.True(Shown("Victory"));
		Assert.False(Shown("Gameplay"));
	}

	[Fact]
	public void ParkingAfterEveryBedIsFinishedWinsSavesStarsAndUnlocksTheNextLevel()
	{
		Level(8);
		// Parking before the beds are finished does not win.
		Run("trigger stay FrontTrigger ParkingZone");
		Assert.False(Shown("Victory"));

		FinishAllBeds(15, 21, 17, 23);
		Run("trigger stay FrontTrigger ParkingZone", "wait 0.5");
		// A clean run earns three stars, drawn on the Victory screen within half a second.
		Assert.Contains("Star3", Program.Show());

		Run("press Victory RestartButtonPressed", "wait 0.1");
		FinishAllBeds(15, 21, 17, 23);
		// A 250 hit halves the health bar, which drops the result to two stars.
		Run("collide Car Obstacle 250", "trigger stay FrontTrigger ParkingZone");
		Assert.True(Shown("Victory"));
		// The stored stars stay at the best earlier result of three. Winning level 8 unlocks level
		// 9 only, and level 10 stays locked.
		Assert.Equal(3, LevelManager.instance.GetAllLevels()[8].starsCount);
		Assert.False(LevelManager.instance.GetAllLevels()[9].isLoked);
		Assert.True(LevelManager.instance.GetAllLevels()[10].isLoked);
		Run("wait 0.5");
		Assert.Contains("Star2", Program.Show());
		Assert.DoesNotContain("Star3", Program.Show());

		Level(55);
		// Level 55 is the last. Parking after its twenty beds shows GameWin instead of Victory,
		// and the back trigger counts as parking too.
		FinishAllBeds(1, 8, 15, 22, 29, 36, 6, 11, 16, 21, 26, 31, 3, 4, 33, 34, 13, 19, 18, 24);
		Run("trigger stay BackTrigger ParkingZone");
		Assert.True(Shown("GameWin"));
		Assert.False(Shown("Victory"));
		Assert.Equal(3, LevelManager.instance.GetAllLevels()[55].starsCount);
	}

	[Fact]
	public void HitsLowerTheHealthBarAndACrashOrTheClockEndsInGameOver()
	{
		Level(8);
		// A force of 250 leaves the health bar at half.
		Run("collide Car Obstacle 250", "wait 1");
		Assert.Equal(0.5f, GameObject.Find("Gameplay/Health").GetComponent<UIProgressBar>().value, 3);
		Assert.False(Shown("Gameover"));
		// Another 260 runs the health out and switches straight to Gameover.
		Run("collide Car Obstacle 260");
		Assert.True(Shown("Gameover"));
		Assert.False(Shown("Gameplay"));

		Start();
		Run("wait 2.5", "press StartGame PlayButtonPressed", "wait 1", "press LevelSelection LevelSelected 8");
		// The time limit is cut to 3 s after the level loads. The label reads 1 s at 2.9 s, and
		// Gameover comes only past 3 s.
		LevelController.Instance.secondsForLevel = 3;
		Run("wait 2.9");
		Assert.Equal("time: 1s.", Label("Gameplay/Timer"));
		Run("wait 0.2");
		Assert.True(Shown("Gameover"));
	}

	[Fact]
	public void PauseFreezesGameTimeAndItsButtonsLeaveIt()
	{
		Level(8);
		// Pausing hides Gameplay and stops Time.time. The up arrow is then ignored and speed stays
		// 0.
		Run("press Gameplay PauseButtonPressed");
		Assert.True(Shown("Pause"));
		Assert.False(Shown("Gameplay"));
		float time = Time.time;
		Run("key UpArrow down", "wait 3", "key UpArrow up");
		Assert.Equal(time, Time.time);
		Assert.Equal(0, CarCotroller.Instance.Speed);

		Run("press Pause ContinueButtonPressed", "wait 1");
		Assert.True(Shown("Gameplay"));
		// The timer ignores the paused stretch, so one second after continuing it reads 299.
		Assert.Equal("time: 299s.", Label("Gameplay/Timer"));

		time = Time.time;
		// Losing focus opens the same pause screen and freezes time too.
		Run("focus off", "wait 1");
		Assert.True(Shown("Pause"));
		Assert.Equal(time, Time.time);
		// Restarting from pause reloads the level with full health, even after a hit taken while
		// paused.
		Run("collide Car Obstacle 100", "press Pause RestartButtonPressed", "wait 0.1");
		Assert.True(Shown("Gameplay"));
		Assert.Equal(100, CollisionDetector.instance.carHealth);

		Run("press Gameplay PauseButtonPressed", "press Pause LevelSelectButtonPressed");
		Assert.True(Shown("LevelSelection"));
		// Leaving the pause for level selection puts the time scale back to 1.
		Assert.Equal(1, Time.timeScale);

		Level(8);
		Run("press Gameplay PauseButtonPressed", "press Pause MenuButtonPressed");
		Assert.True(Shown("StartGame"));
		Assert.False(Shown("Pause"));
	}

	[Fact]
	public void VictoryGameOverAndGameWinButtonsGoWhereTheySay()
	{
		Level(1);
		// Level 1 has two beds, 15 and 16. Victory shows about three seconds after they are
		// prepared, so 3.1 s is waited.
		Run("trigger enter gardenBed_15 state_0", "trigger enter gardenBed_16 state_0", "wait 3.1");
		Run("press Victory NextLevelButtonPressed", "wait 0.1");
		Assert.Equal(2, LevelManager.instance.currentLevel.levelNumber);
		Assert.True(Shown("Gameplay"));
		// OnTutorialFinish ends a level as won without playing it, bringing up Victory for the
		// next button.
		LevelController.Instance.OnTutorialFinish();
		Run("press Victory RestartButtonPressed", "wait 0.1");
		Assert.Equal(2, LevelManager.instance.currentLevel.levelNumber);
		Assert.True(Shown("Gameplay"));
		LevelController.Instance.OnTutorialFinish();
		Run("press Victory LevelSelectButtonPressed");
		Assert.True(Shown("LevelSelection"));
		Assert.False(Shown("Victory"));

		Level(8);
		LevelController.Instance.OnTutorialFinish();
		Run("press Victory MenuButtonPressed");
		Assert.True(Shown("StartGame"));

		Level(8);
		// A 600 hit ends the level at once. More games leaves the Gameover screen up, so Restart
		// can follow.
		Run("collide Car Obstacle 600", "press Gameover MoreGamesButtonPressed", "press Gameover RestartButtonPressed", "wait 0.1");
		Assert.True(Shown("Gameplay"));
		Assert.Equal(8, LevelManager.instance.currentLevel.levelNumber);
		Run("collide Car Obstacle 600", "press Gameover LevelSelectButtonPressed");
		Assert.True(Shown("LevelSelection"));
		Assert.False(Shown("Gameover"));

		Level(55);
		// Finishing level 55 leads to GameWin, whose main-menu button returns to level selection.
		LevelController.Instance.OnTutorialFinish();
		Run("press GameWin MainMenuButtonPressed");
		Assert.True(Shown("LevelSelection"));
		Assert.False(Shown("GameWin"));
	}

	[Fact]
	public void EachScreenStartsAndStopsItsSoundsAndMusic()
	{
		StartScreen();
		Run("press StartGame PlayButtonPressed", "wait 1");
		Assert.True(Playing("music_Menu"));
		Run("press LevelSelection LevelSelected 8", "wait 0.1");
		// Loading a level swaps menu music for gameplay music and starts the engine sound.
		Assert.False(Playing("music_Menu"));
		Assert.True(Playing("music_Gameplay"));
		Assert.True(Playing("sound_Engine"));

		// The accelerate sound runs only while the pedal is held.
		Run("press Gameplay AcceleratePressed");
		Assert.True(Playing("sound_Accelerate"));
		Run("press Gameplay AccelerateReleased");
		Assert.False(Playing("sound_Accelerate"));

		// Ending the level stops the gameplay music and plays the victory sound.
		LevelController.Instance.OnTutorialFinish();
		Assert.False(Playing("music_Gameplay"));
		Assert.True(Playing("sound_Victory"));

		Level(8);
		Run("collide Car Obstacle 600");
		Assert.True(Playing("sound_GameOver"));
	}

	[Fact]
	public void TheCarLoadsAtTheLoadingPointAndUnloadsAtTheUnloadingPoint()
	{
		Level(8);
		GameObject carCargo = GameObject.Find("Car/Cargo");
		Assert.Null(carCargo);
		// Loading moves the Cargo object from the loading point onto the car and marks the car
		// loaded.
		Run("trigger enter Car LoadingPoint");
		Assert.NotNull(GameObject.Find("Car/Cargo"));
		Assert.Null(GameObject.Find("LoadingPoint/Cargo"));
		Assert.True(CarCargoContainer.Instance.isLoaded);

		// Unloading moves it on to the unloading point, which then reports itself full.
		Run("trigger enter Car UnloadingPoint");
		Assert.Null(GameObject.Find("Car/Cargo"));
		Assert.NotNull(GameObject.Find("UnloadingPoint/Cargo"));
		Assert.True(CarUnloadingPoint.instance.Full);
	}

	/// <summary>
	/// An event type carrying one number, so the order of deliveries can be checked.
	/// </summary>
	class Ping : EventBase<Ping>
	{
		public int value;
	}

	[Fact]
	public void EventsAreQueuedUntilEventsUpdaterRunsOrSentAtOnce()
	{
		Start();
		var got = new List<int>();
		Events.EventDelegate<Ping> handler = e => got.Add(e.value);
		Events.Subscribe(handler);

		// Call only queues the event. Nothing arrives until a frame runs, here within 0.02 s.
		Events.Call(new Ping { value = 1 });
		Assert.Empty(got);
		Run("wait 0.02");
		Assert.Equal(new[] { 1 }, got);

		// CallSync delivers immediately, in the same call.
		Events.CallSync(new Ping { value = 2 });
		Assert.Equal(new[] { 1, 2 }, got);

		// After Unsubscribe, a queued event reaches no one even after a frame.
		Events.Unsubscribe(handler);
		Events.Call(new Ping { value = 3 });
		Run("wait 0.02");
		Assert.Equal(new[] { 1, 2 }, got);
	}

	[Fact]
	public void DownloadHeadersKeepTheirNameIdAndType()
	{
		// Constructors that leave out the id get -1. Leaving out the type gives Unknown, which
		// differs from the explicit None passed in the other two.
		var full = new DownloadHeader("level pack", 7, DownloadType.None);
		var typed = new DownloadHeader("music", DownloadType.None);
		var plain = new DownloadHeader("art");
		Assert.Equal(("level pack", 7, DownloadType.None), (full.name, full.Id, full.type));
		Assert.Equal(("music", -1, DownloadType.None), (typed.name, typed.Id, typed.type));
		Assert.Equal(("art", -1, DownloadType.Unknown), (plain.name, plain.Id, plain.type));
	}

	[Fact]
	public void SceneryTurnsBobsAndTheLevelUpEffectGoesAfterFiveSeconds()
	{
		Level(8);
		Transform blades = GameObject.Find("Windmill/Blades").transform;
		// Turning on xPingPong makes the windmill bob as well as spin.
		GameObject.Find("Windmill").GetComponent<InfinityRotator>().xPingPong = true;
		Transform bird = GameObject.Find("Bird").transform;
		Run("trigger enter gardenBed_15 state_0", "wait 0.1");
		Transform marker = GameObject.Find("gardenBed_15/AnimatedStateVisualizer_state_1(Clone)").transform;
		float yaw = blades.eulerAngles.y, birdY = bird.position.y, markerY = marker.position.y;
		Run("wait 0.5");
		// The blades turn 90 degrees a second, so half a second adds 45.
		Assert.Equal(yaw + 45, blades.eulerAngles.y, 0);
		Assert.NotEqual(birdY, bird.position.y, 2);
		Assert.NotEqual(markerY, marker.position.y, 2);

		Assert.Contains("gardenBed_15: ground_patch, LevelUp,", Program.Show());
		// The LevelUp effect appeared about 0.1 s before the first reading and is gone after five
		// seconds. By then the blades have made 450 degrees, which is 90 modulo 360.
		Run("wait 4.5");
		Assert.DoesNotContain("LevelUp", Program.Show());
		Assert.Equal((yaw + 90) % 360, blades.eulerAngles.y, 0);
	}
}
