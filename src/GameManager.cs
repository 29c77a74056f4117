using UnityEngine;

/// <summary>
/// Raises the level events on every active GameController in the scene and moves the active
/// level's story on.
/// </summary>
public class GameManager : Singleton<GameManager> {

	public AudioSource buttonClick;

	/// <summary>
	/// Sends OnLevelStart, then starts the story of the active level, if it has one.
	/// </summary>
	public void LevelStart () {
		Broadcast (controller => controller.OnLevelStart ());
		LevelStoryController story = FindObjectOfType<LevelStoryController> ();
		if (story != null)
			story.StartStory ();
	}

	/// <summary>
	/// Stops scaled time; realtime waits go on.
	/// </summary>
	public void LevelPaused () {
		Time.timeScale = 0;
		Broadcast (controller => controller.OnLevelPaused ());
	}

	public void LevelResume () {
		Time.timeScale = 1;
		Broadcast (controller => controller.OnLevelResume ());
	}

	public void LevelRestart () {
		Broadcast (controller => controller.OnLevelRestart ());
	}

	public void LevelFailed () {
		Broadcast (controller => controller.OnLevelFailed ());
	}

	public void LevelRevive () {
		Broadcast (controller => controller.OnLevelRevive ());
		LevelStoryController story = FindObjectOfType<LevelStoryController> ();
		if (story != null)
			story.ReviveLevel ();
	}

	/// <summary>
	/// Saves after the hooks, so the unlock that Level.OnLevelComplete makes lasts.
	/// </summary>
	public void LevelComplete () {
		Broadcast (controller => controller.OnLevelComplete ());
		DataCentre.Save ();
	}

	public void TaskCompleted () {
		Broadcast (controller => controller.OnTaskComplete ());
		FindObjectOfType<LevelStoryController> ().NextTask ();
	}

	public void PlayButtonClick () {
		buttonClick.Play ();
	}

	void Broadcast (System.Action<GameController> hook) {
		// Taken before the first call, so a menu that a hook opens does not hear the same event.
		foreach (GameController controller in FindObjectsOfType<GameController> ())
			hook (controller);
	}
}
