/*
 * Checks the edge cases the jobs rest on: the bounds of vehicle choice, the task countdown, which
 * control panel shows, how ads answer and fill, when menus show no ads, going back from the first
 * menu and Next on the last level. ParkingRuleTests does the same for the parking layout's
 * vehicles.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest {

	[Fact]
	public void VehicleChoiceStopsAtTheFirstAndLastVehicle () {
		Run (3.1f);
		VehicleSelectionMenu menu = Get<VehicleSelectionMenu> ("VehicleSelection");
		Get<MainMenuController> ("MainMenu").SwitchNextMenu (menu);
		// PreviousVehicle at index 0 stays at 0, and seven NextVehicle calls stop at 5, the last
		// of six vehicles, hiding the Right arrow.
		menu.PreviousVehicle ();
		Assert.Equal (0, DataCentre.CurrentVehicleID);
		for (int i = 0; i < 7; i++)
			menu.NextVehicle ();
		Frame ();
		Assert.Equal (5, DataCentre.CurrentVehicleID);
		Assert.Equal (0.8f, Get<Image> ("Speed").fillAmount);
		Assert.False (Active ("Right"));
		Assert.True (Active ("OilTanker2"));
	}

	[Fact]
	public void TaskCountdownStopsWhenThePlayerLeavesAndHoldsWhilePaused () {
		Load (2, 3);
		// After 1.5 s at Goal the countdown reads 2. Leaving for 5 s hides the timer without
		// completing, and a pause holds the count, so the level completes only after resuming.
		Drive ("SimpleTruck", "Goal", 1.5f);
		Assert.Equal ("2", Get<Text> ("TimerText").text);
		Find ("SimpleTruck").transform.position = new Vector3 (0, 0, 50);
		Run (5);
		Assert.False (Active ("Timer"));
		Assert.False (Active ("LevelComplete"));
		Drive ("SimpleTruck", "Goal", 0.5f);
		GameManager.Instance.LevelPaused ();
		Run (5);
		Assert.False (Active ("LevelComplete"));
		GameManager.Instance.LevelResume ();
		Run (3.2f);
		Assert.True (Active ("LevelComplete"));
	}

	[Fact]
	public void ControlPanelFollowsTheChosenScheme () {
		// Scheme 1 shows the steering wheel and 0 the tilt panel; IsFocus (true) applies a changed
		// scheme without a reload.
		DataCentre.VehicleController = 1;
		Load (2, 2);
		Assert.True (Active ("SteeringWheel"));
		Assert.False (Active ("ButtonControl"));
		DataCentre.VehicleController = 0;
		Get<HudMenuController> ("HUD").IsFocus (true);
		Assert.True (Active ("TiltControl"));
		Assert.False (Active ("SteeringWheel"));
	}

	[Fact]
	public void AdsManagerAnswersAtOnceWithoutAdsFillsTwoSlotsAndDropsAdsOffline () {
		AdsManager ads = AdsManager.Instance;
		bool? shown = null;
		// Before anything has loaded, ShowAd answers false at once. After 10.1 s two interstitials
		// show and a third answers false, and within 3 s offline the banner and offer wall stop
		// being available.
		ads.ShowAd (AdsManager.AdType.INTERSTATIAL, result => shown = result);
		Assert.False (shown);
		Run (10.1f);
		for (int i = 0; i < 2; i++) {
			shown = null;
			ads.ShowAd (AdsManager.AdType.INTERSTATIAL, result => shown = result);
			Assert.True (shown);
		}
		ads.ShowAd (AdsManager.AdType.INTERSTATIAL, result => shown = result);
		Assert.False (shown);
		Application.internetReachability = NetworkReachability.NotReachable;
		Run (3);
		Assert.False (ads.IsAdAvailable (AdsManager.AdType.BANNER));
		Assert.False (ads.IsAdAvailable (AdsManager.AdType.OFFER_WALL));
	}

	[Fact]
	public void MenusShowNoAdsWithNoAdsSetOrBeforeTheReleaseDate () {
		Run (7.1f);
		DataCentre.NoAds = true;
		Load (1);
		DataCentre.NoAds = false;
		AdsManager ads = AdsManager.Instance;
		ads.enabled = false;
		// A year later than the current one keeps the release date ahead, so, as with NoAds, no ad
		// shows, yet the banner still counts as available.
		ads.Year = DateTime.Now.Year + 1;
		ads.enabled = true;
		Load (1);
		Assert.DoesNotContain ("shows", Printed);
		Assert.True (ads.IsAdAvailable (AdsManager.AdType.BANNER));
	}

	[Fact]
	public void GoingBackWithNoPreviousMenuKeepsTheMenu () {
		Run (3.1f);
		// Going back from the main menu, which has nothing before it, leaves the menu shown.
		Get<MainMenuController> ("MainMenu").SwitchPreviousMenu ();
		Frame ();
		Assert.True (Active ("MainMenu"));
	}

	[Fact]
	public void NextFromTheLastLevelPlaysItAgain () {
		// Index 9 is the last of the ten levels, so Next loads it again.
		Load (2, 9);
		GameManager.Instance.LevelComplete ();
		Get<LevelCompleteController> ("LevelComplete").Next ();
		Frame ();
		Assert.Equal (9, DataCentre.CurrentLevel);
		Assert.True (Active ("Level 10"));
	}
}

/// <summary>The parking layout's branches.</summary>
public class ParkingRuleTests : GameTest {

	public ParkingRuleTests () : base (true) { }

	[Fact]
	public void LogTruckLoadsLogsAtItsSiteAndUnloadsThemAtTheGoal () {
		// Vehicle 2 is the log truck. It shows logs, not containers, and its arrow leads to
		// LogFilling; after 7.2 s there Log4 is loaded and the arrow turns to CompleteObject,
		// where the logs are gone within 1.95 s.
		DataCentre.CurrentVehicleID = 2;
		Load (2, 1);
		ArrowController1 arrow = Get<ArrowController1> ("LogTruck1");
		Assert.True (Active ("Logs"));
		Assert.False (Active ("Containers"));
		Assert.Equal (Find ("LogFilling"), arrow.LookatTarget);
		Drive ("LogTruck1", "LogFilling", 7.2f);
		Assert.True (Active ("Log4"));
		Assert.Equal (Find ("CompleteObject"), arrow.LookatTarget);
		Drive ("LogTruck1", "CompleteObject", 1.95f);
		Assert.False (Active ("Log1") || Active ("Log4"));
	}

	[Fact]
	public void OilTankerIsSentToTheRefinery () {
		// Vehicle 5, the oil tanker, shows the refinery and its arrow points at OilFilling.
		DataCentre.CurrentVehicleID = 5;
		Load (2, 4);
		Assert.True (Active ("OilRefinary"));
		Assert.False (Active ("Logs"));
		Assert.Equal (Find ("OilFilling"), Get<ArrowController1> ("OilTanker2").LookatTarget);
	}
}
