/*
 * Wraps the Fyber ad SDK for the game as a scene-persistent singleton. OnEnable subscribes
 * handlers to the SDK's static callbacks, and Start launches the SDK with AppID and SecurityToken.
 * Start then schedules RequestAd to poll for ads. Fetched ads are cached in one field per format,
 * where null means nothing is ready; OnAdAvailable fills these fields and OnAdStarted empties them
 * once an ad begins showing, so the next poll requests a replacement. ShowAd and IsAdAvailable
 * read the same fields. Two interstitial slots let one interstitial stay ready while another is
 * being shown.
 */
using UnityEngine;
using FyberPlugin;
using System;

public class AdsManager : Singleton<AdsManager> {


	public int Day;
	public int Month;
	public int Year;
	/// <summary>
	/// Built in OnEnable from Day, Month and Year, which must form a valid calendar date or the
	/// DateTime constructor throws when the component is enabled.
	/// </summary>
	private DateTime releaseDate;
	public String AppID;
	public String SecurityToken;

	public bool Testing;


	/// <summary>
	/// Seconds between RequestAd calls, read once by InvokeRepeating in Start, so changing it later
	/// has no effect.
	/// </summary>
	public int RefreshDelay = 3;
	/// <summary>
	/// Records which interstitial slot (1 or 2) ShowAd started, so OnAdStarted clears that slot and
	/// leaves the other one cached.
	/// </summary>
	private int interstaialVal = 1;

	public enum AdType {
		INTERSTATIAL,
		OFFER_WALL,
		REWARDED_VIDEO,
		BANNER
	};


	private Ad interstitialAd;
	private Ad RewardedVideo;
	private Ad OfferWall;
	private Ad interstitialAd2;
	private BannerAd Banner;

	/// <summary>
	/// Only one pending result callback is held, and each ShowAd call overwrites it.
	/// </summary>
	private UnityEngine.Events.UnityAction<bool> _ResultCallBack;


	void OnEnable () {




		// Every handler added here is removed in OnDisable, so a disabled manager receives no SDK
		// events.
		FyberCallback.NativeError += OnNativeError;
		FyberCallback.AdAvailable += OnAdAvailable;
		FyberCallback.AdFinished += OnAdFinished;
		FyberCallback.AdNotAvailable += OnAdNotAvailable;
		FyberCallback.AdStarted += OnAdStarted;
		FyberCallback.AnalysisFailed += OnAnalysisFailed;
		FyberCallback.AnalysisSucceeded += OnAnalysisSuccess;
		FyberCallback.BannerAdClicked += OnBannerAdClicked;
		FyberCallback.BannerAdDidDismissModalView += OnBannerDidDismessedView;
		FyberCallback.BannerAdError += OnBannerError;
		FyberCallback.BannerAdLeftApplication += OnBannerLeftApp;
		FyberCallback.BannerAdLoaded += OnBannerAdLoaded;
		FyberCallback.BannerAdWillPresentModalView += OnBannerAdWillPresentModalView;
		FyberCallback.RequestFail += OnRequestFailed;
		FyberCallback.VideoCached += OnVideoCached;
		FyberCallback.VirtualCurrencyError += OnVirtualCurrentError;
		FyberCallback.VirtualCurrencySuccess += OnVirtualCurrencySuccess;

		releaseDate = new DateTime (Year, Month, Day);

	}

	void OnDisable () {
		FyberCallback.NativeError -= OnNativeError;
		FyberCallback.AdAvailable -= OnAdAvailable;
		FyberCallback.AdFinished -= OnAdFinished;
		FyberCallback.AdNotAvailable -= OnAdNotAvailable;
		FyberCallback.AdStarted -= OnAdStarted;
		FyberCallback.AnalysisFailed -= OnAnalysisFailed;
		FyberCallback.AnalysisSucceeded -= OnAnalysisSuccess;
		FyberCallback.BannerAdClicked -= OnBannerAdClicked;
		FyberCallback.BannerAdDidDismissModalView -= OnBannerDidDismessedView;
		FyberCallback.BannerAdError -= OnBannerError;
		FyberCallback.BannerAdLeftApplication -= OnBannerLeftApp;
		FyberCallback.BannerAdLoaded -= OnBannerAdLoaded;
		FyberCallback.BannerAdWillPresentModalView -= OnBannerAdWillPresentModalView;
		FyberCallback.RequestFail -= OnRequestFailed;
		FyberCallback.VideoCached -= OnVideoCached;
		FyberCallback.VirtualCurrencyError -= OnVirtualCurrentError;
		FyberCallback.VirtualCurrencySuccess -= OnVirtualCurrencySuccess;

	}

