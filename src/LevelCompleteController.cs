/*
 * The level-complete menu. On enable, unless NoAds is set, it shows an interstitial if one is
 * available and otherwise a rewarded video; both callbacks ignore the result. The buttons leave
 * through MenuManager.LoadScene. Home first deactivates the previous menu, Restart first signals
 * GameManager, and Next first advances DataCentre.CurrentLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LevelCompleteController : IMenuController
{

    public GameObject WithNextButton;
    public GameObject NonNextButton;
    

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

    IEnumerator GiveStars()
    {
        yield return new WaitForSeconds(1);
    }

    public void GoHome()
    {
        // The previous menu is deactivated before the scene load.
        getPreviousMenu().Deactivate();
        MenuManager.Instance.LoadScene(1);
    }

    public void Restart()
    {
        GameManager.Instance.LevelRestart();
        MenuManager.Instance.LoadScene(2);
    }

    public void Next()
    {
        // The level index is clamped to 0..9, so from level 9 Next loads level 9 again.
        DataCentre.CurrentLevel = Mathf.Clamp( DataCentre.CurrentLevel + 1, 0, 9);
        MenuManager.Instance.LoadScene(2);

    }

    public void Share()
    {
    }

    public override void Update()
    {

    }
}
