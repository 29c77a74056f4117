/*
 * Drives the story layout through each of its jobs by running simulated time, pressing keys and
 * calling the menu and HUD handlers directly. Each test then checks which named objects are
 * active, what the scripts printed and what was saved. Every test starts from the state GameTest
 * sets up: scene 0 loaded, only the first level and vehicle unlocked, and the tutorial on. Scene 1
 * holds the menus and scene 2 a level whose index is the zero-based DataCentre.CurrentLevel, so
 * Load (2, 2) plays the object named Level 3.
 */
using System;
using System.Runtime.Loader;
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;
using Xunit;

/// <summary>One short test for each job of the story layout, through the scenes that the start builds.</summary>
public class JobTests : GameTest {

	[Fact]
	public void J1_SplashShowsTheLoadingScreenThenLoadsTheMenus () {
		Assert.True (Active ("Loading"));
		// The menus must still be hidden at 2.9 s and shown by 3.1 s, which pins the splash's
		// switch to that window.
		Run (2.9f);
		Assert.False (Active ("MainMenu"));
		Run (0.2f);
		Assert.True (Active ("MainMenu"));
		Assert.False (Active ("Loading"));
	}

	[Fact]
	public void J2_MainMenuShowsLoadedAdsOpensPagesAndQuits () {
		// The menus are loaded again after 7.1 s, when every ad type is available (as J13 checks),
		// so the interstitial and the top banner show on entering them.
		Run (7.1f);
		Load (1);
		Assert.Contains ("Fyber: INTERSTITIAL ad shows", Printed);
		Assert.Contains ("Fyber: banner shows at the top", Printed);
		MainMenuController menu = Get<MainMenuController> ("MainMenu");
		menu.RateUs ();
		menu.MoreGames ();
		menu.NoAds ();
		Assert.Contains ("GameAnalytics design Rate Us", Printed);
		Assert.Contains ("OpenURL " + DataCentre.GAME_URL, Printed);
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=", Printed);
		Assert.Contains ("GameAnalytics design Attempt to buy No Ads", Printed);
		// Escape on the main menu is expected to ask the host to quit.
		EngineHost.Press (KeyCode.Escape);
		Frame ();
		Assert.True (EngineHost.QuitRequested);
	}

	[Fact]
	public void J3_MenusSwapOverlayAndGoBackWithAClick () {
		Run (10.1f);
		AudioSource click = MenuManager.Instance.GetComponent<AudioSource> ();
		// Each forward switch hides the menu left behind; Escape then goes back one step only, to
		// vehicle selection.
		Get<MainMenuController> ("MainMenu").SwitchNextMenu (Get<VehicleSelectionMenu> ("VehicleSelection"));
		Get<VehicleSelectionMenu> ("VehicleSelection").SwitchNextMenu (Get<LevelSelectionController> ("LevelSelection"));
		Assert.False (Active ("MainMenu"));
		Assert.False (Active ("VehicleSelection"));
		EngineHost.Press (KeyCode.Escape);
		Frame ();
		Assert.True (Active ("VehicleSelection"));
		Assert.False (Active ("LevelSelection"));
		// There is one click per switch, two forward and one back, so 3. Splitting on the ad text
		// gives one more piece than there are matches, so two interstitials give three pieces and
		// a count of 2.
		Assert.Equal (3, click.PlayCount);
		Assert.Equal (2, Printed.Split ("INTERSTITIAL ad shows").Length - 1);

		Load (2, 2);
		// In a level the pause menu opens over the HUD, which stays active while the object named
		// Pause hides; going back swaps the two again.
		Get<HudMenuController> ("HUD").SwitchNextMenu (Get<PauseMenuController> ("PauseMenu"));
		Assert.True (Active ("HUD"));
		Assert.False (Active ("Pause"));
		Get<PauseMenuController> ("PauseMenu").SwitchPreviousMenu ();
		Assert.False (Active ("PauseMenu"));
		Assert.True (Active ("Pause"));
	}