	// Use this for initialization
	void Start () {


		// The SDK is started before the first RequestAd, which InvokeRepeating delays by 7
		// seconds.
		Fyber.With (AppID).WithSecurityToken (SecurityToken).Start ();

		Init ();
		InvokeRepeating ("RequestAd", 7, RefreshDelay);

	}



	private void Init () {
		Banner = null;
		// A null field means no ad of that format is cached.
		interstitialAd = interstitialAd2 = RewardedVideo = OfferWall = null;

		if (Testing) {
			FyberLogger.EnableLogging (true);
			IntegrationAnalyzer.ShowTestSuite ();
			IntegrationAnalyzer.Analyze ();
		}
	}

	/// <summary>
	/// Requests only formats whose slot is empty. The second interstitial is requested only after
	/// the first slot is filled, so each poll issues at most one interstitial request.
	/// </summary>
	private void RequestAd () {
		if (Application.internetReachability != NetworkReachability.NotReachable) {

			Debug.Log ("AdsManager : Requesting For Ad ........ ");

			if (Banner == null) {
				BannerRequester.Create ().Request ();
			}

			if (interstitialAd == null) {
				InterstitialRequester.Create ().Request ();
			} else if (interstitialAd2 == null) {
				InterstitialRequester.Create ().Request ();
			}

			if (RewardedVideo == null) {
				RewardedVideoRequester.Create ().Request ();
			}

				

			if (OfferWall == null) {
				OfferWallRequester.Create ().Request ();
			}

		} else {
			// Without connectivity every cached ad is dropped, so IsAdAvailable reports false
			// until later polls fetch ads again.
			OfferWall = null;
			Banner = null;
			interstitialAd = null;
			RewardedVideo = null;
			interstitialAd2 = null;
		}
	}

	/// <summary>
	/// An ad that is cached is started, and success is reported later by OnAdStarted. Otherwise the
	/// callback receives false at once. BANNER is not handled here; ShowBanner covers banners.
	/// </summary>
	public void ShowAd (AdType type, UnityEngine.Events.UnityAction<bool> _callBack) {

		_ResultCallBack = _callBack;

		if (type == AdType.INTERSTATIAL) {

			// Slot 1 is preferred. For example, with both slots filled the first call shows slot
			// 1, and slot 2 is still cached for the next call.
			if (interstitialAd != null) {
				interstaialVal = 1;
				interstitialAd.Start ();
			} else if (interstitialAd2 != null) {
				interstaialVal = 2;
				interstitialAd2.Start ();
			} else {
				_ResultCallBack.Invoke (false);
			}
		}

		if (type == AdType.REWARDED_VIDEO) {
			if (RewardedVideo != null)
				RewardedVideo.Start ();
			else {
				_ResultCallBack.Invoke (false);
			}
		}

		if (type == AdType.OFFER_WALL) {
			if (OfferWall != null)
				OfferWall.Start ();
			else {
				_ResultCallBack.Invoke (false);
			}
		}
	}

	public void ShowBanner (bool top) {
		if (top) {
			if (Banner != null)
				Banner.DisplayAtTop ().Start ();
		} else {
			if (Banner != null) {
				Banner.DisplayAtBottom ().Start ();
			}
		}
	}

	public void HideBanner () {
		if (Banner != null) {
			Banner.Hide ();
		}
	}

	public void DestroyBanner () {
		if (Banner != null) {
			Banner.Destroy ();
			// Clearing the field lets the next RequestAd fetch a new banner.
			Banner = null;
		}
	}

	/// <summary>
	/// With checkDate true and releaseDate later than the current local time, this returns false
	/// whatever is cached. Otherwise it reports whether the slot for the given type is non-null.
	/// </summary>
	public bool IsAdAvailable (AdType type, bool checkDate = false) {

		if (checkDate) {
			if (releaseDate > DateTime.Now)
				return false;
		}

		if (type == AdType.INTERSTATIAL) {

			if (interstitialAd != null)
				return true;

			if (interstitialAd2 != null)
				return true;

			return false;
		} else if (type == AdType.REWARDED_VIDEO) {
			if (RewardedVideo != null)
				return true;
			return false;
		} else if (type == AdType.OFFER_WALL) {
			if (OfferWall != null)
				return true;
			return false;
		} else if (type == AdType.BANNER) {
			if (Banner != null)
				return true;
			return false;
		}

		return false;
	}

