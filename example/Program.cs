/*
 * Runs the game without a screen, driven by a script on standard input. It registers the three
 * scenes, choosing the parking layout when one argument is exactly "parking", and loads scene 0.
 * It then splits each line into words, echoes it and hands it to Command. Time passes only through
 * EngineHost: wait runs for the given time, call and move then run one fixed step, and key holds a
 * key for a time or for one step. A failing command prints one error line and the loop goes on,
 * until input ends or a quit is requested.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: registers the scenes, loads scene 0 and runs frames while it reads commands from
/// standard input, one a line (see the README). Add "parking" to play the parking layout.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		Scenes.Register (args.Contains ("parking"));
		EngineHost.LoadScene (0);
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine ()) != null) {
			// A quoted run counts as one word with its quotes stripped, so show "Level 1" gives
			// the two words show and Level 1.
			string[] words = Regex.Matches (line, "\"[^\"]*\"|\\S+").Select (m => m.Value.Trim ('"')).ToArray ();
			// Blank lines and lines starting with # are skipped without being echoed.
			if (words.Length == 0 || words[0].StartsWith ("#"))
				continue;
			Console.WriteLine ("> " + line);
			try {
				Command (words);
			} catch (Exception e) {
				// MethodInfo.Invoke wraps an exception from the called method in a
				// TargetInvocationException, so the inner message is the useful one.
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	static void Command (string[] words) {
		switch (words[0]) {
		case "wait":
			EngineHost.Run (float.Parse (words[1]));
			break;
		case "call":
			// The optional fourth word is the one argument passed to the method.
			Call (words[1], words[2], words.Length > 3 ? words[3] : null);
			EngineHost.Frame (EngineHost.FixedStep);
			break;
		case "key":
			KeyCode key = (KeyCode)Enum.Parse (typeof (KeyCode), words[1]);
			EngineHost.Press (key);
			// The key stays pressed for the given time, or for one fixed step if none is given,
			// and is then released.
			EngineHost.Run (words.Length > 2 ? float.Parse (words[2]) : EngineHost.FixedStep);
			EngineHost.Release (key);
			break;
		case "move":
			GameObject moved = Active (words[1]);
			// "away" puts the object at (1000, 0, 1000), far from every zone Scenes builds, whose
			// offsets stay within 180 of a level's origin.
			moved.transform.position = words[2] == "away" ? new Vector3 (1000, 0, 1000) : Active (words[2]).transform.position;
			EngineHost.Frame (EngineHost.FixedStep);
			break;
		case "net":
			// Any word other than off makes the device reachable; the ad requester reads this to
			// choose between an ad and a failure.
			Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
			break;
		case "show":
			if (words.Length > 1)
				Show (EngineHost.Named (words[1]).First ());
			else
				Show ();
			break;
		default:
			throw new ArgumentException ("unknown command " + words[0]);
		}
	}

	static GameObject Active (string name) {
		GameObject go = EngineHost.Find (name);
		// Both objects named by move must be found by EngineHost.Find, or the command ends in an
		// error line.
		if (go == null)
			throw new ArgumentException ("no active object " + name);
		return go;
	}

	/// <summary>What a UI event does: the public method of a script on the active object of that name.</summary>
	static void Call (string objectName, string methodName, string argument) {
		foreach (GameObject go in EngineHost.Named (objectName).Where (go => go.activeInHierarchy))
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour> ()) {
				// The first public method with that name is taken, with no parameter when no
				// argument is given and exactly one otherwise; objects are tried in Named order
				// and scripts in component order, and only the first match runs.
				MethodInfo method = script.GetType ().GetMethods ().FirstOrDefault (m => m.Name == methodName && m.GetParameters ().Length == (argument == null ? 0 : 1));
				if (method == null)
					continue;
				object[] arguments = null;
				int number;
				if (argument != null)
					arguments = new object[] { int.TryParse (argument, out number) ? number : (object)EngineHost.Named (argument).First ().GetComponents<Component> ().First (c => method.GetParameters ()[0].ParameterType.IsInstanceOfType (c)) };
				method.Invoke (script, arguments);
				return;
			}
		// Reached only when no active object of that name has a matching method.
		throw new ArgumentException ("no active " + objectName + " with " + methodName);
	}

	static void Show () {
		Console.WriteLine ("menus: " + string.Join (", ", UnityEngine.Object.FindObjectsOfType<IMenuController> ().Select (m => m.name)));
		PopUp popUp = MenuManager.Instance.popUp;
		// The popup text is printed only while its backing is active in the hierarchy.
		if (popUp.FUllBG.activeInHierarchy)
			Console.WriteLine ("popup: " + popUp.message.text);
	}

	static void Show (GameObject go) {
		Transform t = go.transform;
		string text = go.name + ": active " + go.activeInHierarchy + ", position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale;
		if (go.GetComponent<Text> () != null)
			text += ", text \"" + go.GetComponent<Text> ().text + "\"";
		if (go.GetComponent<Image> () != null)
			text += ", fill " + go.GetComponent<Image> ().fillAmount.ToString ("F2");
		if (go.GetComponent<Button> () != null)
			text += ", interactable " + go.GetComponent<Button> ().interactable;
		if (go.GetComponent<Animator> () != null)
			text += ", triggers [" + string.Join (", ", go.GetComponent<Animator> ().Triggers) + "]";
		Console.WriteLine (text);
	}
}
