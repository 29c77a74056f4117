/*
 * Runs the tutorial level. On the first run, while DataCentre.showTutorial is set, it walks the
 * player through accelerating and then steering left and right, briefly pausing the game at each
 * prompt, before showing the timer and the parking task. Later runs start the parking task at
 * once. Either way it awards three stars and completes the level once Next is set.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Represents the story controller associated with the tutorial level of the game.
/// This controller shows the steering and timer instructions on the first run and
/// then starts the parking task.
/// </summary>
public class LevelTutorialStory : LevelStoryController {

    private SmoothFollow s;
    public GameObject task;
    public GameObject Jeep;
    public Animator _tutorialAnimation;
    public Transform startingCamPos;
    public GameObject ReverseButton;
    public GameObject timmer;
    

    void OnEnable()
    {
        // On the first run the timer and reverse button start hidden, and the tutorial reveals
        // them step by step.
        if (DataCentre.showTutorial)
        {
            timmer.SetActive(false);
            ReverseButton.SetActive(false);
        }
        s = Camera.main.gameObject.GetComponent<SmoothFollow>();
        s.transform.position = startingCamPos.position;
    }

    /// <summary>
    /// <see cref="LevelStoryController.TaskList"/>
    /// </summary>
    public override IEnumerator TaskList()
    {
        s.target = Jeep.transform;
        s.Jeep();
        if (DataCentre.showTutorial)
        {
            MenuManager.Instance.popUp.ActivatePopup("Get ready for army transportation missions.");
            // Waits until the popup's full background is closed before showing the next hint.
            yield return new WaitWhile(() => MenuManager.Instance.popUp.FUllBG.activeInHierarchy);
            _tutorialAnimation.SetTrigger("Steer");
            // With timeScale at zero, scaled waits would not advance, so the freeze uses a
            // realtime wait before restoring normal speed.
            Time.timeScale = 0;
            yield return new WaitForSecondsRealtime(1);
            Time.timeScale = 1;
            // Proceeds only once the player accelerates, read from the static Controller input
            // values.
            yield return new WaitUntil(() => Controller.Accel>0);
            _tutorialAnimation.SetTrigger("Disapper");
            yield return new WaitForSecondsRealtime(3);
            ReverseButton.SetActive(true);
            _tutorialAnimation.SetTrigger("Left");
            Time.timeScale = 0;
            yield return new WaitForSecondsRealtime(.5f);
            Time.timeScale = 1;
            yield return new WaitUntil(() => Controller.Steer <0);
            _tutorialAnimation.SetTrigger("Disapper");
            yield return new WaitForSecondsRealtime(1);

            _tutorialAnimation.SetTrigger("Right");
            Time.timeScale = 0;
            yield return new WaitForSecondsRealtime(.5f);
            Time.timeScale = 1;
            yield return new WaitUntil(() => Controller.Steer > 0);
            _tutorialAnimation.SetTrigger("Disapper");
            yield return new WaitForSecondsRealtime(1);
            timmer.SetActive(true);
          
            MenuManager.Instance.popUp.ActivatePopup("Try to clear the mission in time.");
            yield return new WaitWhile(() => MenuManager.Instance.popUp.FUllBG.activeInHierarchy);
            yield return new WaitForSecondsRealtime(3);
            
            
            // Clearing the flag here means any later run takes the short else branch.
            DataCentre.showTutorial = false;
            MenuManager.Instance.popUp.ActivatePopup("Park Jeep To That Spot");
            task.SetActive(true);
            yield return new WaitWhile(() => MenuManager.Instance.popUp.FUllBG.activeInHierarchy);
            yield return new WaitUntil(() => Next);
            Next = false;
        }
        else
        {
            task.SetActive(true);
            yield return new WaitUntil(() => Next);
            
        }
        // Both branches award three stars, however long the player took.
        DataCentre.StarsEarned = 3;
        GameManager.Instance.LevelComplete();
    }
}
