/*
 * Test screen for AdsManager. Each public method is meant for a UI button and forwards to the
 * manager, logging the result of ShowAd through AdShown. On every physics step, FixedUpdate
 * enables each button only when IsAdAvailable reports an ad of that type, without the release-date
 * check.
 */
using UnityEngine;
using UnityEngine.UI;


public class AdsTester : MonoBehaviour {

	public Button Inter;
	public Button Reward;
	public Button Offer;
	public Button BannerTopShow;
	public Button BannerBottomShow;
	public Button BannerHide;

	public AdsManager manager;

	public void ShowInter () {
		manager.ShowAd (AdsManager.AdType.INTERSTATIAL, AdShown);
	}

	public void ShowRewardedVideo () {
		manager.ShowAd (AdsManager.AdType.REWARDED_VIDEO, AdShown);
	}

	public void ShowOfferWall () {
		manager.ShowAd (AdsManager.AdType.OFFER_WALL, AdShown);
	}


	public void ShowBannerTop () {
		manager.ShowBanner (true);
	}

	public void ShowBannerBottom () {
		manager.ShowBanner (false);	
	}

	public void HideBanner () {
		// Destroys rather than hides the banner, so the manager fetches a new one on its next
		// poll.
		manager.DestroyBanner ();
	}

	private void AdShown(bool result) {
		Debug.Log ("Ad Shown " + result);
	}

	public void FixedUpdate () {

		

		Inter.interactable = manager.IsAdAvailable (AdsManager.AdType.INTERSTATIAL);
		Reward.interactable = manager.IsAdAvailable (AdsManager.AdType.REWARDED_VIDEO);
		Offer.interactable = manager.IsAdAvailable (AdsManager.AdType.OFFER_WALL);
		BannerTopShow.interactable = manager.IsAdAvailable (AdsManager.AdType.BANNER);
		BannerBottomShow.interactable = manager.IsAdAvailable (AdsManager.AdType.BANNER);
		BannerHide.interactable = manager.IsAdAvailable (AdsManager.AdType.BANNER);
	}
}
