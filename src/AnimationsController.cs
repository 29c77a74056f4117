/*
 * Drives this object's Animator by trigger name, and each call first clears every trigger in
 * TriggerList so earlier requests don't linger.
 */
using UnityEngine;

public class AnimationsController : MonoBehaviour {

	Animator _animator;
    public string[] TriggerList;

	void OnEnable ()
	{
		_animator = GetComponent<Animator> ();
	}

	public void PlayAnimation(string Trigger)
	{
        ResetAll();
		_animator.SetTrigger (Trigger);
	}

    public void ResetAnimationTrigger(string Trigger)
    {
        ResetAll();
        _animator.ResetTrigger(Trigger);

    }

    /// <summary>
    /// Triggers missing from TriggerList are not cleared here.
    /// </summary>
    void ResetAll()
    {
        foreach(string trg in TriggerList)
        {
            _animator.ResetTrigger(trg);
        }
    }

}
