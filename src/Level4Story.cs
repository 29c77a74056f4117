using UnityEngine;
using System.Collections;

/// <summary>
/// Represents the story controller associated with the fourth level of the game.
/// This controller initially shows a pop up with some instructions and calls the preparation
/// methods for the fourth level.
/// </summary>
public class Level4Story : LevelStoryController {

    private SmoothFollow s;
    public GameObject Tank1;
    public GameObject Tank2;
    public GameObject NonMavable1;
    public GameObject NonMavable2;
    public GameObject MovableTrailer;
    public GameObject EmptyTank;
    public Transform startingCamPos;
    public GameObject MovingTrailerToFollow;
    void OnEnable()
    {
        s = Camera.main.gameObject.GetComponent<SmoothFollow>();
        s.transform.position = startingCamPos.position;
    }

    /// <summary>
    /// <see cref="LevelStoryController.TaskList"/>
    /// </summary>
    public override IEnumerator TaskList()
    {
        // Each tank is loaded in turn, so two NextTask calls cover loading before the drive.
        s.target = Tank1.transform;
        s.Tank();

        MenuManager.Instance.popUp.ActivatePopup("Load two tanks into the trailer");
        yield return new WaitUntil(() => Next);

        Next = false;

        Tank1.SetActive(false);
         // Trailer display objects swap so the trailer shows the first tank as loaded while the
         // second is driven.
         NonMavable2.SetActive (true);
        NonMavable1.SetActive (false);
        EmptyTank.SetActive (false );
        Tank2.SetActive(true);
        s.target = Tank2.transform;
        s.Tank();

        yield return new WaitUntil(() => Next);

        Next = false;
        // Both tanks are loaded; the drivable trailer replaces the static one.
        Tank2.SetActive(false);
        NonMavable2.SetActive(false);
        MenuManager.Instance.popUp.ActivatePopup("Take this trailer to Army Base Gemma");
        MovableTrailer.SetActive(true);
        // The camera follows a separate follow object on the moving trailer.
        s.target = MovingTrailerToFollow.transform;
        s.Trailer();
        yield return new WaitUntil(() => Next);

        Next = false;

        GameManager.Instance.LevelComplete();
    }
}
