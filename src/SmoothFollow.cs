using UnityEngine;

/// <summary>
/// Camera that eases to a point behind and above its target and looks at it; the stories pick the
/// distance for each vehicle.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 10;
	public float height = 5;
	public float damping = 3;

	public void Jeep () { Keep (8, 3); }

	public void NormalTruck () { Keep (12, 4); }

	public void Tank () { Keep (10, 4); }

	/// <summary>
	/// Further back, so the whole trailer shows.
	/// </summary>
	public void Trailer () { Keep (18, 6); }

	/// <summary>
	/// Higher, so the ground shows under the copter.
	/// </summary>
	public void HeliCopter () { Keep (14, 12); }

	void Keep (float behind, float above) {
		distance = behind;
		height = above;
	}

	void LateUpdate () {
		if (target == null)
			return;
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp (transform.position, wanted, damping * Time.deltaTime);
		transform.LookAt (target);
	}
}
