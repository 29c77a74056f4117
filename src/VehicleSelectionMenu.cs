/*
 * The vehicle picker. DataCentre.CurrentVehicleID, kept within 0..5, selects the stat-bar fills
 * from three parallel arrays and the model that meta spawns. Next and Previous change the ID first
 * and then ask meta to respawn. Update reads the ID every frame to hide the arrow at each end and
 * to show Play for unlocked vehicles or Unlock otherwise. A completed rewarded video unlocks the
 * current vehicle and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelectionMenu : IMenuController {


    public GameObject VehiclesMenu;
    public Image speed
        ;
    public Image handling;
    public Image brake;
    public VehicleSelectionMeta meta;

    public GameObject leftButton;
    public GameObject rigtButton;
    public GameObject playButton;
    public GameObject unlockButton;

    /// <summary>
    /// These three arrays are parallel, with one entry per vehicle (six each), to match IDs 0..5.
    /// </summary>
    public float[] Speed = new float[] {.2f,.4f, .3f, .5f,.4f,.8f };
    public float[] Handling = new float[] { .4f, .3f, .6f, .4f,.8f,.6f};
    public float[] Brake =    new float[] { .4f, .3f,.5f, .6f,.7f,.9f};

    void SetVehicle()
    {
        // Vehicle 3, for example, fills speed 0.5, handling 0.4 and brake 0.6.
        speed.fillAmount = Speed[DataCentre.CurrentVehicleID];
        handling.fillAmount = Handling[DataCentre.CurrentVehicleID];
        brake.fillAmount = Brake[DataCentre.CurrentVehicleID];
    }

    public void OnEnable()
    {
        // VehiclesMenu is optional; a null reference is skipped.
        if (VehiclesMenu != null)
        {
            VehiclesMenu.SetActive(true);
        }
        SetVehicle();
    }

    public void OnDisable()
    {
        if (VehiclesMenu != null)
        {
            VehiclesMenu.SetActive(false);
        }
    }

    public void NextVehicle()
    {
        // At ID 5 nothing changes and meta does not respawn. The ID must be updated before
        // meta.Next, which reads it.
        if ( DataCentre.CurrentVehicleID <5 )
        {
            DataCentre.CurrentVehicleID = Mathf.Clamp( DataCentre.CurrentVehicleID + 1, 0, 5);
            meta.Next();
        }
        SetVehicle();
    }

    public void PreviousVehicle()
    {
        // At ID 0 nothing changes; otherwise the ID drops by one before meta respawns the model.
        if ( DataCentre.CurrentVehicleID > 0)
        {
            DataCentre.CurrentVehicleID = Mathf.Clamp(DataCentre.CurrentVehicleID - 1, 0, 5);
            meta.Previous();
        }
        SetVehicle();
    }

    void Update()
    {
        if (DataCentre.CurrentVehicleID == 0)
        {
            leftButton.SetActive(false);
        }
        else
        {
            leftButton.SetActive(true);
        }

        if (DataCentre.CurrentVehicleID == 5)
        {
            rigtButton.SetActive(false);
        }
        else
        {
            rigtButton.SetActive(true);
        }

        // The lock state is read every frame, so Play appears as soon as an unlock callback sets
        // the flag.
        if (DataCentre.UnlockVehicles[DataCentre.CurrentVehicleID])
        {
            playButton.SetActive(true);
            unlockButton.SetActive(false);
        }
        else
        {
            playButton.SetActive(false);
            unlockButton.SetActive(true);
        }
    }

    public override void SwitchPreviousMenu()
    {
        base.SwitchPreviousMenu();
    }
    public void ShowRewarededAndUnlock()
    {
        if (AdsManager.Instance.IsAdAvailable(AdsManager.AdType.REWARDED_VIDEO, false))
        {
            AdsManager.Instance.ShowAd(AdsManager.AdType.REWARDED_VIDEO, delegate (bool status)
            {
                // The vehicle unlocks only when the callback reports true. It uses
                // CurrentVehicleID as it stands when the callback runs.
                if (status) {
                    DataCentre.UnlockVehicles[DataCentre.CurrentVehicleID] = true;
                    DataCentre.Save();
                }
            });
        }
    }
}
