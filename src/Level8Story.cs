using UnityEngine;
using System.Collections;

/// <summary>
/// Represents the story controller associated with the eighth level of the game.
/// This controller initially shows a pop up with some instructions and calls the preparation
/// methods for the eighth level.
/// </summary>
public class Level8Story : LevelStoryController {

    private SmoothFollow s;
    public GameObject TrailMoveCam1;
    public GameObject MovebableTrailer;
    public GameObject NonMovableTailer;
    public GameObject Tank;
    public GameObject Task2;
    void OnEnable()
    {
        // The camera position is left unchanged here.
        s = Camera.main.gameObject.GetComponent<SmoothFollow>();
    }

    /// <summary>
    /// <see cref="LevelStoryController.TaskList"/>
    /// </summary>
    public override IEnumerator TaskList()
    {
        // Two stages: drive the trailer, then the tank task is enabled.
        MenuManager.Instance.popUp.ActivatePopup("Take trailor to Army Base Alpha");
        s.target = TrailMoveCam1.transform;
        s.Trailer();
        yield return new WaitUntil(() => Next);

        Next = false;

        MovebableTrailer.SetActive(false);
        NonMovableTailer.SetActive(true);
        s.target = Tank.transform;
        s.Tank();
        Task2.SetActive(true);
        yield return new WaitUntil(() => Next);

        Next = false;

        GameManager.Instance.LevelComplete();
    }
}
