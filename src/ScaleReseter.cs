/*
 * Resets local scale to a stored value whenever the object is enabled.
 */
using UnityEngine;

public class ScaleReseter : MonoBehaviour {

    public Vector3 startingScale;

    void OnEnable()
    {
        transform.localScale = startingScale;
    }
}