	[Fact]
	public void J4_AnUnlockedLevelLoadsAndALockedOneDoesNothing () {
		Run (3.1f);
		LevelSelectionController levels = Get<LevelSelectionController> ("LevelSelection");
		Get<MainMenuController> ("MainMenu").SwitchNextMenu (levels);
		Frame ();
		// With only UnlockLevels[0] set, Level1 has no lock and Level3 shows its lock.
		Assert.False (Get<LevelUnlockMeta> ("Level1").LockButton.activeSelf);
		Assert.True (Get<LevelUnlockMeta> ("Level3").LockButton.activeSelf);
		// LoadLevel takes the level's number counted from 1, so 3 means index 2. Index 2 is still
		// locked, so nothing loads and CurrentLevel stays 0; once UnlockLevels[2] is set, the same
		// call loads Level 3 with CurrentLevel 2.
		levels.LoadLevel (3);
		Frame ();
		Assert.True (Active ("LevelSelection"));
		Assert.Equal (0, DataCentre.CurrentLevel);
		DataCentre.UnlockLevels[2] = true;
		levels.LoadLevel (3);
		Frame ();
		Assert.Equal (2, DataCentre.CurrentLevel);
		Assert.True (Active ("Level 3"));
	}

	[Fact]
	public void J5_VehicleSelectionShowsEachVehicleAndUnlocksItWithARewardedVideo () {
		Run (7.1f);
		VehicleSelectionMenu menu = Get<VehicleSelectionMenu> ("VehicleSelection");
		Get<MainMenuController> ("MainMenu").SwitchNextMenu (menu);
		Frame ();
		// The stat bars show the shown vehicle's values, each vehicle has its own active model,
		// and the Left arrow appears only past the first vehicle.
		Assert.Equal (0.2f, Get<Image> ("Speed").fillAmount);
		Assert.False (Active ("Left"));
		Assert.True (Active ("ContainerTruck1"));
		Assert.True (Active ("Play"));
		menu.NextVehicle ();
		Frame ();
		Assert.Equal (new[] { 0.4f, 0.3f, 0.3f }, new[] { Get<Image> ("Speed").fillAmount, Get<Image> ("Handling").fillAmount, Get<Image> ("Brake").fillAmount });
		Assert.False (Active ("ContainerTruck1"));
		Assert.True (Active ("ContainerTruck2"));
		Assert.True (Active ("Left"));
		// The second vehicle is locked, so Unlock replaces Play until a rewarded video is shown.
		// The unlock is then written under Vehicle1, and Saved would give -1 had it not been.
		Assert.True (Active ("Unlock"));
		menu.ShowRewarededAndUnlock ();
		Frame ();
		Assert.True (Active ("Play"));
		Assert.False (Active ("Unlock"));
		Assert.Equal (1, Saved ("Vehicle1"));
	}

	[Fact]
	public void J6_StoryMovesThroughItsTasksSwappingVehiclesAndCompletes () {
		Load (2, 2);
		SmoothFollow follow = Get<SmoothFollow> ("Main Camera");
		// At index 2 the task text shows within 0.7 s and the camera follows the jeep; reaching
		// Goal swaps the jeep for the trailer truck and retargets the camera.
		Run (0.7f);
		Assert.Equal ("Load the jeep into the trailer", MenuManager.Instance.popUp.message.text);
		Assert.Equal (Find ("Jeep").transform, follow.target);
		Drive ("Jeep", "Goal", 3.2f);
		Assert.False (Active ("Jeep"));
		Assert.True (Active ("TraillerTruck"));
		Assert.Equal ("Get the Trailer to Army Beta base", MenuManager.Instance.popUp.message.text);
		Assert.Equal (Find ("TrailerToFollow").transform, follow.target);
		// Comparing positions 0.1 s apart checks that the camera keeps moving after the switch,
		// not only that its target changed.
		Vector3 camera = follow.transform.position;
		Run (0.1f);
		Assert.NotEqual (camera, follow.transform.position);
		Drive ("TraillerTruck", "Goal", 3.2f);
		Assert.True (Active ("LevelComplete"));
		// Finishing index 2 unlocks index 3. Index 8 then needs two deliveries, the movable
		// trailer first and then the tank.
		Assert.True (DataCentre.UnlockLevels[3]);
		Load (2, 8);
		Drive ("MovebableTrailer", "Goal", 3.5f);
		Drive ("Tank", "Goal", 3.5f);
		Assert.True (Active ("LevelComplete"));
	}

