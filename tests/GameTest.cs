using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Tests share static state (Time, DataCentre, the singletons), so they run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does: the example's scenes, scene 0 loaded, the progress
/// of a first run and an empty PlayerPrefs file of its own; what the scripts print is kept in Printed.
/// </summary>
public abstract class GameTest : IDisposable {
	readonly StringWriter printed = new StringWriter ();

	protected GameTest (bool parking = false) {
		EngineHost.Reset ();
		PlayerPrefs.FilePath = Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid () + ".playerprefs");
		DataCentre.UnlockLevels = new[] { true, false, false, false, false, false, false, false, false, false };
		DataCentre.UnlockVehicles = new[] { true, false, false, false, false, false };
		DataCentre.showTutorial = true;
		DataCentre.NoAds = false;
		DataCentre.VehicleController = 2;
		DataCentre.CurrentLevel = DataCentre.CurrentVehicleID = 0;
		Controller.Accel = Controller.Steer = 0;
		Controller.Brake = Controller.Reverse = false;
		Console.SetOut (printed);
		Scenes.Register (parking);
		EngineHost.LoadScene (0);
	}

	public void Dispose () {
		File.Delete (PlayerPrefs.FilePath);
		Assert.Empty (EngineHost.Errors);
	}

	protected string Printed { get { return printed.ToString (); } }

	protected static void Run (float seconds) { EngineHost.Run (seconds); }

	protected static void Frame () { EngineHost.Frame (EngineHost.FixedStep); }

	protected static GameObject Find (string name) { return EngineHost.Find (name); }

	/// <summary>The component on the object of that name, active or not.</summary>
	protected static T Get<T> (string name) { return EngineHost.Named (name).First ().GetComponent<T> (); }

	protected static bool Active (string name) { return Find (name) != null; }

	/// <summary>Loads a scene the way MenuManager does, at the end of a frame.</summary>
	protected static void Load (int scene, int level = 0) {
		DataCentre.CurrentLevel = level;
		MenuManager.Instance.LoadScene (scene);
		Frame ();
	}

	/// <summary>Puts the object where the target is and runs the given time, so triggers fire.</summary>
	protected static void Drive (string vehicle, string target, float seconds) {
		Find (vehicle).transform.position = Find (target).transform.position;
		Run (seconds);
	}

	/// <summary>Reads PlayerPrefs back from its file, as a new run does.</summary>
	protected static int Saved (string key) {
		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		return PlayerPrefs.GetInt (key, -1);
	}
}
