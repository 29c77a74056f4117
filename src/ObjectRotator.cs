/*
 * Rotates its object by a fixed Euler step each physics tick, using the transform cached in Awake.
 */
using UnityEngine;

public class ObjectRotator : MonoBehaviour
{
    public Vector3 Rotation = Vector3.zero;
    private Transform _transform;

    private void Awake()
    {
        _transform = transform;
    }

    void LateUpdate()
    {
       
    }

    private void FixedUpdate()
    {
        _transform.Rotate(Rotation);
    }
}
