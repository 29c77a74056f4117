/*
 * Keeps a single preview instance of the selected vehicle. OnEnable, Next and Previous each
 * destroy the current instance and instantiate Vehicles[DataCentre.CurrentVehicleID] at
 * statingPoint's position with its local rotation. Next and Previous do the same thing; the
 * direction comes only from the ID the caller changed beforehand.
 */
using UnityEngine;

public class VehicleSelectionMeta : MonoBehaviour {

    public GameObject[] Vehicles;

    public GameObject statingPoint;

    GameObject currentObject;

    void OnEnable () {
        DisableAll();

        currentObject = Instantiate(Vehicles[DataCentre.CurrentVehicleID], statingPoint.transform.position, statingPoint.transform.localRotation);
    }

    void DisableAll()
    {
        // Destroy takes effect at the end of the frame, so the old and new models coexist briefly.
        if (currentObject != null)
            Destroy(currentObject);
    }

    public void Next()
    {
        DisableAll();
        currentObject = Instantiate(Vehicles[DataCentre.CurrentVehicleID], statingPoint.transform.position, statingPoint.transform.localRotation);
    }

    public void Previous()
    {
        DisableAll();
        currentObject = Instantiate(Vehicles[DataCentre.CurrentVehicleID], statingPoint.transform.position, statingPoint.transform.localRotation);
    }
}
