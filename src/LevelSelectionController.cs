/*
 * The level-select menu. Enabling it offers an interstitial or rewarded ad when NoAds is off. A
 * level button loads scene 2 only for an unlocked level. Backing out tries an interstitial before
 * the base switch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectionController : IMenuController
{
    private void OnEnable()
    {
        if (AdsManager.Instance.IsAdAvailable(AdsManager.AdType.INTERSTATIAL, true) &&!DataCentre.NoAds)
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

    public void LoadLevel(int levelNumber)
    {
        // levelNumber is 1-based while UnlockLevels and CurrentLevel are 0-based. Button 3 checks
        // UnlockLevels[2] and stores 2. A locked level does nothing.
        if ( DataCentre.UnlockLevels[levelNumber -1])
        {
            DataCentre.CurrentLevel = levelNumber - 1;
            MenuManager.Instance.LoadScene(2);
        }

    }

    public void ShowAd()
    {
        if (AdsManager.Instance.IsAdAvailable(AdsManager.AdType.INTERSTATIAL, true) && !DataCentre.NoAds)
        {
            AdsManager.Instance.ShowAd(AdsManager.AdType.INTERSTATIAL, AdShown);
        }
    }

    void AdShown(bool result)
    {

    }

    public override void SwitchPreviousMenu()
    {
        // The ad is requested before the base class switches menus.
        ShowAd();
        base.SwitchPreviousMenu();
    }
}
