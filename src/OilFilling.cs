/*
 * When a collider tagged OilFilling enters, it is disabled so the sequence runs once. A coroutine
 * then waits 2 real seconds and for the level to be unpaused. It shows OilFillBar, pauses the
 * level, fills fillBar from 0 to 1 in about 100 steps of 0.01 seconds, resumes, sets the
 * level-complete arrow, and hides the bar a second later.
 */
using UnityEngine;
using System.Collections;

public class OilFilling : GameController {
    public GameObject OilFillBar;
    public UnityEngine.UI.Image fillBar;
    bool isPaused;

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("OilFilling"))
        {
            col.enabled = false;
            fillBar.fillAmount = 0;

            StartCoroutine(FillLogs());

        }

    }

    IEnumerator FillLogs()
    {
        yield return new WaitForSecondsRealtime(2);
        // isPaused is kept by the overrides below, so the sequence never starts while the level is
        // paused.
        yield return new WaitWhile(() => isPaused);
        OilFillBar.SetActive(true);
        GameManager.Instance.LevelPaused();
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
