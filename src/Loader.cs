/*
 * Once enabled, it waits time seconds and then loads build-index scene 1.
 */
using UnityEngine;

public class Loader : MonoBehaviour {

	public float time;

	void OnEnable () {
		Invoke ("LoadLevel", time);
	}

	void LoadLevel () {
		Application.LoadLevel (1);
	}

}
