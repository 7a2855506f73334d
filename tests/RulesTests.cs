/*
 * Checks single rules under the game: the hitch's state changes, which collisions and parkings
 * count, cargo limits, bed rounds, the garden bed view's timer, event-system errors and reentry,
 * tutorial steps, steering-wheel angles, stars and locks, and ending a level once. Most tests boot
 * through Play and drive the game with text commands. PlantBed, Tutorial and the event cases are
 * built and called directly. Touch and Wheel turn the wheel's rim geometry into touch commands and
 * a signed angle to read back.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules, branches and error paths that play rests on.</summary>
public class RulesTests
{
	/// <summary>
	/// Shorthand for the car connector's current hitch state.
	/// </summary>
	static TrailerConnectorState Hitch
	{
		get { return CarConnector.instance.CurrentState; }
	}

	[Fact]
	public void CarConnectorMovesOnlyAlongItsStates()
	{
		Level(8);
		// A trailer zone entered with no trailer attached leaves the hitch at none.
		Run("trigger enter Connector Parking_state_0/TrailerZone");
		Assert.Equal(TrailerConnectorState.none, Hitch);

		// A second connector touched while one is already offered does not replace it: the first
		// trailer stays current. Leaving it drops back to none.
		Run("trigger enter Connector state_0/children_connector", "trigger enter Connector state_1/children_connector");
		Assert.Equal(TrailerConnectorState.canConnect, Hitch);
		Assert.Equal("state_0", CarConnector.instance.GetCurentConectedTrailerName());
		Run("trigger exit Connector state_0/children_connector");
		Assert.Equal(TrailerConnectorState.none, Hitch);

		// Disconnect pressed outside a trailer zone does nothing. The trailer stays under the car,
		// and leaving its connector does not unhitch it.
		Run("trigger enter Connector state_0/children_connector", "press Gameplay ConnectButtonPressed", "press Gameplay DisconnectButtonPressed");
		Assert.Equal(TrailerConnectorState.connected, Hitch);
		Assert.NotNull(GameObject.Find("Car/state_0"));
		Run("trigger exit Connector state_0/children_connector");
		Assert.Equal(TrailerConnectorState.connected, Hitch);

		// Leaving the zone after entering it returns the hitch from canDisconnect to connected.
		Run("trigger enter Connector Parking_state_0/TrailerZone", "trigger exit Connector Parking_state_0/TrailerZone");
		Assert.Equal(TrailerConnectorState.connected, Hitch);
	}

	[Fact]
	public void CollisionDetectorCountsOnlyLayerEightAndParkingOnlyWithoutATrailerAlone()
	{
		Level(8);
		FinishAllBeds(15, 21, 17, 23);
		// A trailer hit does no damage. An obstacle hit of force 10 takes 2 health, a fifth of the
		// force.
		Run("collide Car state_0 1000");
		Assert.Equal(100, CollisionDetector.instance.carHealth);
		Run("collide Car Obstacle 10");
		Assert.Equal(98, CollisionDetector.instance.carHealth, 3);

		// Parking with a trailer attached does not win, with either trigger and even inside the
		// trailer's zone.
		Run("trigger enter Connector state_0/children_connector", "press Gameplay ConnectButtonPressed", "trigger stay FrontTrigger ParkingZone");
		Assert.False(Shown("Victory"));
		Run("trigger enter Connector Parking_state_0/TrailerZone", "trigger stay BackTrigger ParkingZone");
		Assert.False(Shown("Victory"));
		Run("press Gameplay DisconnectButtonPressed");

		// Victory stays hidden after a parking stay sent straight to OnTriggerStay followed by an
		// obstacle stay. It shows once the car's own collider has been sent and the parking stay
		// is run again.
		GameObject.Find("FrontTrigger").SendMessage("OnTriggerStay", GameObject.Find("ParkingZone").GetComponent<Collider>());
		Run("trigger stay FrontTrigger Obstacle");
		Assert.False(Shown("Victory"));
		GameObject.Find("FrontTrigger").SendMessage("OnTriggerStay", GameObject.Find("Car").GetComponent<Collider>());
		Run("trigger stay FrontTrigger ParkingZone");
		Assert.True(Shown("Victory"));
	}

	[Fact]
	public void CargoMovesOnlyWhatFitsAndTheRemainderStaysLoaded()
	{
		Level(8);
		// Two cargos wait at the point, but two loads take only one. The container holds one until
		// MaxCargos is raised to 3, and the next load then empties the point.
		CarLoadingPoint.instance.cargosCount = 2;
		Run("trigger enter Car LoadingPoint", "trigger enter Car LoadingPoint");
		Assert.Equal(1, CarLoadingPoint.instance.cargosCount);

		CarCargoContainer.Instance.MaxCargos = 3;
		Run("trigger enter Car LoadingPoint");
		Assert.Equal(0, CarLoadingPoint.instance.cargosCount);
		Assert.Null(GameObject.Find("LoadingPoint/Cargo"));

		// The unloading point takes one of the car's two cargos, so the car stays loaded with the
		// other.
		Run("trigger enter Car UnloadingPoint", "trigger enter Car UnloadingPoint");
		Assert.Equal(1, CarUnloadingPoint.instance.cargosCount);
		Assert.True(CarCargoContainer.Instance.isLoaded);
		Assert.NotNull(GameObject.Find("Car/Cargo"));
	}

	[Fact]
	public void GardenBedGenIgnoresUnknownBedsAndFlagsEachRound()
	{
		Level(8);
		// A bed name outside the level is ignored rather than counted.
		GardenBedGen.instance.WasCollide("gardenBed_1", "state_0");
		Assert.Equal(0, GardenBedGen.instance.GetCountOfFinishOneStateBed());

		int[] beds = { 15, 21, 17, 23 };
		for (int stage = 0; stage < 4; stage++)
		{
			foreach (int bed in beds) Run("trigger enter gardenBed_" + bed + " state_" + stage);
			bool[] flags = { GardenBedGen.instance.isFirstState, GardenBedGen.instance.isSecondState, GardenBedGen.instance.isThirdState, GardenBedGen.instance.isFourState };
			// A round's flag is set once all four beds pass that stage. For example, after stage 1
			// the flags read true, true, false, false.
			for (int i = 0; i < 4; i++) Assert.Equal(i <= stage, flags[i]);
			Assert.Equal(stage == 3, GardenBedGen.instance.AllBedsFinished);
		}
	}

	[Fact]
	public void PlantBedReachesItsLastStateAtTheFourthStep()
	{
		// Four steps take a plant from state_0 to state_4, its last. ResetState returns it to
		// state_0.
		var bed = new PlantBed("Corn");
		for (int i = 0; i < 3; i++) bed.SetNextState();
		Assert.False(bed.IsLastState);
		bed.SetNextState();
		Assert.True(bed.IsLastState);
		Assert.Equal("state_4", bed.GetCurrentState());
		bed.ResetState();
		Assert.Equal("state_0", bed.GetCurrentState());
		Assert.False(bed.IsLastState);
	}

	[Fact]
	public void GardenbedMechanicsIgnoresAWrongTagAndToolsWhileChanging()
	{
		Level(8);
		// state_1 is the wrong tool for a fresh Gardenbed view, so no change starts.
		Run("trigger stay Gardenbed state_1");
		Assert.Null(GameObject.Find("Gardenbed/Changing"));

		Run("trigger stay Gardenbed state_0");
		Assert.NotNull(GameObject.Find("Gardenbed/Changing"));
		Assert.Null(GameObject.Find("Gardenbed/NeedDigup"));
		// Tools that stay on during a change are dropped. The view stops at NeedSeed and is still
		// there two seconds later.
		Run("wait 1", "trigger stay Gardenbed state_0", "trigger stay Gardenbed state_1", "wait 1.1");
		Assert.NotNull(GameObject.Find("Gardenbed/NeedSeed"));
		Run("wait 2");
		Assert.NotNull(GameObject.Find("Gardenbed/NeedSeed"));
		Assert.Null(GameObject.Find("Gardenbed/Changing"));
	}

	/// <summary>
	/// Separate event types give each case below its own subscribers.
	/// </summary>
	class Boom : EventBase<Boom>
	{
	}

	class Nested : EventBase<Nested>
	{
	}

	class Late : EventBase<Late>
	{
	}

	/// <summary>
	/// A handler that throws, to show dispatch goes on past it.
	/// </summary>
	static void Throw(Boom e)
	{
		throw new InvalidOperationException("boom");
	}

	[Fact]
	public void EventBaseSurvivesThrowsDropsNestedCallsAndDefersNewSubscribers()
	{
		Start();
		int calls = 0;
		Events.EventDelegate<Boom> thrower = Throw;
		Events.EventDelegate<Boom> counter = e => calls++;
		Events.Subscribe(thrower);
		Events.Subscribe(counter);
		// The throwing handler is subscribed first, yet the counter still runs once, and the
		// exception is logged.
		Events.CallSync(new Boom());
		Assert.Equal(1, calls);
		Assert.Contains("ERROR: EventSystem. Exception \"boom\"", Log.ToString());
		Events.Unsubscribe(thrower);
		Events.Unsubscribe(counter);

		int nested = 0;
		Events.EventDelegate<Nested> again = e =>
		{
			nested++;
			// CallSync of the same type from inside its own handler is dropped, so the count stays
			// 1 instead of recursing.
			Events.CallSync(new Nested());
		};
		Events.Subscribe(again);
		Events.CallSync(new Nested());
		Assert.Equal(1, nested);
		Events.Unsubscribe(again);

		int late = 0;
		Events.EventDelegate<Late> second = e => late++;
		// A subscription made during dispatch takes effect only from the next call.
		Events.EventDelegate<Late> first = e => Events.Subscribe(second);
		Events.Subscribe(first);
		Events.CallSync(new Late());
		Assert.Equal(0, late);
		Events.CallSync(new Late());
		Assert.Equal(1, late);
		Events.Unsubscribe(first);
		Events.Unsubscribe(second);
	}

	[Fact]
	public void TutorialNextStopsAtTheLastStep()
	{
		Start();
		var tutor = new Tutorial();
		Assert.Equal("Join the first plowing trailer to prepare the Land", tutor.GetCurrentTutorialText());
		// Twelve steps reach the last prompt. A further Next stays there and logs that it cannot
		// advance.
		for (int i = 0; i < 12; i++) tutor.Next();
		Assert.Equal("Excellent ! Park the tractor to finish the level", tutor.GetCurrentTutorialText());
		tutor.Next();
		Assert.Equal("Excellent ! Park the tractor to finish the level", tutor.GetCurrentTutorialText());
		Assert.Contains("tutor is last, cantNext", Log.ToString());
	}

	/// <summary>A touch on the wheel's rim (72 pixels round its centre at 208, 180), by degrees clockwise from up.</summary>
	static string Touch(string phase, float degrees)
	{
		// x is 208 + 72·sin and y is 180 + 72·cos, with screen y rising upwards. For example, 90
		// degrees gives (280, 180), and -175 gives about (201.725, 108.273) at the bottom of the
		// rim.
		double a = degrees * Math.PI / 180;
		return string.Format(CultureInfo.InvariantCulture, "touch 0 {0} {1:F3} {2:F3}", phase, 208 + 72 * Math.Sin(a), 180 + 72 * Math.Cos(a));
	}

	static float Wheel()
	{
		float z = GameObject.Find("Gameplay/WheelParent/Wheel").transform.localEulerAngles.z;
		// Euler z comes back as 0 to 360 and is folded to -180..180, so 345 reads as -15.
		return z > 180 ? z - 360 : z;
	}

	[Fact]
	public void SteeringWheelCrossesTheSeamStopsAtItsLimitAndReturnsToCentre()
	{
		Level(8);
		// The drag from 170 to -175 crosses the bottom seam. The wheel turns 15 degrees, not 345,
		// and clockwise finger motion reads as negative.
		Run(Touch("began", 170), Touch("moved", -175));
		Assert.Equal(-15, Wheel(), 1);

		// Once released, the wheel has settled back to 0. Dragging 100 degrees clockwise stops it
		// at -80, its limit.
		Run("wait 0.5", Touch("began", 0), Touch("moved", 80), Touch("moved", 100));
		Assert.Equal(-80, Wheel(), 1);
		Run("wait 0.02");
		// The wheel then returns 4.5 degrees within 0.02 s and is centred again within half a
		// second.
		Assert.Equal(-75.5, Wheel(), 1);
		Run("wait 0.5");
		Assert.Equal(0, Wheel(), 1);
	}

	[Fact]
	public void LevelManagerLocksLevelsAndKeepsTheBestStars()
	{
		StartScreen();
		// At first only level 1 is open.
		Assert.False(LevelManager.instance.GetAllLevels()[1].isLoked);
		Assert.True(LevelManager.instance.GetAllLevels()[2].isLoked);

		// A 170 hit leaves 66 health and two stars.
		Run("press StartGame PlayButtonPressed", "wait 1", "press LevelSelection LevelSelected 8", "wait 0.1", "collide Car Obstacle 170");
		LevelController.Instance.OnTutorialFinish();
		Assert.Equal(2, LevelManager.instance.GetAllLevels()[8].starsCount);
		Run("press Victory RestartButtonPressed", "wait 0.1");
		LevelController.Instance.OnTutorialFinish();
		// A clean replay raises the stored stars to three. A 340 hit then earns one star, but the
		// stored best stays three.
		Assert.Equal(3, LevelManager.instance.GetAllLevels()[8].starsCount);
		Run("press Victory RestartButtonPressed", "wait 0.1", "collide Car Obstacle 340");
		LevelController.Instance.OnTutorialFinish();
		Assert.Equal(1, LevelManager.instance.CalculateStars());
		Assert.Equal(3, LevelManager.instance.GetAllLevels()[8].starsCount);
		Assert.False(LevelManager.instance.GetAllLevels()[9].isLoked);
		// Winning level 8 unlocks level 9 but not earlier locked levels such as 2.
		Assert.True(LevelManager.instance.GetAllLevels()[2].isLoked);
	}

	[Fact]
	public void LevelControllerEndsALevelOnlyOnce()
	{
		Level(8);
		// Once the level is won, a fatal hit two seconds later changes neither the screen nor the
		// three stars.
		LevelController.Instance.OnTutorialFinish();
		Run("collide Car Obstacle 600", "wait 2");
		Assert.True(Shown("Victory"));
		Assert.False(Shown("Gameover"));
		Assert.Equal(3, LevelManager.instance.GetAllLevels()[8].starsCount);

		Level(8);
		// After a crash ends the level, a second crash and a finish are both ignored: Gameover
		// stays and no stars are saved.
		Run("collide Car Obstacle 600", "collide Car Obstacle 600");
		LevelController.Instance.OnTutorialFinish();
		Assert.True(Shown("Gameover"));
		Assert.False(Shown("Victory"));
		Assert.Equal(0, LevelManager.instance.GetAllLevels()[8].starsCount);
	}

	[Fact]
	public void ALevelNumberThatDoesNotParseLoadsTheFieldBehindTheMenus()
	{
		StartScreen();
		// An id that does not parse as a number leaves level 0, the field, loaded. The Loading
		// screen stays up and Gameplay never shows.
		Run("press StartGame PlayButtonPressed", "wait 1", "press LevelSelection LevelSelected x7", "wait 0.1");
		Assert.Equal(0, LevelManager.instance.currentLevel.levelNumber);
		Assert.False(Shown("Gameplay"));
		Assert.True(Shown("Loading"));
		Assert.NotNull(GameObject.Find("gardenBed_1"));
	}
}
