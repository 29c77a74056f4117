// Stand-in for the engine's built-in components that the scripts use: colliders (axis-aligned
// boxes at the world position), Camera, Animator (keeps the set triggers; nothing is animated),
// AudioSource (no sound device: it counts its plays) and PlayerPrefs (kept in a file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 Size { get { return Vector3.zero; } }
		internal virtual Vector3 Center { get { return Vector3.zero; } }

		internal bool Overlaps (Collider other) {
			Vector3 a = transform.TransformPoint (Center), b = other.transform.TransformPoint (other.Center);
			Vector3 reach = (Vector3.Scale (Size, transform.lossyScale) + Vector3.Scale (other.Size, other.transform.lossyScale)) * 0.5f;
			return Math.Abs (a.x - b.x) <= Math.Abs (reach.x) && Math.Abs (a.y - b.y) <= Math.Abs (reach.y) && Math.Abs (a.z - b.z) <= Math.Abs (reach.z);
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 Size { get { return size; } }
		internal override Vector3 Center { get { return center; } }
	}

	public class Camera : Behaviour {
		/// <summary>The first enabled Camera on an active object tagged MainCamera.</summary>
		public static Camera main {
			get { return FindObjectsOfType<Camera> ().FirstOrDefault (c => c.enabled && c.CompareTag ("MainCamera")); }
		}
	}

	public class Animator : Behaviour {
		/// <summary>Host side: the triggers set and not reset, in the order they were set.</summary>
		public readonly List<string> Triggers = new List<string> ();

		public void SetTrigger (string name) {
			if (!Triggers.Contains (name))
				Triggers.Add (name);
		}

		public void ResetTrigger (string name) { Triggers.Remove (name); }
	}

	public class AudioSource : Behaviour {
		/// <summary>Host side: how often Play was called.</summary>
		public int PlayCount;

		public void Play () { PlayCount++; }
	}

	/// <summary>
	/// Saved key-value pairs in a file: the PLAYERPREFS_FILE environment variable names it, by
	/// default one in the user's local application data, outside the repository.
	/// </summary>
	public static class PlayerPrefs {
		static string path = Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE")
			?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "game-standin", "game.playerprefs");
		static Dictionary<string, int> values;

		/// <summary>Host side: the file; setting it drops what was read, so the next read comes from that file.</summary>
		public static string FilePath {
			get { return path; }
			set { path = value; values = null; }
		}

		static Dictionary<string, int> Values {
			get {
				return values ?? (values = File.Exists (path)
					? File.ReadAllLines (path).Select (line => line.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1]))
					: new Dictionary<string, int> ());
			}
		}

		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return Values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) { Values[key] = value; }

		public static void Save () {
			Directory.CreateDirectory (Path.GetDirectoryName (Path.GetFullPath (path)));
			File.WriteAllLines (path, Values.Select (p => p.Key + "=" + p.Value));
		}
	}
}
