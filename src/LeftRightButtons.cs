/*
 * Uses the arrow keys, read through CF2Input, to ease the shared Controller.Steer toward -1, 1 or
 * 0.
 */
using UnityEngine;
using ControlFreak2;

public class LeftRightButtons : MonoBehaviour {


	void Update () {
        if(CF2Input.GetKey(KeyCode.LeftArrow))
        {
            // At 7 units per second, going from 0 to -1 takes about 0.14 s.
            Controller.Steer = Mathf.MoveTowards(Controller.Steer, -1, 7 * Time.deltaTime);
        }
        else if (CF2Input.GetKey(KeyCode.RightArrow))
        {
            Controller.Steer = Mathf.MoveTowards(Controller.Steer,1, 7 * Time.deltaTime);
        }
        else
        {
            Controller.Steer = Mathf.MoveTowards(Controller.Steer,0,7 * Time.deltaTime);
        }
	}
}
