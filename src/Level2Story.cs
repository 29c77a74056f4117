using UnityEngine;
using System.Collections;

/// <summary>
/// Represents the story controller associated with the second level of the game.
/// This controller initially shows a pop up with some instructions and calls the preparation
/// methods for the second level.
/// </summary>
public class Level2Story : LevelStoryController 
{
    /// <summary>
    /// Object of Jeep 
    /// </summary>
	public GameObject Jeep;

    /// <summary>
    /// Trailer Truck object
    /// </summary>
    public GameObject TraillerTruck;

    public GameObject StaticTrailer;

	public GameObject Task1;

    private SmoothFollow s;

    public GameObject TrailerToFollow;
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
        
        Jeep.SetActive(true);
        // Waits one short delay after enabling the jeep before the camera targets it.
        yield return new WaitForSeconds(.1f);
        s.target = Jeep.transform;
        s.Jeep();
        // Gives the camera half a second before the instruction popup appears.
        yield return new WaitForSeconds(.5f);
        MenuManager.Instance.popUp.ActivatePopup("Load the jeep into the trailer");

        yield return new WaitUntil(() => Next);

        Next = false;
        MenuManager.Instance.popUp.ActivatePopup("Get the Trailer to Army Beta base");
        // The loaded jeep, the task and the static trailer are swapped out for the drivable
        // trailer truck once loading is done.
        Jeep.SetActive(false);
        Task1.SetActive(false);
        StaticTrailer.SetActive(false);
        TraillerTruck.SetActive(true);
        // The camera follows a separate follow object rather than the truck root.
        s.target = TrailerToFollow.transform;
        s.Trailer();
        yield return new WaitUntil(() => Next);

        Next = false;
        GameManager.Instance.LevelComplete();
    }
}