	[Fact]
	public void J7_TutorialStoryWaitsForEachInputThenClearsTheFlag () {
		// In the tutorial each hint trigger follows only the press the previous one asked for, and
		// the timer object appears only after the last hint.
		Load (2, 0);
		Animator hints = Get<Animator> ("_tutorialAnimation");
		HudMenuController hud = Get<HudMenuController> ("HUD");
		Assert.False (Active ("timmer"));
		MenuManager.Instance.popUp.ClosePopup ();
		Run (3);
		Assert.Equal (new[] { "Steer" }, hints.Triggers);
		hud.AccelPressed ();
		Run (3.6f);
		Assert.Equal (new[] { "Steer", "Disapper", "Left" }, hints.Triggers);
		hud.LeftPressed ();
		Run (1.6f);
		Assert.Contains ("Right", hints.Triggers);
		hud.RightPressed ();
		Run (1.1f);
		Assert.True (Active ("timmer"));
		MenuManager.Instance.popUp.ClosePopup ();
		Run (3.1f);
		// Once the last popup closes, the tutorial flag is cleared and the ordinary parking task
		// begins.
		Assert.False (DataCentre.showTutorial);
		Assert.Equal ("Park Jeep To That Spot", MenuManager.Instance.popUp.message.text);
		MenuManager.Instance.popUp.ClosePopup ();
		Drive ("Jeep", "Goal", 3.2f);
		Assert.True (Active ("LevelComplete"));
	}

	[Fact]
	public void J9_HudInputsDriveTheControllerAndArrowKeysEaseSteering () {
		// Index 2 with VehicleController 2 shows ButtonControl, and the HUD handlers write
		// straight to the static Controller fields; Reverse turns Accel to -1.
		Load (2, 2);
		HudMenuController hud = Get<HudMenuController> ("HUD");
		Assert.True (Active ("ButtonControl"));
		hud.AccelPressed ();
		hud.BrakePressed ();
		Assert.Equal (1, Controller.Accel);
		Assert.True (Controller.Brake);
		hud.RevrsePressed ();
		Assert.Equal (-1, Controller.Accel);
		hud.LeftPressed ();
		Assert.Equal (1, Controller.Steer);
		hud.RightPressed ();
		Assert.Equal (-1, Controller.Steer);
		hud.RightReleased ();
		// Holding the left arrow eases Steer rather than setting it: after 0.1 s Steer is -0.7 to
		// three decimals, and it settles back to 0 within 0.2 s of release.
		EngineHost.Press (KeyCode.LeftArrow);
		Run (0.1f);
		Assert.Equal (-0.7f, Controller.Steer, 3);
		EngineHost.Release (KeyCode.LeftArrow);
		Run (0.2f);
		Assert.Equal (0, Controller.Steer);
		// Forward clears Reverse and shows the Forward button in place of Reverse.
		Get<VehicleControllerMeta> ("ButtonControl").Forward ();
		Assert.False (Controller.Reverse);
		Assert.True (Active ("Forward"));
		Assert.False (Active ("Reverse"));
	}

