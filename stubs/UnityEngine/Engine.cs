// Stand-in for the engine's static services: Time, Input, Application, SceneManager and Debug.
// The host (EngineHost) advances time, presses keys and sets the network state.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		/// <summary>The last frame's time, times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape = 27, RightArrow = 275, LeftArrow = 276 }

	public static class Input {
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) { return held.Contains (key); }

		/// <summary>True only in the frame the key went down.</summary>
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		/// <summary>The device's connection; the host sets it.</summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void LoadLevel (int index) { SceneManagement.SceneManager.LoadScene (index); }

		/// <summary>The browser is the host's: the address is printed.</summary>
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }

		public static void Quit () {
			Console.WriteLine ("Application.Quit");
			EngineHost.QuitRequested = true;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }

		public static void LogException (Exception exception) {
			Console.WriteLine ("Exception: " + exception);
			EngineHost.Errors.Add (exception);
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>Loads the scene of that build index at the end of the frame.</summary>
		public static void LoadScene (int sceneBuildIndex) { EngineHost.RequestScene (sceneBuildIndex); }
	}
}
