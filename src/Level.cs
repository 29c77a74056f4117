using UnityEngine;

/// <summary>
/// Representing level controller  that derived from <see cref="GameController"/> class, this <see cref="Level"/> class is the base class from which
/// all in-game level controllers that can be played derive.
/// </summary>
public class Level : GameController {

	/// <summary>
	/// MonoBehaviours are created by Unity, so this constructor does no setup.
	/// </summary>
	public Level () {}

	// MonoBehaviour Lifecycle intercepts.
	public void OnEnable () { }

	/// <summary>
	/// MonoBehaviour Lifecycle callback.
	/// </summary>
	void OnDisable () { }

    #region Lifecycle Management controls

    /// <summary>
    /// Base implementation .
    /// </summary>
    public override void OnLevelStart ()
    {
        // The banner shows only when one is loaded and the player has not turned ads off.
        if (AdsManager.Instance.IsAdAvailable(AdsManager.AdType.BANNER, false) && !DataCentre.NoAds)
        {
            AdsManager.Instance.ShowBanner(true);
        }
        // The banner request comes before the base start handling.
        base.OnLevelStart ();
    }

    /// <summary>
    /// Base implementation.
    /// </summary>
    public override void OnLevelComplete ()
    {
        base.OnLevelComplete ();
        // Unlocks the next level; the clamp keeps the index within 0..9, so completing level 9
        // only sets index 9 again.
        DataCentre.UnlockLevels[Mathf.Clamp(DataCentre.CurrentLevel + 1, 0, 9)] = true;
    }

    /// <summary>
    /// Base Implementation.
    /// </summary>
    public override void OnLevelFailed ()
    { 
        base.OnLevelFailed ();
    }

    /// <summary>
    /// Base Implementation.
    /// </summary>
    public override void OnLevelPaused ()
    {
        base.OnLevelPaused();
        // The banner is shown again on pause under the same conditions as at level start.
        if (AdsManager.Instance.IsAdAvailable(AdsManager.AdType.BANNER, false) && !DataCentre.NoAds)
        {
            AdsManager.Instance.ShowBanner(true);
        }
    }

    /// <summary>
    /// Base Implementation.
    /// </summary>
    public override void OnLevelRestart ()
    {
        base.OnLevelRestart ();
    }

    /// <summary>
    /// Base Implementation.
    /// </summary>
    public override void OnLevelResume ()
    {
        base.OnLevelResume ();
    }

    /// <summary>
    /// Base Implementation.
    /// </summary>
    public override void OnLevelRevive ()
    {
        base.OnLevelRevive ();
    }

    #endregion
}
