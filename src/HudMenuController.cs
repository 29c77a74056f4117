/*
 * The in-game HUD. On enable it resets to forward gear, shows the pause button, clears the
 * previous menu and shows exactly one control scheme chosen by DataCentre.VehicleController.
 * Button handlers write Brake, Accel, Steer and Reverse on the inherited Controller. While Reverse
 * is set, throttle and steering signs are mirrored. Level events route here: complete and failed
 * switch to their menus, and pause releases held inputs and hides the pause button until resume or
 * start.
 */
using UnityEngine;

public class HudMenuController : IMenuController {

    public IMenuController LevelComplete;
    public IMenuController LevelFailed;
    public GameObject tutorialButton;
    public GameObject TiltControl;
    public GameObject SteeringWheel;
    public GameObject ButtonControl;
    public GameObject pausebutton;
    public GameObject reverseButton;
    public GameObject forwardButton;

    private void OnEnable()
    {
        // Each time the HUD is enabled it starts in forward gear with only the forward button
        // visible.
        ResetReverse();
        pausebutton.SetActive(true);
        setPreviousMenu(null);
        UpdateControls();
    }

    private void OnDisable()
    {
        // Cancels any pending Invoke of ShowBanner on this component when the HUD goes away.
        CancelInvoke("ShowBanner");
    }

    void ResetReverse()
    {
        Controller.Reverse = false;
        forwardButton.SetActive(true);
        reverseButton.SetActive(false);
    }

    public override void OnLevelComplete()
    {
        base.OnLevelComplete();
        SwitchNextMenu(LevelComplete);
    }

    /// <summary>
    /// All three schemes are hidden first, so only one is ever left active. A value of 1 gives the
    /// wheel, 2 gives the buttons, and any other value, including 0, gives tilt.
    /// </summary>
    void UpdateControls()
    {
        TiltControl.SetActive(false);
        SteeringWheel.SetActive(false);
        ButtonControl.SetActive(false);

        if (DataCentre.VehicleController ==1)
        {
            SteeringWheel.SetActive(true);
        }else if (DataCentre.VehicleController ==2)
        {
            ButtonControl.SetActive(true);

        }
        else
        {
            TiltControl.SetActive(true);
        }
    }

    public override void IsFocus(bool focus)
    {
        // On regaining focus the scheme is read again, so a setting changed while another menu had
        // focus takes effect.
        if (focus)
        {
            pausebutton.SetActive(true);
            UpdateControls();
        }
    }

    public void GamePause()
    {
        
    }

    public override void OnLevelFailed()
    {
        // Inputs are released before switching menus, so the car is not left accelerating or
        // braking. RightReleased zeroes Steer for both sides.
        AccelReleased();
        RightReleased();
        BrakeReleased();
        base.OnLevelFailed();
        SwitchNextMenu(LevelFailed);
    }

    public override void OnLevelRestart()
    {
        ResetReverse();
    }


    public void BrakePressed()
    {
        Controller.Brake = true;

    }

    public void BrakeReleased()
    {
        Controller.Brake = false;
    }

    public void AccelPressed()
    {
        // Forward gear gives Accel = 1 and reverse gives Accel = -1.
        if (!Controller.Reverse)
        {
            Controller.Accel = 1;
        }
        else
        {
            Controller.Accel = -1;
        }
    }

    public void AccelReleased()
    {
        Controller.Accel = 0;
    }

    public void LeftPressed()
    {
        // Steering is mirrored in reverse: left is -1 going forward and +1 in reverse.
        // RightPressed does the opposite.
        if (!Controller.Reverse)
        {
            Controller.Steer = -1;
        }
        else
        {
            Controller.Steer = 1;
        }
    }

    public void LeftReleased()
    {
        Controller.Steer = 0;
    }

    public void RightPressed()
    {
        if (!Controller.Reverse)
        {
            Controller.Steer = 1;
        }
        else
        {
            Controller.Steer = -1;
        }
    }

    public void RightReleased()
    {
        Controller.Steer = 0;
    }

    public void RevrsePressed()
    {
        // Negating Accel makes a held throttle drive the other way at once: 1 becomes -1, and 0
        // stays 0. Steer is not flipped until a steer button is pressed again.
        Controller.Reverse = !Controller.Reverse;
        Controller.Accel *= -1;
    }


    public override void OnLevelPaused ()
    {
        base.OnLevelPaused();
        // LeftReleased zeroes Steer whichever side was held.
        AccelReleased();
        LeftReleased();
        BrakeReleased();
        pausebutton.SetActive(false);
        
    }

    public override void OnLevelResume()
    {
        base.OnLevelResume();
        pausebutton.SetActive(true);
    }

    void Update()
    {
        
    }

    public override void OnLevelStart()
    {
        pausebutton.SetActive(true);
        base.OnLevelStart();

    }






}
