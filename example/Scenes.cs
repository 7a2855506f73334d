/*
 * Builds in code the objects both scenes are made of. Start resets the engine, registers BuildGame
 * as the builder for the Game scene, and builds the GUI root once through BuildGui. It then adds
 * scripts to the placeholder prefabs. Make, View, Widget, Button and Body are small helpers: they
 * create named children at a local position, inactive views, components on new children, button
 * wiring, and tagged box colliders. BuildGame lays out the field on each load: beds, the garden
 * plot, level and tutorial controllers, the car with its hitch, triggers and cameras, four
 * trailers with their parking zones, cargo points and scenery.
 */
using Framework.CameraControllers;
using Framework.CarMechanics;
using UnityEngine;

/// <summary>
/// The engine's part: builds in code what the editor's scenes would hold. "GUI" is the root kept
/// across loads, built once at the start; "Game" is the field, built on every Application.LoadLevel.
/// </summary>
public static class Scenes
{
	/// <summary>A fresh start of the program: the GUI root with the splash up.</summary>
	public static void Start()
	{
		Engine.Reset();
		// Any scene name other than Game only logs an error and builds nothing.
		Engine.SceneBuilder = name =>
		{
			if (name == "Game") BuildGame();
			else Debug.LogError("no scene named " + name);
		};
		// The GUI exists before any game scene, which BuildGame relies on when it reads
		// GUIModule.instance for the tutorial checker.
		Engine.Build(BuildGui);
		// The placeholder prefabs carry the scripts the art's prefabs would: the level-up effect
		// GardenBedGen puts on a bed at each stage, and the bed's state visualizers.
		Prefab<BedLevelUp>("LevelUp");
		// States 0 to 4 inclusive: five visualizer prefabs.
		for (int state = 0; state <= 4; state++) Prefab<BedStateAnimator>("stateVisuals/AnimatedStateVisualizer_state_" + state);
	}

	static void Prefab<T>(string path) where T : Component, new()
	{
		// Resources.Load caches by path, so the component added here stays on the asset that every
		// later load of that path returns.
		var prefab = (GameObject)Resources.Load(path);
		// Checked first so the component is added only once even when the same asset is prepared
		// again.
		if (prefab.GetComponent<T>() == null) prefab.AddComponent<T>();
	}

	static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		// The parent is set before the position, so x, y and z are relative to the parent.
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject View(string name, Transform gui)
	{
		GameObject go = Make(name, gui);
		// Views start inactive, so Show skips them; the splash, made with Make, is the one screen
		// up at first.
		go.SetActive(false);
		return go;
	}

	static T Widget<T>(string name, Transform parent) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	static ButtonMessage Button(GameObject item, GameObject target, string method)
	{
		var button = item.AddComponent<ButtonMessage>();
		button.target = target;
		button.methodName = method;
		return button;
	}

