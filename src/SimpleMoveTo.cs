/*
 * Snaps to StartingPoint on enable, then eases toward TargetPoint each frame.
 */
using UnityEngine;

public class SimpleMoveTo : MonoBehaviour {

    public Vector3 StartingPoint;
    public Vector3 TargetPoint;

    public float duration;

    void OnEnable()
    {

 
        transform.localPosition = StartingPoint;
    }

    void Update () {
        // Covers duration times deltaTime of the remaining gap per frame, so it slows near the
        // target.
        transform.localPosition = Vector3.Lerp(transform.localPosition, TargetPoint, duration * Time.deltaTime);
	}
}
