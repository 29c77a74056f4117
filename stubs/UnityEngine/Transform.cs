// Stand-in for the engine's Transform: a place in the hierarchy with local position, rotation and
// scale, and the world values worked out from the parents.
using System.Collections.Generic;

namespace UnityEngine {

	public enum Space { World, Self }

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentTransform; } }

		public void SetParent (Transform parent, bool worldPositionStays = true) {
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = parent;
			if (parent != null)
				parent.children.Add (this);
			// Only position and rotation are restored here, unlike Unity, whose SetParent with
			// worldPositionStays also keeps the world scale by changing localScale; this stub
			// leaves localScale as it was.
			if (worldPositionStays) {
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint (localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); } }

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint (Vector3 point) { return position + rotation * Vector3.Scale (lossyScale, point); }

		public Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 local = Quaternion.Inverse (rotation) * (point - position);
			Vector3 scale = lossyScale;
			return new Vector3 (local.x / scale.x, local.y / scale.y, local.z / scale.z);
		}

		public void Rotate (Vector3 eulers, Space relativeTo = Space.Self) {
			if (relativeTo == Space.Self)
				localRotation = localRotation * Quaternion.Euler (eulers);
			else
				rotation = Quaternion.Euler (eulers) * rotation;
		}

		public void LookAt (Transform target) { rotation = Quaternion.LookRotation (target.position - position); }
	}
}
