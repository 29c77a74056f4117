/*
 * Chooses the on-screen driving control from DataCentre.VehicleController: 1 shows steering, 2
 * shows tilt, and any other value shows buttons. It keeps the forward and reverse objects in step
 * with the shared Controller.Reverse flag and resets to forward on enable. Reverse and Forward set
 * that flag and refresh the display.
 */
using UnityEngine;

public class VehicleControllerMeta : MonoBehaviour {

    public GameObject Steering;
    public GameObject Buttons;
    public GameObject Tilt;
    public GameObject forward;
    public GameObject reverse;

    private void OnEnable()
    {
        Controller.Reverse = false;
        SetState();
    }

    /// <summary>
    /// Exactly one of the two objects is active, matching Controller.Reverse.
    /// </summary>
    void SetState()
    {
        reverse.SetActive(Controller.Reverse);
        forward.SetActive(!Controller.Reverse);
    }

	void Update () {
	    // Checked every frame, so changing the setting swaps the controls at once.
	    if (DataCentre.VehicleController == 1)
        {
            Steering.SetActive(true);
            Tilt.SetActive(false);
            Buttons.SetActive(false);
        }
        else if (DataCentre.VehicleController == 2)
        {
            Tilt.SetActive(true);
            Steering.SetActive(false);
            Buttons.SetActive(false);
        }
        else
        {
            Buttons.SetActive(true);
            Tilt.SetActive(false);
            Steering.SetActive(false);
        }
	}


    public void Reverse()
    {
        Controller.Reverse = true;
        SetState();
    }

    public void Forward()
    {
        Controller.Reverse = false;
        SetState();
    }
}
