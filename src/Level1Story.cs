using System.Collections;
using UnityEngine;

/// <summary>
/// Represents the story controller associated with the first level of the game.
/// This controller initially shows a pop up with some instructions and calls the preparation
/// methods for the first level.
/// </summary>
public class Level1Story : LevelStoryController 
{
    /// <summary>
    /// The jeep object that is to be shown and hidden as the story progresses.
    /// </summary>
    public GameObject Jeep;

    /// <summary>
    /// Starting point for the player set int he inspector
    /// </summary>
    public GameObject startingPoint;

    /// <summary>
    /// Reference to the HUD which will be shown after the pop up of the initial instructions
    /// have been dealt with.
    /// </summary>
    public GameObject HUD;

    private SmoothFollow s;
    public Transform startingCamPos;
    void OnEnable ()
    {
        // Requires a SmoothFollow on the main camera; the camera starts at the inspector position
        // before the story runs.
        s = Camera.main.gameObject.GetComponent<SmoothFollow>();
        s.transform.position = startingCamPos.position;
    }


    /// <summary>
    /// <see cref="LevelStoryController.TaskList"/>
    /// </summary>
    public override IEnumerator TaskList()
    {
        
        MenuManager.Instance.popUp.ActivatePopup("\nGet the jeep to Army Alpha Base. Green arrow will lead you toward your destination.");
        Jeep.SetActive(true);
        // The camera follows the jeep before the HUD appears.
        s.target = Jeep.transform;
        s.Jeep();
        HUD.SetActive(true);
        // One NextTask call finishes the level.
        yield return new WaitUntil(() => Next);

        Next = false;
        // The HUD is hidden before completion is reported.
        HUD.SetActive(false);
        GameManager.Instance.LevelComplete();
    }

    public override void ReviveLevel()
    {
    }
}
