// Stand-in for the engine's UI components (UnityEngine.UI) and UnityAction (UnityEngine.Events):
// the values the scripts set are kept; nothing is drawn.
namespace UnityEngine.UI {

	public class Image : Behaviour {
		float fill = 1;

		/// <summary>Clamped to 0..1, as the engine does.</summary>
		public float fillAmount {
			get { return fill; }
			set { fill = Mathf.Clamp01 (value); }
		}
	}

	public class Text : Behaviour {
		public string text = "";
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction<T0> (T0 arg0);
}
