/*
 * Sets up a parking level. On enable it spawns the vehicle chosen by DataCentre.CurrentVehicleID
 * at StartingPoint and hands it to the RCC camera. It then shows the one cargo area that vehicle
 * serves and aims the vehicle's arrow at its filling point. SetLevelCompleteArrow later redirects
 * that arrow to the completion spot.
 */
using UnityEngine;
using System.Collections;

public class ParkingLevel : Level
{
    public GameObject[] Vehicles;
    public GameObject StartingPoint;
    public GameObject OilRefinary;
    public GameObject Logs;
    public GameObject Containers;
    public GameObject CompleteObject;
    public GameObject OilFilling;
    public GameObject ContainerFilling;
    public GameObject LogFilling;
    private GameObject truck;
    public float TotalTime;
    public GameObject startingBlockers;
    void OnEnable()
    {
        InitLevel();
        
    }

    void InitLevel()
    {
        // CurrentVehicleID must index into Vehicles, and the spawned instance is kept in truck for
        // SetLevelCompleteArrow.
        truck=GameObject.Instantiate(Vehicles[DataCentre.CurrentVehicleID], StartingPoint.transform.position,StartingPoint.transform.localRotation);
        PlayerUniqueTag playerTag= truck.GetComponentInChildren<PlayerUniqueTag>();
        ArrowController1 arrow = truck.GetComponentInChildren<ArrowController1>();
        RCC_Camera rccCamera = UnityEngine.Object.FindObjectOfType<RCC_Camera>();
        rccCamera.playerCar = playerTag.gameObject.transform;
        // All three cargo areas are hidden first so that only the matching one is shown below.
        OilRefinary.SetActive(false);
        Logs.SetActive(false);
        Containers.SetActive(false);
		// IDs pair up as 0–1 containers, 2–3 logs and 4–5 oil; for example, ID 3 shows Logs and
		// aims at LogFilling. Other IDs leave every area hidden and the arrow target as it was.
		if (DataCentre.CurrentVehicleID == 0 || DataCentre.CurrentVehicleID == 1)
		{
            Containers.SetActive(true);
            arrow.LookatTarget = ContainerFilling.gameObject;
        }
        if (DataCentre.CurrentVehicleID == 2 || DataCentre.CurrentVehicleID == 3)
        {
            Logs.SetActive(true);
            arrow.LookatTarget = LogFilling.gameObject;
        }
        if(DataCentre.CurrentVehicleID == 4|| DataCentre.CurrentVehicleID == 5)
        {
            OilRefinary.SetActive(true);
            arrow.LookatTarget = OilFilling.gameObject;
        }
    }

    IEnumerator StartTimmer()
    {
        yield return new WaitForSecondsRealtime(1);
    }

   public void SetLevelCompleteArrow()
    {
        ArrowController1 arrow = truck.GetComponentInChildren<ArrowController1>();
        arrow.LookatTarget =CompleteObject.gameObject ;
        if(startingBlockers!=null)
            startingBlockers.SetActive(false);
    }

    public void Filling()
    {
    }

    /// <summary>
    /// Runs the base Level handling, which unlocks the next level.
    /// </summary>
    public override void OnLevelComplete()
    {
        base.OnLevelComplete();
    }

    /// <summary>
    /// This override is empty, so the base failure handling is not run for this level.
    /// </summary>
    public override void OnLevelFailed()
    {
    }
}
