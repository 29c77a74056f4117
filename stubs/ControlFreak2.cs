// Stand-in for the touch-control layer (ControlFreak2): its input hands on to the engine's Input.
using UnityEngine;

namespace ControlFreak2 {

	public static class CF2Input {
		public static bool GetKey (KeyCode key) { return Input.GetKey (key); }
	}
}
