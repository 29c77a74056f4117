/*
 * Each frame, while LookatTarget is set, turns TargetObject gradually so it faces LookatTarget as
 * seen from this object's own position.
 */
using UnityEngine;

public class ArrowController1 : MonoBehaviour {

    public GameObject TargetObject;
    public GameObject LookatTarget;
   

    // Update is called once per frame
    void Update()
    {
        if (LookatTarget != null)
        {
            var targetRotation = Quaternion.LookRotation(LookatTarget.transform.position - transform.position);
            // Slerp with t = deltaTime closes about 1/60 of the remaining angle per frame at 60
            // fps, which gives an eased turn.
            TargetObject.transform.rotation = Quaternion.Slerp(TargetObject.transform.rotation, targetRotation, 1 * Time.deltaTime);
        }
    }


}
