/*
 * Builds the game's three scenes in code and registers their builders by build index with
 * EngineHost. Boot makes the managers, popup, ad tester and splash; Menus makes the main menu,
 * garage, vehicle selection and the ten level buttons; Levels makes the camera, HUD, end-of-level
 * menus and the ten levels. The parking flag that Register stores decides, when Levels runs,
 * between story levels and parking levels. Levels keeps the HUD bars and timer in static fields
 * before it builds any level, so that the story and parking builders can wire them into goals and
 * cargo fillers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: the game's three scenes built in code, as its scene files would hold them,
/// and registered by build index. Scene 0 boots the managers and the splash, scene 1 holds the
/// menus, scene 2 the HUD, its menus and the ten levels (stories, or parking with -- parking).
/// </summary>
public static class Scenes {

	/// <summary>
	/// The order matters: ParkingVehicles gives entries 0 and 1 GoodFilling, 2 and 3 LogFilling,
	/// and 4 and 5 OilFilling, and Menus builds the garage in this same order.
	/// </summary>
	public static readonly string[] VehicleNames = { "ContainerTruck1", "ContainerTruck2", "LogTruck1", "LogTruck2", "OilTanker1", "OilTanker2" };

	/// <summary>
	/// Entry i is the story of level i + 1, and Hidden uses the same index.
	/// </summary>
	static readonly Type[] Stories = {
		typeof (LevelTutorialStory), typeof (Level1Story), typeof (Level2Story), typeof (Level3Story), typeof (Level4Story),
		typeof (Level5Story), typeof (Level6Story), typeof (Level7Story), typeof (Level8Story), typeof (Level9Story)
	};

	/// <summary>The story objects that a story shows later, so they start hidden.</summary>
	static readonly string[] Hidden = {
		"task", "HUD", "TraillerTruck", "", "Tank2 NonMavable2 MovableTrailer", "CopterControls HeliCopter", "CopterControls HeliCopter",
		"MovTrailer1 Jeep2 NonMovTrailer2 MovTrailer2", "NonMovableTailer Task2", "CopterControls HeliCopter1 Task1 EmptyHeliCopter2 Jeep HeliCopter2 Task3"
	};

	/// <summary>
	/// Anchored at both ends, so a field counts as a vehicle only if its whole name matches. For
	/// example Jeep2 and MovTrailer1 match, but MovTrailer with no digit does not.
	/// </summary>
	static readonly Regex Drivable = new Regex ("^(Jeep\\d?|TraillerTruck|SimpleTruck|Tank\\d?|MovableTrailer|HeliCopter\\d?|MovTrailer\\d|MovebableTrailer)$");

	/// <summary>The points the camera follows, each on its trailer.</summary>
	static readonly Dictionary<string, string> FollowPoints = new Dictionary<string, string> {
		{ "TrailerToFollow", "TraillerTruck" }, { "MovingTrailerToFollow", "MovableTrailer" },
		{ "MovTrailerCam1", "MovTrailer1" }, { "MovTrailerCam2", "MovTrailer2" }, { "TrailMoveCam1", "MovebableTrailer" }
	};

	/// <summary>
	/// Set by Register and read only when Levels runs.
	/// </summary>
	static bool parking;
	/// <summary>
	/// Filled by Levels before it builds any level, because StoryLevel and ParkingVehicles read
	/// them.
	/// </summary>
	static GameObject fillBar, completeBar, timer;
	static Image fill, complete, timerFill;
	static Text timerText;

	/// <summary>
	/// Must run before EngineHost.LoadScene, which needs the builders already registered.
	/// </summary>
	public static void Register (bool parkingLayout) {
		parking = parkingLayout;
		EngineHost.RegisterScene (0, Boot);
		EngineHost.RegisterScene (1, Menus);
		EngineHost.RegisterScene (2, Levels);
	}

	/// <summary>
	/// SetParent keeps the local position, so x, y and z are relative to the parent. Deactivation
	/// comes last, after the object is parented.
	/// </summary>
	static GameObject Obj (string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true) {
		GameObject go = new GameObject (name);
		go.transform.SetParent (parent, false);
		go.transform.localPosition = new Vector3 (x, y, z);
		go.SetActive (active);
		return go;
	}

	static T Add<T> (GameObject go) where T : Component, new () { return go.AddComponent<T> (); }

	/// <summary>A trigger box of 10 by 4 by 10.</summary>
	static GameObject Zone (string name, Transform parent, float x, float z, string tag = "Untagged") {
		GameObject zone = Obj (name, parent, x, 0, z);
		zone.tag = tag;
		BoxCollider box = Add<BoxCollider> (zone);
		box.isTrigger = true;
		// With unit scales, a 2 by 2 by 4 vehicle box overlaps this zone when the centres differ
		// by at most 6 on x, 3 on y and 7 on z, each half the sum of the two sizes.
		box.size = new Vector3 (10, 4, 10);
		return zone;
	}

	static void Boot () {
		GameObject managers = Obj ("Managers");
		GameManager game = Add<GameManager> (managers);
		game.buttonClick = Add<AudioSource> (managers);
		MenuManager menus = Add<MenuManager> (managers);
		AdsManager ads = Add<AdsManager> (managers);
		ads.Day = 1;
		ads.Month = 1;
		ads.Year = 2020;
		ads.AppID = "placeholder-app-id";
		ads.SecurityToken = "placeholder-security-token";
		ads.RefreshDelay = 3;
		Add<GAManager> (managers);
		menus.popUp = Add<PopUp> (Obj ("PopUp", managers.transform));
		// The backing starts inactive, so the popup is closed until ActivatePopup and shows
		// nothing in the show command.
		menus.popUp.FUllBG = Obj ("FUllBG", menus.popUp.transform, active: false);
		menus.popUp.message = Add<Text> (Obj ("Message", menus.popUp.FUllBG.transform));
		AdsTester tester = Add<AdsTester> (Obj ("AdsTester", managers.transform));
		tester.manager = ads;
		tester.Inter = Add<Button> (Obj ("Inter", tester.transform));
		tester.Reward = Add<Button> (Obj ("Reward", tester.transform));
		tester.Offer = Add<Button> (Obj ("Offer", tester.transform));
		tester.BannerTopShow = Add<Button> (Obj ("BannerTopShow", tester.transform));
		tester.BannerBottomShow = Add<Button> (Obj ("BannerBottomShow", tester.transform));
		tester.BannerHide = Add<Button> (Obj ("BannerHide", tester.transform));
		GameObject splash = Obj ("Splash");
		Add<Splash> (splash);
		Add<EmptyScript> (splash);
		Add<Loader> (splash).time = 3;
		Add<LoadingMenuController> (Obj ("Loading"));
	}

	static void Menus () {
		MainMenuController main = Add<MainMenuController> (Obj ("MainMenu"));
		main.version = Add<Text> (Obj ("Version", main.transform));
		main.version.text = "1.0";
		SimpleMoveTo title = Add<SimpleMoveTo> (Obj ("Title", main.transform));
		title.StartingPoint = new Vector3 (0, 10, 0);
		title.duration = 2;

		// The garage and both selection menus start inactive until a menu switch activates them.
		GameObject garage = Obj ("Garage", active: false);
		GameObject turntable = Obj ("Turntable", garage.transform);
		Add<ObjectRotator> (turntable).Rotation = new Vector3 (0, 1, 0);
		Add<PositionReseter> (turntable);
		Add<RotationRester> (turntable);
		Add<ScaleReseter> (turntable).startingScale = Vector3.one;
		VehicleSelectionMeta meta = Add<VehicleSelectionMeta> (garage);
		meta.statingPoint = turntable;
		// Each name becomes a new object that is passed through EngineHost.Asset; the returned
		// objects fill Vehicles in VehicleNames order.
		meta.Vehicles = VehicleNames.Select (name => EngineHost.Asset (Obj (name))).ToArray ();

		VehicleSelectionMenu select = Add<VehicleSelectionMenu> (Obj ("VehicleSelection", active: false));
		select.VehiclesMenu = garage;
		select.meta = meta;
		select.speed = Add<Image> (Obj ("Speed", select.transform));
		select.handling = Add<Image> (Obj ("Handling", select.transform));
		select.brake = Add<Image> (Obj ("Brake", select.transform));
		select.leftButton = Obj ("Left", select.transform);
		select.rigtButton = Obj ("Right", select.transform);
		select.playButton = Obj ("Play", select.transform);
		select.unlockButton = Obj ("Unlock", select.transform);

		LevelSelectionController levels = Add<LevelSelectionController> (Obj ("LevelSelection", active: false));
		// The buttons are named Level1 to Level10, and LevelNo counts from 1, while
		// DataCentre.UnlockLevels counts from 0.
		for (int i = 1; i <= 10; i++) {
			LevelUnlockMeta unlock = Add<LevelUnlockMeta> (Obj ("Level" + i, levels.transform));
			unlock.LevelNo = i;
			unlock.LockButton = Obj ("Lock", unlock.transform);
		}
	}

	static void Levels () {
		GameObject camera = Obj ("Main Camera", y: 5, z: -10);
		// The tag lets Camera.main find this camera.
		camera.tag = "MainCamera";
		Add<Camera> (camera);
		Add<SmoothFollow> (camera);
		Add<RCC_Camera> (camera);

		HudMenuController hud = Add<HudMenuController> (Obj ("HUD"));
		Transform h = hud.transform;
		hud.TiltControl = Obj ("TiltControl", h);
		hud.SteeringWheel = Obj ("SteeringWheel", h);
		hud.ButtonControl = Obj ("ButtonControl", h);
		Add<LeftRightButtons> (hud.ButtonControl);
		VehicleControllerMeta panel = Add<VehicleControllerMeta> (hud.ButtonControl);
		panel.Steering = Obj ("Steering", hud.ButtonControl.transform);
		panel.Buttons = Obj ("Buttons", hud.ButtonControl.transform);
		panel.Tilt = Obj ("Tilt", hud.ButtonControl.transform);
		panel.forward = Obj ("Forward", hud.ButtonControl.transform);
		panel.reverse = Obj ("Reverse", hud.ButtonControl.transform);
		hud.pausebutton = Obj ("Pause", h);
		hud.reverseButton = Obj ("ReverseButton", h);
		hud.forwardButton = Obj ("ForwardButton", h);
		hud.tutorialButton = Obj ("TutorialButton", h);
		// The bars and the timer start hidden and are kept in the static fields for the goals and
		// fillers built below.
		fillBar = Obj ("FillBar", h, active: false);
		fill = Add<Image> (fillBar);
		completeBar = Obj ("CompleteBar", h, active: false);
		complete = Add<Image> (completeBar);
		timer = Obj ("Timer", h, active: false);
		timerFill = Add<Image> (Obj ("TimerFill", timer.transform));
		timerText = Add<Text> (Obj ("TimerText", timer.transform));
		GameObject fps = Obj ("FPS", h);
		Add<Text> (fps);
		Add<FPScount> (fps);

		hud.LevelComplete = Add<LevelCompleteController> (Obj ("LevelComplete", active: false));
		((LevelCompleteController)hud.LevelComplete).WithNextButton = Obj ("WithNextButton", hud.LevelComplete.transform);
		((LevelCompleteController)hud.LevelComplete).NonNextButton = Obj ("NonNextButton", hud.LevelComplete.transform, active: false);
		hud.LevelFailed = Add<LevelFailController> (Obj ("LevelFailed", active: false));
		// Per MenuManager.SwitchNextMenu, these three menus open over the HUD, which only loses
		// focus; any other menu replaces it.
		hud.LegalMenus = new IMenuController[] { Add<PauseMenuController> (Obj ("PauseMenu", active: false)), hud.LevelComplete, hud.LevelFailed };

		// The six vehicles are built once and shared by all ten parking levels.
		GameObject[] vehicles = parking ? ParkingVehicles () : null;
		LevelController controller = Add<LevelController> (Obj ("LevelController"));
		controller.Levels = new Level[10];
		for (int i = 0; i < 10; i++) {
			// The levels are named "Level 1" to "Level 10" and start inactive.
			GameObject level = Obj ("Level " + (i + 1), controller.transform, active: false);
			controller.Levels[i] = parking ? ParkingLevel (level, i, vehicles) : StoryLevel (level, i);
		}
		// Vehicles fail on this Water-tagged zone, because Vehicle sets their LevelFailTrigger to
		// that tag.
		Zone ("Water", null, 0, -100, "Water");
		Add<SimpleRotateBy> (Obj ("Radar", x: 30)).rotation = new Vector3 (0, 2, 0);
		Add<SelfDestroy> (Obj ("Smoke", x: 20)).Life = 5;
	}

	/// <summary>
	/// A Level with its story; every GameObject, Transform or Animator field of the story is a
	/// child named after the field, and the drivable ones are vehicles.
	/// </summary>
	static Level StoryLevel (GameObject level, int index) {
		Level result = Add<Level> (level);
		// The story type comes from Stories by the same index as the level.
		Component story = level.AddComponent (Stories[index]);
		Dictionary<string, GameObject> children = new Dictionary<string, GameObject> ();
		// OrderBy on a bool puts follow points after all other fields, and it is stable, so the
		// other fields keep the order GetFields returns. This way a follow point's trailer is
		// already in children when it is looked up.
		IEnumerable<FieldInfo> fields = Stories[index].GetFields (BindingFlags.Public | BindingFlags.Instance)
			.Where (f => f.FieldType == typeof (GameObject) || f.FieldType == typeof (Transform) || f.FieldType == typeof (Animator))
			.OrderBy (f => FollowPoints.ContainsKey (f.Name));
		foreach (FieldInfo field in fields) {
			string trailer;
			// A follow point sits 2 above its trailer. Any other field is placed along x at 8 per
			// child built so far, so the third such field lands at x = 16.
			GameObject child = FollowPoints.TryGetValue (field.Name, out trailer)
				? Obj (field.Name, children[trailer].transform, y: 2)
				: Obj (field.Name, level.transform, 8 * children.Count);
			children[field.Name] = child;
			if (Drivable.IsMatch (field.Name)) {
				Vehicle (child);
				// The start position is recorded after placement, so it is the child's local spot
				// in the level.
				Add<OnEnableCarreseter> (child).startingPosition = child.transform.localPosition;
			}
			// The Hidden entry for this level is split on spaces, and any field it names starts
			// inactive.
			if (Hidden[index].Split (' ').Contains (field.Name))
				child.SetActive (false);
			// Animator fields get a new Animator on the child; the other two kinds get the child
			// or its transform.
			field.SetValue (story, field.FieldType == typeof (GameObject) ? child : field.FieldType == typeof (Transform) ? child.transform : (object)Add<Animator> (child));
		}
		// Every story level's goal is a zone at z = 100, and all of them share the HUD timer.
		TaskCompleteBroadCaster goal = Add<TaskCompleteBroadCaster> (Zone ("Goal", level.transform, 0, 100));
		goal.PlayerTag = "Player";
		goal.TimerBG = timer;
		goal.FillImage = timerFill;
		goal.label = timerText;
		// Only the second story gets these. A gate at z = 50 plays Open on entering its zone and
		// Close on leaving, and the arrow on the Jeep guides to a checkpoint at (40, 40). This
		// needs Level1Story to have a field named Jeep.
		if (index == 1) {
			GameObject gate = Obj ("Gate", level.transform, z: 50);
			Add<Animator> (gate);
			AnimationsController animations = Add<AnimationsController> (gate);
			animations.TriggerList = new[] { "Open", "Close" };
			AnimationPlayer player = Add<AnimationPlayer> (Zone ("GateZone", level.transform, 0, 50));
			player.controller = animations;
			player.PlayerTag = "Player";
			player.TriggerEnterAnimationTag = "Open";
			player.TriggerExitAnimationTag = "Close";
			GameObject checkpoint = Zone ("Checkpoint", level.transform, 40, 40);
			ArrowController arrow = Add<ArrowController> (Obj ("Arrow", children["Jeep"].transform, y: 3));
			arrow.TargetObject = arrow.gameObject;
			// The arrow starts on the checkpoint, at index 0. The first ChangeTarget moves it to
			// the goal, and a second wraps it back to the checkpoint.
			arrow.Targets = new[] { checkpoint, goal.gameObject };
			arrow.LookatTarget = checkpoint;
			ArrowChangeHandler handler = Add<ArrowChangeHandler> (checkpoint);
			handler.TagToCheck = "Player";
			handler.arrowController = arrow;
		}
		return result;
	}

	/// <summary>
	/// Tags the object Player, gives it a 2 by 2 by 4 box, and makes it fail on Water.
	/// </summary>
	static void Vehicle (GameObject vehicle) {
		Add<PlayerUniqueTag> (vehicle).Tag = "Player";
		Add<BoxCollider> (vehicle).size = new Vector3 (2, 2, 4);
		Add<LevelFailTrigger> (vehicle).FailTag = "Water";
		Add<OnReviveReseter> (vehicle);
	}

	/// <summary>The six vehicle prefabs, each with the filler of its cargo.</summary>
	static GameObject[] ParkingVehicles () {
		GameObject[] vehicles = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			GameObject vehicle = vehicles[i] = EngineHost.Asset (Obj (VehicleNames[i]));
			Vehicle (vehicle);
			// Each vehicle's arrow is a child 3 above it.
			Add<ArrowController1> (vehicle).TargetObject = Obj ("Arrow", vehicle.transform, y: 3);
			if (i < 2) {
				GoodFilling goods = Add<GoodFilling> (vehicle);
				// Container trucks and oil tankers share the one HUD fill bar and image.
				goods.OilFillBar = fillBar;
				goods.fillBar = fill;
			} else if (i < 4) {
				// Log trucks get four inactive logs, Log1 to Log4, stacked at heights 1 to 4.
				Add<LogFilling> (vehicle).Logs = Enumerable.Range (1, 4).Select (n => Obj ("Log" + n, vehicle.transform, y: n, active: false)).ToArray ();
			} else {
				OilFilling oil = Add<OilFilling> (vehicle);
				oil.OilFillBar = fillBar;
				oil.fillBar = fill;
			}
			// Every vehicle reports completion through the one HUD complete bar.
			LevelCompleteTrigger goal = Add<LevelCompleteTrigger> (vehicle);
			goal.FillObject = completeBar;
			goal.FillImage = complete;
		}
		return vehicles;
	}

	/// <summary>Level 1 is the tutorial, the others parking levels with their three cargo sites.</summary>
	static Level ParkingLevel (GameObject level, int index, GameObject[] vehicles) {
		GameObject start = Obj ("StartingPoint", level.transform);
		// The level's start is at its origin, and its goal is a LevelComplete-tagged zone at z =
		// 150.
		GameObject goal = Zone ("CompleteObject", level.transform, 0, 150, "LevelComplete");
		// Index 0, shown as Level 1, is the tutorial; it builds no cargo sites.
		if (index == 0) {
			TutorialLevel tutorial = Add<TutorialLevel> (level);
			tutorial.Vehicles = vehicles;
			tutorial.StartingPoint = start;
			tutorial.CompleteObject = goal;
			// The note and its Continue button start hidden.
			tutorial.Note = Obj ("Note", level.transform, active: false);
			tutorial.continueButton = Obj ("Continue", tutorial.Note.transform, active: false);
			tutorial.MovingArrow = Obj ("MovingArrow", level.transform);
			return tutorial;
		}
		ParkingLevel parkingLevel = Add<ParkingLevel> (level);
		parkingLevel.Vehicles = vehicles;
		parkingLevel.StartingPoint = start;
		parkingLevel.CompleteObject = goal;
		// The three cargo sites lie at x = 60, 120 and 180. Each has a trigger zone at its origin,
		// tagged with the site's kind, and only the log site gets a LogFillingPoint.
		parkingLevel.Containers = Obj ("Containers", level.transform, 60);
		parkingLevel.ContainerFilling = Zone ("ContainerFilling", parkingLevel.Containers.transform, 0, 0, "ContainerFilling");
		parkingLevel.Logs = Obj ("Logs", level.transform, 120);
		parkingLevel.LogFilling = Zone ("LogFilling", parkingLevel.Logs.transform, 0, 0, "LogFilling");
		Add<LogFillingPoint> (parkingLevel.LogFilling);
		parkingLevel.OilRefinary = Obj ("OilRefinary", level.transform, 180);
		parkingLevel.OilFilling = Zone ("OilFilling", parkingLevel.OilRefinary.transform, 0, 0, "OilFilling");
		parkingLevel.startingBlockers = Obj ("StartingBlockers", level.transform);
		parkingLevel.TotalTime = 120;
		return parkingLevel;
	}
}
