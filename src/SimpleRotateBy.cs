using UnityEngine;

public class SimpleRotateBy : MonoBehaviour {

    public Vector3 rotation;

	
	// Update is called once per frame
	void Update () {
        // Turns by these degrees every frame, so turning speed follows frame rate.
        transform.Rotate ( rotation, Space.Self);
	}
}
