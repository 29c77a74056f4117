/*
 * Sets up the tutorial level on enable: spawns the chosen vehicle at the start point, hands its
 * tagged child to the RCC camera and aims its arrow at the finish object. If the tutorial is still
 * on in saved data, a coroutine shows the note and reveals the continue button after a short
 * pause. It then waits for EndTutorial before hiding the note and saving.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class TutorialLevel : Level
{
    #region GameObject Reference

    public GameObject[] Vehicles;
    public GameObject StartingPoint;
    private GameObject truck;
    public GameObject Note;
    public GameObject CompleteObject;
    public GameObject continueButton;
    public GameObject MovingArrow;

    #endregion

    #region Unity Callback

    private void OnEnable()
    {
        InitLevel();
    }

    #endregion

    #region Custom Func

    private void InitLevel()
    { 
        Object.FindObjectOfType<HudMenuController>().pausebutton.SetActive(false);
        // DataCentre.CurrentVehicleID must be a valid index into Vehicles.
        truck = Instantiate(Vehicles[DataCentre.CurrentVehicleID], StartingPoint.transform.position, StartingPoint.transform.localRotation);
        var v = truck.GetComponentInChildren<PlayerUniqueTag>();
        var a = truck.GetComponentInChildren<ArrowController1>();
        RCC_Camera r = Object.FindObjectOfType<RCC_Camera>();
        r.playerCar = v.gameObject.transform;
        a.LookatTarget = CompleteObject.gameObject;
        if (DataCentre.showTutorial)
            StartCoroutine(TutorialMeta());
        else
        {
            Note.SetActive(false);
        }
            
    }

    private IEnumerator TutorialMeta()
    {
        yield return new WaitForSecondsRealtime(0);
        GameManager.Instance.LevelPaused();
        Note.SetActive(true);
        
        //UI Widget Instantiation Time

        yield return new WaitForSecondsRealtime(1.5f);

        
        // Revealed after 1.5 seconds of real time, which keeps counting even if game time is
        // scaled down.
        continueButton.SetActive(true);

        GameManager.Instance.LevelResume();
        
        #region Steps after clicking Continue Button

        // Holds until EndTutorial clears showTutorial, then hides the note and saves the changed
        // flag.
        yield return new WaitWhile(() => DataCentre.showTutorial);
        Note.SetActive(false);
        DataCentre.Save();
        #endregion
    }

    public void EndTutorial()
    {
        DataCentre.showTutorial = false;
    }

    #endregion
  
    
}
