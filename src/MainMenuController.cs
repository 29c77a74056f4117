/*
 * The main menu. On enable it shows an interstitial or a rewarded video, and separately a banner,
 * each only when available and NoAds is off. The buttons open a fixed store page, open the game's
 * rating URL after logging an analytics event, or log a No Ads attempt. Holding Escape quits the
 * application.
 */
using UnityEngine;

public class MainMenuController : IMenuController
{
    public UnityEngine.UI.Text version;
    void OnEnable()
    {
        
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

            if (AdsManager.Instance.IsAdAvailable(AdsManager.AdType.BANNER, true) && !DataCentre.NoAds)
            {
                AdsManager.Instance.ShowBanner(true);
            }
    }

    void OnDisable()
    {
     
    }

    public void MoreGames()
    {
        // Opens a fixed developer store page in the system browser.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=RallaNex");
    }

    public void RateUs()
    {
        GAManager.Instance.LogDesignEvent("Rate Us");
        Application.OpenURL(DataCentre.GAME_URL);
    }

    public void NoAds()
    {
        // Only logs the design event; no purchase happens in this method.
        GAManager.Instance.LogDesignEvent("Attempt to buy No Ads");
    }

    void Update()
    {
        // GetKey is true on every frame the key is held. Application.Quit has no effect in the
        // editor.
        if (Input.GetKey (KeyCode.Escape)) {
		
			Application.Quit ();
		
		}
    }
}