	private void OnNativeError (string error) {
		Debug.Log ("AdsManager : Native Error " + error);
	}

	private void OnAdAvailable (Ad ad) {
		
		// A new interstitial goes into the first empty slot. If both slots are full, it is not
		// stored.
		switch (ad.AdFormat) {
		case AdFormat.BANNER:
			Banner = ad as BannerAd;
			break;
		case AdFormat.INTERSTITIAL:
			if (interstitialAd == null) {
				interstitialAd = ad;
			} else if (interstitialAd2 == null) {
				interstitialAd2 = ad;
			}
			break;
		case AdFormat.REWARDED_VIDEO:
			RewardedVideo = ad;
			break;
		case AdFormat.OFFER_WALL:
			OfferWall = ad;
			break;
		}
	}

	private void OnAdFinished (AdResult ad) {
		
	}

	private void OnAdNotAvailable (AdFormat ad) {

		switch (ad) {
		case AdFormat.BANNER:
			Banner = null;
			break;
		case AdFormat.INTERSTITIAL:
			break;
		case AdFormat.REWARDED_VIDEO:
			RewardedVideo = null;
			break;
		case AdFormat.OFFER_WALL:
			OfferWall = null;
			break;
		}
	}

	/// <summary>
	/// For the three shown formats, this reports true to the callback from ShowAd, drops that
	/// callback, and empties the slot the ad came from so polling refills it. Banners are not
	/// handled here.
	/// </summary>
	private void OnAdStarted (Ad ad) {
		switch (ad.AdFormat) {
		case AdFormat.INTERSTITIAL:
			_ResultCallBack.Invoke (true);
			_ResultCallBack = null;
			// For example, after ShowAd started slot 2, interstaialVal is 2, so interstitialAd2 is
			// cleared and slot 1 is kept.
			if (interstaialVal == 1)
				interstitialAd = null;
			else
				interstitialAd2 = null;
			break;
		case AdFormat.REWARDED_VIDEO:
			_ResultCallBack.Invoke (true);
			_ResultCallBack = null;
			RewardedVideo = null;
			break;
		case AdFormat.OFFER_WALL:
			_ResultCallBack.Invoke (true);
			_ResultCallBack = null;
			OfferWall = null;
			break;
		}
	}



	#region AnalyzerHandlers

	private void OnAnalysisFailed (AnalysisError? error) {
		Debug.Log ("AdsManager : Analysis Error " + error.Value.ToString ());	
	}

	private void OnAnalysisSuccess (IntegrationReport report) {
		Debug.Log ("AdsManager : Analysis Success " + report.AppId);
	}

	#endregion;

	#region BannerHandlers

	private void OnBannerAdClicked (BannerAd ad) {
		Debug.Log ("AdsManager : Banner Clicked ");
	}

	private void OnBannerDidDismessedView (BannerAd ad) {
		Debug.Log ("AdsManager : Banner Did Dismissed View ");
	}

	private void OnBannerAdLoaded (BannerAd ad) {
		Debug.Log ("AdsManager : Banner Ad Loaded ");
	}

	private void OnBannerLeftApp (BannerAd ad) {
		Debug.Log ("AdsManager : Banner Clicked ");
	}

	private void OnBannerError (BannerAd ad, string error) {
		Debug.Log ("AdsManager : Banner Error : " + error);
	}

	private void OnBannerAdWillPresentModalView (BannerAd ad) {
		Debug.Log ("AdsManager :Banner Ad Will Present Modal View ");
	}

	#endregion;

	#region RequestHandlers

	private void OnRequestFailed (RequestError error) {
		Debug.Log ("AdsManager : Request Error : " + error.Description);
	}

	private void OnVideoCached (bool cached) {
		Debug.Log ("AdsManager Video Chaced " + cached);
	}

	#endregion;

	#region Virtual CurrencyHandlers


	private void OnVirtualCurrentError (VirtualCurrencyErrorResponse error) {
		Debug.Log ("AdsManager : Virtual Currency Error Code : " + error.Code + " Error Msg : " + error.Message);
	}

	private void OnVirtualCurrencySuccess (VirtualCurrencyResponse respose) {
		Debug.Log ("AdsManager : Virtual Currency Success ");
	}

	#endregion;
}
