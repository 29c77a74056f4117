/*
 * Restores a stored position each time the object is enabled, in local or world space.
 */
using UnityEngine;

public class PositionReseter : MonoBehaviour {

    public Vector3 startingPosition;
	public bool LocalTransform = true;



    void OnEnable()
    {

		if (!LocalTransform) {

			transform.position = startingPosition;

		} else {

			transform.localPosition = startingPosition;

		}
    }
}