	[Fact]
	public void J10_PausingStopsTheLevelUntilResumedAndLeadsToRestartOrHome () {
		Load (2, 2);
		HudMenuController hud = Get<HudMenuController> ("HUD");
		PauseMenuController pause = Get<PauseMenuController> ("PauseMenu");
		hud.AccelPressed ();
		// Opening the pause menu stops time and zeros Accel; Resume sets timeScale back to 1.
		hud.SwitchNextMenu (pause);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, Controller.Accel);
		Assert.False (Active ("Pause"));
		pause.Resume ();
		Assert.Equal (1, Time.timeScale);
		Assert.True (Active ("Pause"));
		// A new HUD instance after Restart shows the level was reloaded. Going home from a paused
		// level must leave timeScale at 1.
		pause.Restart ();
		Frame ();
		Assert.NotSame (hud, Get<HudMenuController> ("HUD"));
		Assert.True (Active ("Level 3"));
		Get<HudMenuController> ("HUD").SwitchNextMenu (Get<PauseMenuController> ("PauseMenu"));
		Get<PauseMenuController> ("PauseMenu").GoHome ();
		Frame ();
		Assert.True (Active ("MainMenu"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void J11_WaterFailsTheLevelAndReviveReturnsTheVehicleAndTheHud () {
		Load (2, 1);
		MenuManager.Instance.popUp.ClosePopup ();
		// The start position is taken after the popup closes, so the test can check that Revive
		// puts the jeep back exactly there.
		Vector3 start = Find ("Jeep").transform.position;
		Get<HudMenuController> ("HUD").AccelPressed ();
		// Touching Water fails the level within 0.1 s and zeros Accel.
		Drive ("Jeep", "Water", 0.1f);
		Assert.True (Active ("LevelFailed"));
		Assert.Equal (0, Controller.Accel);
		Get<LevelFailController> ("LevelFailed").Revive ();
		Frame ();
		Assert.False (Active ("LevelFailed"));
		Assert.True (Active ("Pause"));
		Assert.Equal (start, Find ("Jeep").transform.position);
	}

	[Fact]
	public void J12_LevelCompleteOpensOverTheHudSavesTheUnlockAndPlaysTheNext () {
		Run (7.1f);
		Load (2, 1);
		// LevelComplete opens over the HUD rather than replacing it, and finishing index 1 saves
		// Level2 as 1; Next then loads index 2.
		GameManager.Instance.LevelComplete ();
		Assert.True (Active ("LevelComplete"));
		Assert.True (Get<HudMenuController> ("HUD").gameObject.activeSelf);
		Assert.Contains ("Fyber: INTERSTITIAL ad shows", Printed);
		Assert.Equal (1, Saved ("Level2"));
		Get<LevelCompleteController> ("LevelComplete").Next ();
		Frame ();
		Assert.Equal (2, DataCentre.CurrentLevel);
		Assert.True (Active ("Level 3"));
	}

	[Fact]
	public void J13_AdsLoadWhileOnlineAndShowWithTheirCallbacksAndBanner () {
		AdsManager ads = AdsManager.Instance;
		AdsTester tester = Get<AdsTester> ("AdsTester");
		// After 7.1 s every ad type is available, and a shown ad answers through its callback
		// before ShowAd returns.
		Run (7.1f);
		foreach (AdsManager.AdType type in Enum.GetValues (typeof (AdsManager.AdType)))
			Assert.True (ads.IsAdAvailable (type));
		Assert.True (tester.Inter.interactable);
		bool? shown = null;
		ads.ShowAd (AdsManager.AdType.REWARDED_VIDEO, result => shown = result);
		Assert.True (shown);
		ads.ShowBanner (false);
		ads.HideBanner ();
		tester.HideBanner ();
		// Carriage returns are removed so that the three banner lines match whatever line ending
		// the writer used.
		Assert.Contains ("Fyber: banner shows at the bottom\nFyber: banner hidden\nFyber: banner removed", Printed.Replace ("\r", ""));
		// After 0.1 s the tester's Reward and top-banner buttons are disabled, because those slots
		// were just used, while Offer stays enabled; 3 s later both are enabled again.
		Run (0.1f);
		Assert.False (tester.Reward.interactable);
		Assert.False (tester.BannerTopShow.interactable);
		Assert.True (tester.Offer.interactable);
		Run (3);
		Assert.True (tester.Reward.interactable);
		Assert.True (tester.BannerTopShow.interactable);
	}

	[Fact]
	public void J14_AnalyticsCallsReachGameAnalyticsWithTheirValues () {
		GAManager analytics = GAManager.Instance;
		// Each call is checked by the line GameAnalytics prints; a score appears only when one is
		// passed, including 0.
		analytics.LogDesignEvent ("Vehicle:Unlock", 2);
		analytics.PurchaseEvent ("USD", 199, "NoAds", "noads_1", "Shop");
		analytics.ProgressionEvent (GAProgressionStatus.Complete, "Army", "Level3", "Story", 3);
		analytics.ProgressionEvent (GAProgressionStatus.Fail, "Army", "Level4", 0);
		analytics.ProgressionEvent (GAProgressionStatus.Start, "Army", "Level5");
		Assert.Contains ("GameAnalytics design Vehicle:Unlock 2", Printed);
		Assert.Contains ("GameAnalytics business USD 199 NoAds noads_1 Shop", Printed);
		Assert.Contains ("GameAnalytics progression Complete Army Level3 Story score 3", Printed);
		Assert.Contains ("GameAnalytics progression Fail Army Level4 score 0", Printed);
		Assert.Contains ("GameAnalytics progression Start Army Level5", Printed);
	}

	[Fact]
	public void J15_SavedProgressComesBackInANewRun () {
		// Every saved field is moved away from the defaults GameTest sets, so each value read back
		// can only have come from the file.
		DataCentre.UnlockLevels[4] = DataCentre.UnlockVehicles[3] = DataCentre.NoAds = true;
		DataCentre.showTutorial = false;
		DataCentre.VehicleController = 1;
		DataCentre.Save ();
		// A new run: the game's scripts loaded afresh, reading PlayerPrefs from its file.
		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		// Loading the game assembly again into a collectible AssemblyLoadContext gives a second
		// DataCentre type whose statics start afresh, like a new process. Its fields are read by
		// reflection because that type is not the one this test was compiled against.
		Type fresh = new AssemblyLoadContext ("new run", true).LoadFromAssemblyPath (typeof (DataCentre).Assembly.Location).GetType ("DataCentre");
		Func<string, object> read = field => fresh.GetField (field).GetValue (null);
		Assert.Equal (new[] { true, false, false, false, true, false, false, false, false, false }, read ("UnlockLevels"));
		Assert.Equal (new[] { true, false, false, true, false, false }, read ("UnlockVehicles"));
		Assert.Equal (true, read ("NoAds"));
		Assert.Equal (false, read ("showTutorial"));
		Assert.Equal (1, read ("VehicleController"));
	}

	[Fact]
	public void J16_ArrowsGateAndEffectsInALevel () {
		Load (2, 1);
		ArrowController arrow = Get<ArrowController> ("Arrow");
		// A rotation that differs after 0.5 s shows the arrow turns. The gate opens in GateZone
		// and closes at Checkpoint, which then points the arrow at Goal and disables its own
		// collider.
		Quaternion facing = arrow.transform.rotation;
		Run (0.5f);
		Assert.NotEqual (facing, arrow.transform.rotation);
		Drive ("Jeep", "GateZone", 0.1f);
		Assert.Equal (new[] { "Open" }, Get<Animator> ("Gate").Triggers);
		Drive ("Jeep", "Checkpoint", 0.1f);
		Assert.Equal (new[] { "Close" }, Get<Animator> ("Gate").Triggers);
		Assert.Equal (Find ("Goal"), arrow.LookatTarget);
		Assert.False (Get<Collider> ("Checkpoint").enabled);
		Assert.Equal ("50.00 FPS", Get<Text> ("FPS").text);
		// The radar has turned by now, and a vehicle that is disabled and enabled again is put
		// back at local zero.
		Assert.NotEqual (0, Find ("Radar").transform.eulerAngles.y);
		GameObject jeep = Find ("Jeep");
		jeep.SetActive (false);
		jeep.SetActive (true);
		Assert.Equal (Vector3.zero, jeep.transform.localPosition);
		Run (5);
		// The smoke object is gone after 5 s.
		Assert.False (Active ("Smoke"));
	}

	[Fact]
	public void J16_TurntableResetsAndTurnsAndTheTitleEasesIn () {
		Run (3.1f);
		// At 3.1 s the title sits strictly between 0.1 and 9.9, so it is still easing in.
		Assert.InRange (Find ("Title").transform.localPosition.y, 0.1f, 9.9f);
		VehicleSelectionMenu menu = Get<VehicleSelectionMenu> ("VehicleSelection");
		Get<MainMenuController> ("MainMenu").SwitchNextMenu (menu);
		Run (0.5f);
		Transform turntable = Find ("Turntable").transform;
		// After 0.5 s the turntable is at 25 degrees, a rate of 50 degrees per second; reopening
		// the menu resets its position, scale and turn.
		Assert.Equal (25, turntable.eulerAngles.y, 0);
		turntable.localPosition = turntable.localScale = new Vector3 (2, 2, 2);
		menu.SwitchPreviousMenu ();
		Get<MainMenuController> ("MainMenu").SwitchNextMenu (menu);
		Assert.Equal (Vector3.zero, turntable.localPosition);
		Assert.Equal (Vector3.one, turntable.localScale);
		Assert.Equal (0, turntable.eulerAngles.y, 3);
	}
}
