// Stand-in for the engine's player loop (host side, not an engine API): it registers and loads
// scenes, sends the lifecycle messages, runs frames with their fixed steps, triggers, invokes and
// coroutines, and lets the host press keys and find objects by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class EngineHost {
		public const float FixedStep = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Invocation> invocations = new List<Invocation> ();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>> ();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)> ();
		static List<GameObject> made;
		static int building, pendingScene = -1;
		static double fixedClock;
		internal static double time, realtime;
		internal static int frameCount;

		/// <summary>Exceptions that scripts threw; each is printed, as the engine's console does, and the frame goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception> ();
		/// <summary>Set by Application.Quit: the host ends its loop.</summary>
		public static bool QuitRequested;

		internal class Invocation {
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float repeat;
		}

		public static void RegisterScene (int buildIndex, Action build) { scenes[buildIndex] = build; }

		/// <summary>Loads a scene now: every object not kept by DontDestroyOnLoad goes, then the scene's builder runs.</summary>
		public static void LoadScene (int buildIndex) {
			pendingScene = -1;
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null && !go.keep)
					DestroyNow (go);
			Build (scenes[buildIndex]);
		}

		internal static void RequestScene (int buildIndex) {
			if (!scenes.ContainsKey (buildIndex))
				throw new ArgumentException ("Scene with build index " + buildIndex + " couldn't be loaded: it is not in the build");
			pendingScene = buildIndex;
		}

		/// <summary>
		/// Objects made inside build get Awake and OnEnable only when it ends, after their fields are
		/// set, as the objects of a scene file do.
		/// </summary>
		public static void Build (Action build) {
			List<GameObject> outer = made;
			made = new List<GameObject> ();
			building++;
			try {
				build ();
			} finally {
				building--;
				List<GameObject> inner = made;
				made = outer;
				if (outer != null)
					outer.AddRange (inner);
				else
					foreach (GameObject go in inner)
						Enable (go);
			}
		}

		/// <summary>Marks an object as an asset outside the scene (a prefab), for Instantiate.</summary>
		public static GameObject Asset (GameObject go) {
			go.asset = true;
			return go;
		}

		/// <summary>Destroys every object, kept ones too, and clears the loop's state.</summary>
		public static void Reset () {
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null)
					DestroyNow (go);
			coroutines.Clear ();
			invocations.Clear ();
			doomed.Clear ();
			Errors.Clear ();
			Input.held.Clear ();
			Time.timeScale = 1;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			QuitRequested = false;
			pendingScene = -1;
		}

		/// <summary>The scene's objects of that name, the active ones first.</summary>
		public static IEnumerable<GameObject> Named (string name) {
			return objects.Where (go => go.name == name && !go.inAsset).OrderBy (go => !go.activeInHierarchy);
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find (string name) { return Named (name).FirstOrDefault (go => go.activeInHierarchy); }

		public static void Press (KeyCode key) {
			Input.held.Add (key);
			Input.down.Add (key);
		}

		public static void Release (KeyCode key) { Input.held.Remove (key); }

		/// <summary>Runs frames of step seconds until the given seconds have passed.</summary>
		public static void Run (float seconds, float step = FixedStep) {
			for (int i = (int)Math.Round (seconds / step); i > 0 && !QuitRequested; i--)
				Frame (step);
		}

		/// <summary>
		/// One frame: Start where due, fixed steps of scaled time with the trigger pass, Update,
		/// invokes, coroutines, LateUpdate, then destroys and the scene load asked for.
		/// </summary>
		public static void Frame (float seconds) {
			frameCount++;
			realtime += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			fixedClock += Time.deltaTime;
			Starts ();
			for (; fixedClock >= FixedStep - 1e-6; fixedClock -= FixedStep) {
				Each ("FixedUpdate");
				Triggers ();
			}
			Starts ();
			Each ("Update");
			foreach (Invocation call in invocations.ToArray ())
				if (time >= call.at - 1e-6 && invocations.Contains (call)) {
					if (call.repeat < 0)
						invocations.Remove (call);
					call.at += call.repeat;
					if (call.owner != null)
						Send (call.owner, call.method);
				}
			foreach (Coroutine co in coroutines.ToArray ())
				if (coroutines.Contains (co) && Ready (co))
					Step (co);
			Each ("LateUpdate");
			foreach (var pair in doomed.ToArray ())
				if (time >= pair.Value - 1e-6) {
					doomed.Remove (pair);
					DestroyNow (pair.Key);
				}
			Input.down.Clear ();
			if (pendingScene >= 0)
				LoadScene (pendingScene);
		}

		internal static void Register (GameObject go) {
			objects.Add (go);
			if (made != null)
				made.Add (go);
		}

		static void Starts () {
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
				if (b.onEnableSent && !b.started) {
					b.started = true;
					Send (b, "Start");
				}
		}

		static void Each (string message) {
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
				if (b.started && b.onEnableSent && b.gameObject.activeInHierarchy)
					Send (b, message);
		}

		internal static void Enable (GameObject go) {
			if (building > 0 || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray ())
				if (c is Behaviour b)
					Wake (b);
			foreach (Transform child in go.transform.children.ToArray ())
				Enable (child.gameObject);
		}

		/// <summary>Awake once, then OnEnable, for a behaviour whose object is active in the hierarchy.</summary>
		internal static void Wake (Behaviour b) {
			if (building > 0 || b.destroyed || !b.gameObject.activeInHierarchy)
				return;
			if (!b.awoken) {
				b.awoken = true;
				Send (b, "Awake");
			}
			if (b.enabled && !b.onEnableSent && b.gameObject.activeInHierarchy) {
				b.onEnableSent = true;
				Send (b, "OnEnable");
			}
		}

		internal static void Sleep (Behaviour b) {
			if (b.onEnableSent) {
				b.onEnableSent = false;
				Send (b, "OnDisable");
			}
		}

		/// <summary>OnDisable down the hierarchy; deactivating an object stops its coroutines.</summary>
		internal static void Disable (GameObject go) {
			foreach (Component c in go.components.ToArray ())
				if (c is Behaviour b)
					Sleep (b);
			coroutines.RemoveAll (co => co.owner.gameObject == go);
			foreach (Transform child in go.transform.children.ToArray ())
				Disable (child.gameObject);
		}

		internal static void Destroy (Object obj, float delay) { doomed.Add (new KeyValuePair<Object, double> (obj, time + delay)); }

		static void DestroyNow (Object obj) {
			if (obj == null)
				return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				if (c is Behaviour b)
					Sleep (b);
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			if (go.activeInHierarchy)
				Disable (go);
			if (go.transform.parent != null)
				go.transform.parent.children.Remove (go.transform);
			MarkDestroyed (go);
		}

		static void MarkDestroyed (GameObject go) {
			go.destroyed = go.transform.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			objects.Remove (go);
			coroutines.RemoveAll (co => co.owner.gameObject == go);
			invocations.RemoveAll (i => i.owner.gameObject == go);
			foreach (Transform child in go.transform.children)
				MarkDestroyed (child.gameObject);
		}

		/// <summary>Sends a message to the most derived method of that name, of any access, as the engine does.</summary>
		internal static void Send (Behaviour b, string name, object argument = null) {
			MethodInfo method;
			if (!methods.TryGetValue ((b.GetType (), name), out method)) {
				for (Type t = b.GetType (); method == null && t != typeof (MonoBehaviour) && t != typeof (Behaviour); t = t.BaseType)
					method = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length <= 1);
				methods[(b.GetType (), name)] = method;
			}
			if (method == null)
				return;
			try {
				method.Invoke (b, method.GetParameters ().Length == 1 ? new[] { argument } : null);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (co);
			Step (co);
			return co;
		}

		/// <summary>Runs the coroutine to its next yield and records what it waits on.</summary>
		static void Step (Coroutine co) {
			bool more = false;
			try {
				more = co.routine.MoveNext ();
			} catch (Exception e) {
				Debug.LogException (e);
			}
			if (!more) {
				co.done = true;
				coroutines.Remove (co);
				return;
			}
			co.waitingOn = co.routine.Current;
			co.resumeFrame = frameCount + 1;
			if (co.waitingOn is WaitForSeconds wait)
				co.resumeTime = time + wait.seconds;
		}

		static bool Ready (Coroutine co) {
			if (frameCount < co.resumeFrame)
				return false;
			if (co.waitingOn is WaitForSeconds)
				return time >= co.resumeTime - 1e-6;
			if (co.waitingOn is CustomYieldInstruction custom)
				return !custom.keepWaiting;
			if (co.waitingOn is Coroutine inner)
				return inner.done;
			return true;
		}

		internal static void Schedule (MonoBehaviour owner, string method, float delay, float repeat) {
			invocations.Add (new Invocation { owner = owner, method = method, at = time + delay, repeat = repeat });
		}

		/// <summary>
		/// Overlapping enabled colliders on active objects, one of them a trigger, send
		/// OnTriggerEnter, OnTriggerStay and OnTriggerExit to every script on both sides. A contact
		/// whose collider went disabled or inactive is dropped without an exit.
		/// </summary>
		static void Triggers () {
			Collider[] live = Object.FindObjectsOfType<Collider> ().Where (c => c.enabled).ToArray ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++) {
					Collider a = live[i], b = live[j];
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps (b)) {
						now.Add ((a, b));
						Notify (a, b, contacts.Contains ((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
					}
				}
			foreach (var pair in contacts)
				if (!now.Contains (pair) && Touchable (pair.Item1) && Touchable (pair.Item2))
					Notify (pair.Item1, pair.Item2, "OnTriggerExit");
			contacts = now;
		}

		static bool Touchable (Collider c) { return c != null && c.enabled && c.gameObject.activeInHierarchy; }

		static void Notify (Collider a, Collider b, string message) {
			foreach (MonoBehaviour script in a.gameObject.GetComponents<MonoBehaviour> ())
				Send (script, message, b);
			foreach (MonoBehaviour script in b.gameObject.GetComponents<MonoBehaviour> ())
				Send (script, message, a);
		}

		/// <summary>Copies a GameObject tree; fields that point inside the tree are pointed at the copies.</summary>
		internal static GameObject Copy (GameObject original) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = Clone (original, null, map);
			foreach (var pair in map.ToArray ())
				if (pair.Key is Component from && !(from is Transform))
					for (Type t = from.GetType (); t != typeof (MonoBehaviour) && t != typeof (Behaviour) && t != typeof (Component); t = t.BaseType)
						foreach (FieldInfo field in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							field.SetValue (pair.Value, Remap (field.GetValue (from), map));
			return copy;
		}

		static GameObject Clone (GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject (source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.SetParent (parent, false);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				Component copy = (Component)Activator.CreateInstance (c.GetType ());
				map[c] = copy;
				go.Attach (copy);
				if (c is Behaviour b)
					((Behaviour)copy).enabled = b.enabled;
			}
			foreach (Transform child in source.transform.children)
				Clone (child.gameObject, go.transform, map);
			return go;
		}

		static object Remap (object value, Dictionary<Object, Object> map) {
			if (value is Object o && map.TryGetValue (o, out Object copy))
				return copy;
			if (value is Object[] array) {
				Array result = (Array)array.Clone ();
				for (int i = 0; i < array.Length; i++)
					result.SetValue (Remap (array[i], map), i);
				return result;
			}
			return value;
		}
	}
}
