using UnityEngine;
using System.Collections;

/// <summary>
/// Represents the story controller associated with the third level of the game.
/// This controller initially shows a pop up with some instructions and calls the preparation
/// methods for the third level.
/// </summary>
public class Level3Story : LevelStoryController {

    private SmoothFollow s;
    public GameObject SimpleTruck;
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
        // One task: the level completes on the first NextTask.
        s.target = SimpleTruck.transform;
        s.NormalTruck();
        MenuManager.Instance.popUp.ActivatePopup("Take Ammo Truck to Beta Base . Take it carefully dont let the Ammo fall.");
        yield return new WaitUntil(() => Next);

        Next = false;

        GameManager.Instance.LevelComplete();
    }
}
