using UnityEngine;

public class LevelUnlockMeta : MonoBehaviour {

    public GameObject LockButton;
	public int LevelNo;
    void OnEnable () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame, so the lock hides as soon as the level unlocks; LevelNo is 1-based.
		LockButton.SetActive(!DataCentre.UnlockLevels[LevelNo - 1]);
	}
}
