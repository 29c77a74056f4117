/*
 * Each time the object is enabled, resets its rotation to stored Euler angles, in local space by
 * default or in world space.
 */
using UnityEngine;

public class RotationRester : MonoBehaviour {

    public Vector3 startingRotation;
	public bool LocalTransform = true;
	
    void OnEnable()
    {

		if (LocalTransform) {

			transform.localRotation = Quaternion.Euler(startingRotation);

		} else {

			transform.rotation = Quaternion.Euler(startingRotation);

		}
    }
}
