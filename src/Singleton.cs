using UnityEngine;

/// <summary>
/// Instance stays null until Awake has run on the first object, so reading it earlier returns null.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T _instance;
	public static T Instance   {
		get   {
			return _instance;
		}
	}
	void Awake()   {
		if (_instance == null)   {
			//If I am the first instance, make me the Singleton
			_instance = this as T;
			// The whole GameObject persists across scene loads, along with any other components on
			// it.
			DontDestroyOnLoad(gameObject);
		}   else   {
			// If a Singleton already exists and you find
			//another reference in scene, destroy it!
			Destroy(this.gameObject);
		}
	}
}