	static void BuildGui()
	{
		// The root also carries LevelManager and SoundFactory, which keep themselves across scene
		// loads.
		GameObject root = Make("GUI", null);
		Transform gui = root.transform;
		GUIModule module = root.AddComponent<GUIModule>();
		root.AddComponent<LevelManager>();
		root.AddComponent<SoundFactory>();
		root.AddComponent<EventsUpdater>();

		module.splashGUI = Make("Splash", gui);
		module.loadingGUI = View("Loading", gui);

		StartGameGUI start = View("StartGame", gui).AddComponent<StartGameGUI>();
		start.MoreGamesTween = Widget<TweenPosition>("MoreGames", start.transform);
		// MoreGames slides from y -200 to -100 over half a second of game time once played.
		start.MoreGamesTween.from = new Vector3(0, -200, 0);
		start.MoreGamesTween.to = new Vector3(0, -100, 0);
		start.MoreGamesTween.duration = 0.5f;
		module.startGameGUI = start;

		LevelSelectionGUI selection = View("LevelSelection", gui).AddComponent<LevelSelectionGUI>();
		selection.grid = Widget<UIGrid>("Grid", selection.transform);
		selection.grid.cellWidth = 160;
		selection.grid.cellHeight = 160;
		// With 160 unit cells and five to a row, Reposition puts the item at index 7 in column 2,
		// row 1, that is at (320, -160).
		selection.grid.maxPerLine = 5;
		GameObject template = Make("ItemTemplate", selection.transform);
		// The template stays inactive, so Reposition, which places only active children, skips it.
		template.SetActive(false);
		LevelScrollItem item = template.AddComponent<LevelScrollItem>();
		item.lvlNumber = Widget<UILabel>("Number", template.transform);
		item.LockSprite = Widget<UISprite>("Lock", template.transform);
		item.LockSprite.spriteName = "lock";
		item.stars = new[] { Widget<UISprite>("Star1", template.transform), Widget<UISprite>("Star2", template.transform), Widget<UISprite>("Star3", template.transform) };
		item.activeSpriteName = "star_active";
		item.passiveSpriteName = "star_passive";
		// Pressing an item sends LevelSelected to the selection screen.
		item.message = Button(template, selection.gameObject, "LevelSelected");
		selection.scrollItem = item;
		module.levelSelectionGUI = selection;

		GameplayGUI hud = View("Gameplay", gui).AddComponent<GameplayGUI>();
		hud.uiCamera = Widget<Camera>("UICamera", hud.transform);
		GameObject wheelParent = Make("WheelParent", hud.transform, -1.2f, -0.5f, 0);
		hud.wheelSprite = Widget<UISprite>("Wheel", wheelParent.transform);
		hud.wheelRadiusMin = 0.05f;
		hud.wheelRadiusMax = 0.4f;
		hud.wheelMaxAngle = 90;
		hud.gearForwardSprite = Widget<UISprite>("GearForward", hud.transform);
		hud.gearBackwardSprite = Widget<UISprite>("GearBackward", hud.transform);
		hud.freeCamOn = Widget<UISprite>("FreeCamOn", hud.transform);
		hud.freeCamOff = Widget<UISprite>("FreeCamOff", hud.transform);
		hud.TutorialPanel = Make("TutorialPanel", hud.transform);
		Widget<UILabel>("tutorialText", hud.TutorialPanel.transform);
		hud.ButtonConnect = Make("ButtonConnect", hud.transform);
		hud.ButtonDisconnect = Make("ButtonDisconnect", hud.transform);
		hud.ButtonConnectDisabled = Make("ButtonConnectDisabled", hud.transform);
		hud.mirror = Make("Mirror", hud.transform);
		hud.timer = Widget<UILabel>("Timer", hud.transform);
		hud.healthbar = Widget<UIProgressBar>("Health", hud.transform);
		module.gameplayGUI = hud;

		module.pauseGUI = View("Pause", gui).AddComponent<PauseGUI>();
		module.gameoverGUI = View("Gameover", gui).AddComponent<GameoverGUI>();

		VictoryGUI victory = View("Victory", gui).AddComponent<VictoryGUI>();
		victory.ActiveStarsTweeners = new TweenScale[3];
		for (int i = 0; i < 3; i++)
		{
			TweenScale star = Widget<TweenScale>("Star" + (i + 1), victory.transform);
			// Each victory star scales from zero to full over 0.3 s; while a star is at zero
			// scale, Seen in Program leaves it out of the report.
			star.from = Vector3.zero;
			star.to = Vector3.one;
			star.duration = 0.3f;
			victory.ActiveStarsTweeners[i] = star;
		}
		module.victoryGUI = victory;

		module.gameWinGUI = View("GameWin", gui).AddComponent<GameWinGUI>();
	}

	static GameObject Body(string name, Transform parent, float x, float z, string tag = "Untagged")
	{
		GameObject go = Make(name, parent, x, 0, z);
		// The tag defaults to Untagged; trailers and car triggers pass their own.
		go.tag = tag;
		go.AddComponent<BoxCollider>();
		return go;
	}

