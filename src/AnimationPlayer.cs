/*
 * Plays one controller animation when a collider carrying a PlayerUniqueTag whose Tag exactly
 * matches PlayerTag enters this trigger, and another when it leaves.
 */
using System;
using UnityEngine;

public class AnimationPlayer : MonoBehaviour
{
    #region Custom Variables

    public AnimationsController controller;
    
    public String PlayerTag;
    public String TriggerEnterAnimationTag;
    public String TriggerExitAnimationTag;

    #endregion
    
    
    #region Unity Callback

    public void OnTriggerEnter(Collider col)
    {
        // GetComponent looks only on the collider's own object, so a tag placed on a parent or
        // child object is not found.
        var p = col.gameObject.GetComponent<PlayerUniqueTag>();
        
        if (p != null)
        {
            Debug.Log(p.Tag);
            if (PlayerTag.Equals(p.Tag))
            {
                controller.PlayAnimation(TriggerEnterAnimationTag);
            } 
        }
    }

    private void OnTriggerExit(Collider col)
    {
        var p = col.gameObject.GetComponent<PlayerUniqueTag>();
        
        if (p != null)
        {
            if (PlayerTag.Equals(p.Tag))
            {
                controller.PlayAnimation(TriggerExitAnimationTag);
            } 
        }
    }

    #endregion
}
