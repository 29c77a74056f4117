/*
 * Two independent trigger sequences run off this object. A LogFilling-tagged collider starts
 * loading: once unpaused, the level is paused, each Logs entry appears in turn, the level-complete
 * arrow is set and the level resumed. A LevelComplete-tagged collider starts unloading, which
 * hides the logs again without pausing the level. Each triggering collider is disabled so its
 * sequence runs once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LogFilling : GameController
{
    public GameObject[] Logs;
    bool isPaused;
    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("LogFilling"))
        {
            col.enabled = false;
            
            StartCoroutine(FillLogs());

        }

        // This tag is checked separately, not as an else, so one collider could start both
        // sequences.
        if (col.gameObject.CompareTag("LevelComplete"))
        {
            col.enabled = false;
            StartCoroutine(UnFillLogs(col));
        }
    }

    IEnumerator FillLogs()
    {
        yield return new WaitForSecondsRealtime(2);
        yield return new WaitWhile(() => isPaused);
        GameManager.Instance.LevelPaused();
        foreach (var g in Logs)
        {
            // Logs appear 0.75 real seconds apart, so 4 logs take 3 seconds, plus 2 more before
            // resuming.
            yield return new WaitForSecondsRealtime(0.75f);
            g.SetActive(true);
        }
        
        yield return new WaitForSecondsRealtime(2);
        // The arrow is set before LevelResume here.
        FindObjectOfType<ParkingLevel>().SetLevelCompleteArrow();
        GameManager.Instance.LevelResume();

    }

    IEnumerator UnFillLogs(Collider col)
    {
        yield return new WaitForSecondsRealtime(1.5f);
        yield return new WaitWhile(() => isPaused);
        foreach (var g in Logs)
        {
            // Unloading is faster: 0.1 seconds per log, in the same order as loading.
            yield return new WaitForSecondsRealtime(0.1f);
            g.SetActive(false);
        }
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
