/*
 * The pause menu. Enabling it pauses the level and offers an interstitial, or failing that a
 * rewarded video, when NoAds is off. Every action calls LevelResume first, balancing the pause
 * made in OnEnable. Home and Restart then leave by loading a scene.
 */
using UnityEngine;

public class PauseMenuController : IMenuController {
    void OnEnable()
    {
        GameManager.Instance.LevelPaused();
        if (AdsManager.Instance.IsAdAvailable(AdsManager.AdType.INTERSTATIAL, true) && !DataCentre.NoAds)
        {
            AdsManager.Instance.ShowAd(AdsManager.AdType.INTERSTATIAL, delegate (bool shown)
            {

            });
        }
        else if (AdsManager.Instance.IsAdAvailable(AdsManager.AdType.REWARDED_VIDEO, true) && !DataCentre.NoAds)
        {
            AdsManager.Instance.ShowAd(AdsManager.AdType.REWARDED_VIDEO, delegate (bool shown)
            {

            });
        }
    }

    void OnDisable()
    {
        
    }

    public void GoHome()
    {
        GameManager.Instance.LevelResume();
        getPreviousMenu().Deactivate();
        MenuManager.Instance.LoadScene(1);
    }

    void AdShown(bool resukt)
    {

    }

    public void Restart()
    {
        
        GameManager.Instance.LevelResume();
        // Resume comes before LevelRestart, so the restart does not run in the paused state.
        GameManager.Instance.LevelRestart();
        MenuManager.Instance.LoadScene(2);
    }

    public void Resume()
    {
        GameManager.Instance.LevelResume();
    }
}
