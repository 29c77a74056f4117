/*
 * Has empty Start and Update bodies, so it adds no behaviour.
 */
using UnityEngine;

public class EmptyScript : MonoBehaviour {


	void Start () {
	
	}
	
	void Update () {
	
	}
}
