using UnityEngine;

/// <summary>
/// The player's progress and choices, shared by every scene. Save writes the unlocks, the tutorial
/// flag, NoAds and the control scheme to PlayerPrefs; they are read back on the first use in a run.
/// </summary>
public static class DataCentre {

	/// <summary>
	/// The game's store page; the id is a placeholder.
	/// </summary>
	public const string GAME_URL = "https://play.google.com/store/apps/details?id=com.placeholder.armytransport";

	public static int CurrentLevel;
	public static int CurrentVehicleID;
	public static int StarsEarned;
	/// <summary>
	/// 1 steering wheel, 2 buttons, anything else tilt.
	/// </summary>
	public static int VehicleController = PlayerPrefs.GetInt ("VehicleController", 2);
	public static bool NoAds = PlayerPrefs.GetInt ("NoAds", 0) == 1;
	public static bool showTutorial = PlayerPrefs.GetInt ("showTutorial", 1) == 1;
	public static bool[] UnlockLevels = Load ("Level", 10);
	public static bool[] UnlockVehicles = Load ("Vehicle", 6);

	public static void Save () {
		for (int i = 0; i < UnlockLevels.Length; i++)
			PlayerPrefs.SetInt ("Level" + i, UnlockLevels[i] ? 1 : 0);
		for (int i = 0; i < UnlockVehicles.Length; i++)
			PlayerPrefs.SetInt ("Vehicle" + i, UnlockVehicles[i] ? 1 : 0);
		PlayerPrefs.SetInt ("showTutorial", showTutorial ? 1 : 0);
		PlayerPrefs.SetInt ("NoAds", NoAds ? 1 : 0);
		PlayerPrefs.SetInt ("VehicleController", VehicleController);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// The first entry is always unlocked.
	/// </summary>
	static bool[] Load (string key, int count) {
		bool[] unlocked = new bool[count];
		for (int i = 0; i < count; i++)
			unlocked[i] = i == 0 || PlayerPrefs.GetInt (key + i, 0) == 1;
		return unlocked;
	}
}
