using UnityEngine;

public class LevelFailTrigger : MonoBehaviour {
    public string FailTag;
    void OnTriggerEnter(Collider col)
    {
        // Only colliders tagged Water fail the level, whatever FailTag holds.
        if (col.gameObject.CompareTag("Water"))
        {
         
            Singleton<GameManager>.Instance.LevelFailed();
        }
    }
}
