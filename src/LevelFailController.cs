/*
 * The level-failed menu. It shows the same interstitial-then-rewarded ad choice on enable when
 * NoAds is off. Home and Restart mirror the level-complete menu. Revive asks GameManager to revive
 * the level and returns to the previous menu instead of loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailController : IMenuController {

    void OnEnable()
    {

        if (AdsManager.Instance.IsAdAvailable(AdsManager.AdType.INTERSTATIAL, false) && !DataCentre.NoAds)
        {
            AdsManager.Instance.ShowAd(AdsManager.AdType.INTERSTATIAL, delegate (bool shown)
            {

            });
        }
        else if (AdsManager.Instance.IsAdAvailable(AdsManager.AdType.REWARDED_VIDEO, false) && !DataCentre.NoAds)
        {
            AdsManager.Instance.ShowAd(AdsManager.AdType.REWARDED_VIDEO, delegate (bool shown)
            {

            });
        }
    }

    public void GoHome()
    {
        getPreviousMenu().Deactivate();
        MenuManager.Instance.LoadScene(1);
    }

    public void Restart()
    {
        GameManager.Instance.LevelRestart();
        MenuManager.Instance.LoadScene(2);
    }

    public void Revive()
    {
        GameManager.Instance.LevelRevive();
        // Returning to the previous menu lets play continue in the same scene after the revive.
        SwitchPreviousMenu();
    }

    public override void Update()
    {

    }
}
