/*
 * Every time this object is enabled, it snaps back to startingPosition in local space.
 */
using UnityEngine;

public class OnEnableCarreseter : MonoBehaviour {

    public Vector3 startingPosition;
    void OnEnable()
    {
        transform.localPosition = startingPosition;
    }
}
