/*
 * Runs the seventh level in four stages, each ended when NextTask sets Next: drive the first jeep
 * onto its trailer, haul that trailer, do the same with the second jeep and trailer, then report
 * completion. Each stage swaps the active objects and retargets the camera's SmoothFollow.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Represents the story controller associated with the seventh level of the game.
/// This controller initially shows a pop up with some instructions and calls the preparation
/// methods for the seventh level.
/// </summary>
public class Level7Story : LevelStoryController {

    private SmoothFollow s;
    public GameObject Jeep1;
    public GameObject Jeep2;
    public GameObject NonMovTrailer1;
    public GameObject NonMovTrailer2;
    public GameObject MovTrailerCam1;
    public GameObject MovTrailer1;
    public GameObject MovTrailerCam2;
    public GameObject MovTrailer2;
    public Transform startingCamPos;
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
        s.target = Jeep1.transform;
        s.Jeep();
        MenuManager.Instance.popUp.ActivatePopup("Park Jeep On the trailer and take Trailer to army base Beta");
        yield return new WaitUntil(() => Next);

        // Next is cleared right after each wait so the following WaitUntil does not pass at once
        // on the same signal.
        Next = false;

        // The driven jeep and its static trailer are swapped for a drivable trailer, and the
        // camera follows MovTrailerCam1 rather than the trailer body.
        Jeep1.SetActive(false);
        NonMovTrailer1.SetActive(false);
        MovTrailer1.SetActive(true);
        s.target = MovTrailerCam1.transform;
        s.Trailer();
        yield return new WaitUntil(() => Next);

        Next = false;

        MenuManager.Instance.popUp.ActivatePopup("Park Jeep On the trailer and take Trailer to army base Gemma");
        MovTrailer1.SetActive(false);
       
        Jeep2.SetActive(true);
        s.target = Jeep2.transform;
        s.Jeep();

        // The second static trailer appears only now, after the first drivable trailer is hidden.
        NonMovTrailer2.SetActive(true);

        yield return new WaitUntil(() => Next);

        Next = false;
        Jeep2.SetActive(false);
        NonMovTrailer2.SetActive(false);
        MovTrailer2.SetActive(true);
        s.target = MovTrailerCam2.transform;
        s.Trailer();
        yield return new WaitUntil(() => Next);

        Next = false;

        GameManager.Instance.LevelComplete();
    }
}
