// Stand-in for the engine's UnityEngine.Object, GameObject and Component: objects that the host
// creates, finds, copies and destroys. A destroyed object compares equal to null, as in the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static bool operator == (Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override bool Equals (object other) { return other is Object o ? this == o : other == null && destroyed; }

		public override int GetHashCode () { return base.GetHashCode (); }

		public override string ToString () { return name; }

		/// <summary>Destroys the object at the end of the frame, or t seconds of scaled time later.</summary>
		public static void Destroy (Object obj, float t = 0) { EngineHost.Destroy (obj, t); }

		public static void DontDestroyOnLoad (Object target) {
			Transform root = target is GameObject go ? go.transform : ((Component)target).transform;
			while (root.parent != null)
				root = root.parent;
			root.gameObject.keep = true;
		}

		/// <summary>Copies the object with its children and components; references inside the copy point at the copies.</summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = null;
			EngineHost.Build (() => {
				copy = EngineHost.Copy (original);
				copy.transform.position = position;
				copy.transform.rotation = rotation;
			});
			return copy;
		}

		public static T FindObjectOfType<T> () where T : Object { return FindObjectsOfType<T> ().FirstOrDefault (); }

		/// <summary>The components of type T on active objects, in the order the objects were made.</summary>
		public static T[] FindObjectsOfType<T> () where T : Object {
			return EngineHost.objects.Where (go => go.activeInHierarchy).SelectMany (go => go.components.OfType<T> ()).ToArray ();
		}
	}

	public sealed class GameObject : Object {
		public Transform transform { get; }
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		internal readonly List<Component> components = new List<Component> ();
		/// <summary>Kept across scene loads (DontDestroyOnLoad), or an asset outside the scene (a prefab).</summary>
		internal bool keep, asset;

		public GameObject (string name = "New Game Object") {
			this.name = name;
			transform = new Transform { gameObject = this };
			EngineHost.Register (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool inAsset { get { return asset || transform.parent != null && transform.parent.gameObject.inAsset; } }

		public void SetActive (bool value) {
			if (activeSelf == value)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				EngineHost.Enable (this);
			else if (was && !activeInHierarchy)
				EngineHost.Disable (this);
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		/// <summary>Depth first over this object and its children, on active objects only, as the engine does.</summary>
		public T GetComponentInChildren<T> () {
			if (!activeInHierarchy)
				return default (T);
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			Attach (component);
			return component;
		}

		public Component AddComponent (System.Type componentType) {
			Component component = (Component)System.Activator.CreateInstance (componentType);
			Attach (component);
			return component;
		}

		internal void Attach (Component component) {
			component.gameObject = this;
			components.Add (component);
			if (component is Behaviour behaviour)
				EngineHost.Wake (behaviour);
		}

		public bool CompareTag (string tag) { return this.tag == tag; }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }

		public bool CompareTag (string tag) { return gameObject.CompareTag (tag); }
	}
}
