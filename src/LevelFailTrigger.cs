using UnityEngine;

public class LevelFailTrigger : MonoBehaviour {
    public string FailTag;
    void OnTriggerEnter(Collider col)
    {
        // Only colliders tagged FailTag fail the level.
        if (col.gameObject.CompareTag(FailTag))
        {
         
            GameManager.Instance.LevelFailed();
        }
    }
}
