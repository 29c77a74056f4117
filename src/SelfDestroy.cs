/*
 * When enabled with autoDestroy set, destroys its GameObject after Life seconds.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour {

    public float Life;
    public bool autoDestroy = true;


    void OnEnable()
    {

        if (autoDestroy)
        {
            Destroy(gameObject, Life);
        }
    }

}
