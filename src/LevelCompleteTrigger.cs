/*
 * A completion sequence starts when a collider tagged LevelComplete enters. The collider is
 * disabled so it fires once. After 2 real seconds, and once the level is unpaused, FillObject is
 * shown and the level paused while FillImage drains from full to empty. The level is then resumed,
 * the overlay hidden, and completion reported after one more second.
 */
using UnityEngine;
using System.Collections;

public class LevelCompleteTrigger : GameController
{

    public GameObject FillObject;
    public UnityEngine.UI.Image FillImage;
    bool isPaused;

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("LevelComplete"))
        {
            col.enabled = false;
            FillImage.fillAmount = 1;

            StartCoroutine(FillComplete());
        }
    }

    public void OnTriggerExit(Collider col)
    {
    }

    IEnumerator FillComplete()
    {
        yield return new WaitForSecondsRealtime(2);
        yield return new WaitWhile(() => isPaused);
        FillObject.SetActive(true);
        GameManager.Instance.LevelPaused();
        // 0.01 per step every 0.02 real seconds takes about 100 steps, so roughly two seconds to
        // drain.
        while (FillImage.fillAmount > 0)
        {
            FillImage.fillAmount -= 0.01f;
            yield return new WaitForSecondsRealtime(0.02f);
        }
        GameManager.Instance.LevelResume();
        FillObject.SetActive(false);
        yield return new WaitForSecondsRealtime(1);
        // LevelComplete is called only after LevelResume, so completion is reported with the level
        // no longer paused.
        GameManager.Instance.LevelComplete();
    }

    public override void OnLevelPaused()
    {
        base.OnLevelPaused();
        isPaused = true;
    }

    public override void OnLevelResume()
    {
        base.OnLevelResume();
        isPaused = false;
    }
}
