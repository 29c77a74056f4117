/*
 * A one-shot filling sequence starts when a collider tagged ContainerFilling enters. The collider
 * is disabled first, so it cannot fire again. A coroutine then shows a bar, pauses the level,
 * fills the bar to full, resumes the level and points the level-complete arrow. The pause and
 * resume overrides set isPaused, which holds the sequence back while the level is paused.
 */
using UnityEngine;
using System.Collections;

public class GoodFilling : GameController
{

    public GameObject OilFillBar;
    public UnityEngine.UI.Image fillBar;
    bool isPaused;

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("ContainerFilling"))
        {
            col.enabled = false;
            fillBar.fillAmount = 0;

            StartCoroutine(FillLogs());

        }

    }

    IEnumerator FillLogs()
    {
        yield return new WaitForSecondsRealtime(2);
        // The sequence does not start while the level is paused, even after the 2 second delay has
        // run out.
        yield return new WaitWhile(() => isPaused);
        OilFillBar.SetActive(true);
        GameManager.Instance.LevelPaused();
        // Steps of 0.01 every 0.01 real seconds take about 100 steps, so roughly one second.
        // Realtime waits are not slowed by Time.timeScale.
        while (fillBar.fillAmount < 1)
        {
            fillBar.fillAmount += 0.01f;
            yield return new WaitForSecondsRealtime(0.01f);

        }

        GameManager.Instance.LevelResume();
        FindObjectOfType<ParkingLevel>().SetLevelCompleteArrow();
        yield return new WaitForSecondsRealtime(1);
        OilFillBar.SetActive(false);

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
