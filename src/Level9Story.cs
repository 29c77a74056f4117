/*
 * Runs level 9 as four stages, each ended by the Next flag: tank drive, first helicopter flight,
 * jeep drive, second helicopter flight, then level complete. Each stage switches which vehicle
 * objects are active. It also points the camera follow script at the active vehicle with a
 * matching camera mode and toggles between the car and copter control panels.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

public class Level9Story : LevelStoryController
{
    #region Script Reference

    SmoothFollow s;

    #endregion

    #region GameObject Reference

    public GameObject CarControls;
    public GameObject CopterControls;
    public GameObject Tank;
    public GameObject EmptyHeliCopter1;
    public GameObject HeliCopter1;
    public GameObject Task1;
    public GameObject EmptyHeliCopter2;
    public GameObject Jeep;
    public GameObject HeliCopter2;
    public GameObject Task3;

    #endregion

    private void OnEnable()
    {
        // Found on enable so the coroutine can retarget the camera at each stage.
        s = Camera.main.gameObject.GetComponent<SmoothFollow>();
    }

    #region TaskRoutine

    public override IEnumerator TaskList()
    {
        // Car controls start on and copter controls off; each later stage flips this pair to match
        // the vehicle in use.
        CarControls.SetActive(true);
        CopterControls.SetActive(false);
        s.target = Tank.transform;
        s.Tank();
        
        yield return new WaitUntil(() => Next);
        // Clearing Next right after each wait keeps one signal from skipping several stages.
        Next = false;
        Tank.SetActive(false);
        EmptyHeliCopter1.SetActive(false);
        HeliCopter1.SetActive(true);
        Task1.SetActive(true);
        s.target = HeliCopter1.transform;
        s.HeliCopter();
        CarControls.SetActive(false);
        CopterControls.SetActive(true);

        yield return new WaitUntil(() => Next);
        Next = false;
        CarControls.SetActive(true);
        CopterControls.SetActive(false);
        HeliCopter1.SetActive(false);
        Task1.SetActive(false);
        EmptyHeliCopter2.SetActive(true);
        Jeep.SetActive(true);
        s.target = Jeep.transform;
        s.Jeep();

        yield return new WaitUntil(() => Next);
        Next = false;
        CarControls.SetActive(false);
        CopterControls.SetActive(true);
        EmptyHeliCopter2.SetActive(false);
        Jeep.SetActive(false);
        HeliCopter2.SetActive(true);
        Task3.SetActive(true);
        s.target = HeliCopter2.transform;
        s.HeliCopter();

        yield return new WaitUntil(() => Next);
        Next = false;
        GameManager.Instance.LevelComplete();
    }
    
    #endregion
}
