/*
 * When an object whose PlayerUniqueTag matches TagToCheck enters this trigger, it switches the
 * arrow's target once and then disables its own collider.
 */
using UnityEngine;

public class ArrowChangeHandler : MonoBehaviour {
    public string TagToCheck;
    public ArrowController arrowController;
    void OnTriggerEnter(Collider col)
    {
        PlayerUniqueTag tag = col.gameObject.GetComponent<PlayerUniqueTag>();
        if (tag!=null && tag.Tag.Equals(TagToCheck))
        {
            arrowController.ChangeTarget();
            GetComponent<Collider>().enabled = false;
        }
    }
}
