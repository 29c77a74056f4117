/*
 * Counts down while the tagged player stays inside this trigger. Entering starts a three-second
 * countdown that reports TaskCompleted to GameManager, leaving cancels and resets it, and pause
 * and resume events freeze it. Meanwhile Update mirrors the count in the label and fills the
 * image.
 */
using UnityEngine;

public class TaskCompleteBroadCaster : GameController
{
    public string PlayerTag;
    public GameObject TimerBG;
    public UnityEngine.UI.Image FillImage;
    public UnityEngine.UI.Text label;
    /// <summary>
    /// A value of 4 means idle, which Update shows as an empty label.
    /// </summary>
    private int timer = 4;
    private bool gamePaused;

    private void OnEnable()
    {
        timer = 4;
    }

    public void OnTriggerEnter(Collider col)
    {
        PlayerUniqueTag playerinTrx = col.gameObject.GetComponent<PlayerUniqueTag>();
        if (playerinTrx != null && PlayerTag.Equals(playerinTrx.Tag))
        {
            StartCoroutine(StartTimer());
        }
    }

    public void OnTriggerExit(Collider col)
    {
        PlayerUniqueTag playerinTrx = col.gameObject.GetComponent<PlayerUniqueTag>();
        if (playerinTrx != null && PlayerTag.Equals(playerinTrx.Tag))
        {
            StopAllCoroutines();
            timer = 4;
            FillImage.fillAmount = 0;
            TimerBG.SetActive(false);
        }
    }

    System.Collections.IEnumerator StartTimer()
    {
        TimerBG.SetActive(true);
        FillImage.fillAmount = 0;
        timer = 3;

        while (timer > 0)
        {
            // Paused seconds still elapse here but are not counted, so pausing only delays
            // completion.
            yield return new WaitForSeconds(1);
            if(!gamePaused)
                timer--;
        }

        GameManager.Instance.TaskCompleted();
    }

    public void OnTriggerStay(Collider col)
    {

    }


    void Update()
    {
        
        if (label != null)
        {
            if (timer == 4)
                label.text = string.Empty;
            else
                label.text = timer.ToString();
        }
       
        if (FillImage.gameObject.activeInHierarchy&&!gamePaused)
        {
            // At 0.32 per second the fill goes from 0 to 1 in about 3.1 seconds, close to the
            // countdown length.
            FillImage.fillAmount=Mathf.MoveTowards(FillImage.fillAmount, 1.0f, 0.320f * Time.deltaTime);
        }
    }

    public override void OnLevelPaused()
    {
        base.OnLevelPaused();
        gamePaused = true;
    }

    public override void OnLevelResume()
    {
        base.OnLevelResume();
        gamePaused = false;
    }
}
