/*
 * On enable, clears the previous menu so there is no back target. It then shows an interstitial,
 * or failing that a rewarded video. Separately, it shows a banner if one is available. Each ad is
 * skipped when NoAds is set.
 */
using UnityEngine;

public class LoadingMenuController : IMenuController {

   

    void OnEnable()
    {
        setPreviousMenu(null);
        if (AdsManager.Instance.IsAdAvailable(AdsManager.AdType.INTERSTATIAL,true) && !DataCentre.NoAds)
        {
            AdsManager.Instance.ShowAd(AdsManager.AdType.INTERSTATIAL, delegate(bool shown)
            {

            });
        }
        else if (AdsManager.Instance.IsAdAvailable(AdsManager.AdType.REWARDED_VIDEO, true) && !DataCentre.NoAds)
        {
            AdsManager.Instance.ShowAd(AdsManager.AdType.REWARDED_VIDEO, delegate (bool shown)
            {

            });
        }

        if (AdsManager.Instance.IsAdAvailable(AdsManager.AdType.BANNER,true) && !DataCentre.NoAds)
        {
            AdsManager.Instance.ShowBanner(true);
        }
    }
}