	static void BuildGame()
	{
		GameObject beds = Make("Beds", null);
		for (int n = 1; n <= 37; n++)
		{
			// Beds 1 to 37 go in rows of six, 8 units apart from (10, 20). Bed 8 has n - 1 = 7,
			// giving x = 10 + 1 * 8 = 18 and z = 20 + 1 * 8 = 28; bed 37 starts a seventh row
			// alone at (10, 68).
			GameObject bed = Body("gardenBed_" + n, beds.transform, 10 + (n - 1) % 6 * 8, 20 + (n - 1) / 6 * 8);
			bed.AddComponent<MeshRenderer>();
			bed.AddComponent<GardenBedTriggerListener>();
		}
		GameObject generator = Make("GardenBedGen", null);
		generator.AddComponent<MeshRenderer>();
		generator.AddComponent<GardenBedGen>();

		GardenbedView plot = Body("Gardenbed", null, -20, 40).AddComponent<GardenbedView>();
		// The plot starts needing digging; each stage has its own child, which Show reports while
		// it is active.
		plot.StartState = GardenBedState.need_digup;
		plot.ChangingAnimation = Make("Changing", plot.transform);
		plot.needDigup = Make("NeedDigup", plot.transform);
		plot.needSeed = Make("NeedSeed", plot.transform);
		plot.needWater = Make("NeedWater", plot.transform);
		plot.needHarwest = Make("NeedHarwest", plot.transform);
		plot.finished = Make("Finished", plot.transform);

		Make("LevelController", null).AddComponent<LevelController>();
		// This reads GUIModule.instance, which exists only because BuildGui ran in Start before
		// any level load.
		Make("TutorialChecker", null).AddComponent<TutorialChecker>().gamePlayGUI = GUIModule.instance.gameplayGUI;

		GameObject car = Body("Car", null, 0, 0);
		CollisionDetector detector = car.AddComponent<CollisionDetector>();
		// The detector gets the car's own Rigidbody.
		detector.CarRigitbody = car.AddComponent<Rigidbody>();
		car.AddComponent<CarAddons>();
		car.AddComponent<ColliderListener>();
		car.AddComponent<CarCotroller>();
		car.AddComponent<CarCargoContainer>().Cargo = Make("Cargo", car.transform);
		// The hitch sits 3 units behind the car, with its own Rigidbody.
		GameObject connector = Body("Connector", car.transform, 0, -3);
		connector.AddComponent<Rigidbody>();
		connector.AddComponent<CarConnector>();
		foreach (string trigger in new[] { "FrontTrigger", "BackTrigger" })
		{
			// Front and back triggers sit 2 units ahead and behind, each tagged with its own name.
			// ParkingZone matches the body made below, and Car matches the car's name.
			CarTriggerListener listener = Body(trigger, car.transform, 0, trigger == "FrontTrigger" ? 2 : -2, trigger).AddComponent<CarTriggerListener>();
			listener.targetColliderName = "ParkingZone";
			listener.secondaryColliderName = "Car";
		}

		string[] tools = { "Digup", "Seed", "Water", "Harwest" };
		for (int i = 0; i < 4; i++)
		{
			// Trailer i is tagged tools[i], so state_0 carries Digup and state_3 Harwest. It
			// stands at x -10, z i * 10, under the name Show looks up.
			GameObject trailer = Body("state_" + i, null, -10, i * 10, tools[i]);
			trailer.AddComponent<Rigidbody>();
			trailer.AddComponent<TrailerTriggerListener>();
			Make("pivot_point", trailer.transform, 0, 0, 3);
			Make("Tooltip", trailer.transform, 0, 3, 0);
			Body("collider_connector", Make("colliders", trailer.transform).transform, 0, 3);
			Body("children_connector", trailer.transform, 0, 3);
			// Each parking zone is its own root at (-10, 0, i * 10) with the trigger at the zone's
			// origin, so every trailer starts inside its zone.
			Body("TrailerZone", Make("Parking_state_" + i, null, -10, 0, i * 10).transform, 0, 0).AddComponent<TrailerZoneTriggerListener>();
		}

		Body("ParkingZone", null, 0, -10);
		Body("Obstacle", null, 20, -10).layer = 8;

		CarLoadingPoint loading = Body("LoadingPoint", null, 30, 0).AddComponent<CarLoadingPoint>();
		// Both points get a Cargo child, like the car's container.
		loading.cargo = Make("Cargo", loading.transform);
		CarUnloadingPoint unloading = Body("UnloadingPoint", null, 40, 0).AddComponent<CarUnloadingPoint>();
		unloading.cargo = Make("Cargo", unloading.transform);

		// The cameras hang under the car, and CameraController takes the CameraInfo children below
		// it as its list.
		GameObject cameras = Make("Cameras", car.transform);
		cameras.AddComponent<CameraController>();
		// The offset of 5 up and 10 back matches SmoothFollow's default height and distance.
		GameObject back = Make("Camera_Back", cameras.transform, 0, 5, -10);
		back.AddComponent<Camera>();
		back.AddComponent<CameraInfo>();
		back.AddComponent<SmoothFollow>().target = car.transform;
		MouseOrbit orbit = back.AddComponent<MouseOrbit>();
		orbit.target = car.transform;
		// Orbit starts disabled; Show tags the camera with (orbit) once it is enabled.
		orbit.enabled = false;
		GameObject cabin = Make("Camera_Cabin", cameras.transform, 0, 2, 0.5f);
		cabin.AddComponent<Camera>();
		// The cabin camera has a mirror, so the HUD's mirror shows while it is current.
		cabin.AddComponent<CameraInfo>().haveMirror = true;

		GameObject scenery = Make("Scenery", null, 0, 0, 80);
		InfinityRotator windmill = Make("Windmill", scenery.transform).AddComponent<InfinityRotator>();
		windmill.ObjectToRotate = Make("Blades", windmill.transform, 0, 10, 0);
		// The blades turn about y only, at ySpeed 90.
		windmill.x = windmill.z = false;
		windmill.ySpeed = 90;
		// The scenery group sits 80 units along z from the origin.
		Make("Bird", scenery.transform, 10, 15, 0).AddComponent<SinMover>();
	}
}
