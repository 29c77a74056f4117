using UnityEngine;
using System.Collections;

/// <summary>
/// Represents the story controller associated with the fifth level of the game.
/// This controller initially shows a pop up with some instructions and calls the preparation
/// methods for the fifth level.
/// </summary>
public class Level5Story : LevelStoryController {

    private SmoothFollow s;
    public GameObject Tank1;
    public GameObject CarControls;
    public GameObject CopterControls;
    public GameObject EmptyHeliCopter;
    public GameObject HeliCopter;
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
        s.target = Tank1.transform;
        s.Tank();
        MenuManager.Instance.popUp.ActivatePopup("Load Tank into Army Copter.");
        yield return new WaitUntil(() => Next);

        Next = false;

        // Copter take off
        Tank1.SetActive(false);
        // Driving controls are swapped for copter controls before the loaded copter appears.
        CarControls.SetActive(false);
        CopterControls.SetActive(true);
        // The empty copter is hidden and replaced with the copter carrying the tank.
        EmptyHeliCopter.SetActive(false);
        MenuManager.Instance.popUp.ActivatePopup("Take Copter to Army Alpha Base");

        HeliCopter.SetActive(true);
        s.target = HeliCopter.transform;
        s.HeliCopter();
        yield return new WaitUntil(() => Next);

        Next = false;
        GameManager.Instance.LevelComplete();
    }
}
