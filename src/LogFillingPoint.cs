/*
 * Has an empty OnTriggerEnter, so trigger contacts here cause nothing.
 */
using UnityEngine;

public class LogFillingPoint : MonoBehaviour {

    public void OnTriggerEnter()
    {
    }
}
