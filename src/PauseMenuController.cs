using UnityEngine;

public class PauseMenuController : IMenuController {
    void OnEnable()
    {
        // Opening this menu pauses the level, so every way out must call LevelResume.
        Singleton<GameManager>.Instance.LevelPaused();
        if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.INTERSTATIAL, true) && !DataCentre.NoAds)
        {
            Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.INTERSTATIAL, delegate (bool shown)
            {

            });
        }
        else if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.REWARDED_VIDEO, true) && !DataCentre.NoAds)
        {
            Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.REWARDED_VIDEO, delegate (bool shown)
            {

            });
        }
    }

    void OnDisable()
    {
        
    }

    public void GoHome()
    {
        // The level is resumed before the scene changes, so listeners do not stay in the paused
        // state.
        Singleton<GameManager>.Instance.LevelResume();
        getPreviousMenu().Deactivate();
        Singleton<MenuManager>.Instance.LoadScene(1);
    }

    void AdShown(bool resukt)
    {

    }

    public void Restart()
    {
        
        // Resume comes before restart, so listeners leave the paused state before LevelRestart
        // reaches them.
        Singleton<GameManager>.Instance.LevelResume();
        Singleton<GameManager>.Instance.LevelRestart();
        Singleton<MenuManager>.Instance.LoadScene(2);
    }

    public void Resume()
    {
        Singleton<GameManager>.Instance.LevelResume();
    }
}
