// Stand-in for the ad SDK (FyberPlugin): there is no ad service here. A request answers at once
// through FyberCallback, with a new ad of its format while the device is online and a failure
// offline; starting an ad prints what a player would see.
using System;
using UnityEngine;

namespace FyberPlugin {

	public enum AdFormat { BANNER, INTERSTITIAL, REWARDED_VIDEO, OFFER_WALL }

	public enum AnalysisError { INTEGRATION_FAILED }

	public class Fyber {
		internal static string appId;

		public static Fyber With (string appId) {
			Fyber.appId = appId;
			return new Fyber ();
		}

		/// <summary>
		/// In this stub the token is dropped and the same Fyber is returned, while the SDK keeps it
		/// for Start.
		/// </summary>
		public Fyber WithSecurityToken (string securityToken) { return this; }

		public void Start () { Debug.Log ("Fyber: started for app " + appId); }
	}

	public static class FyberLogger {
		/// <summary>
		/// This does nothing here, unlike the SDK, which switches its own logging on or off.
		/// </summary>
		public static void EnableLogging (bool enable) { }
	}

	public static class IntegrationAnalyzer {
		public static void ShowTestSuite () { Debug.Log ("Fyber: test suite shown"); }

		public static void Analyze () {
			if (FyberCallback.AnalysisSucceeded != null)
				FyberCallback.AnalysisSucceeded (new IntegrationReport { AppId = Fyber.appId });
		}
	}

	public class Ad {
		public AdFormat AdFormat { get; internal set; }

		/// <summary>Shows the ad: AdStarted, then AdFinished once the player closes it.</summary>
		public virtual void Start () {
			Debug.Log ("Fyber: " + AdFormat + " ad shows");
			if (FyberCallback.AdStarted != null)
				FyberCallback.AdStarted (this);
			// In this stub AdFinished follows AdStarted at once, unlike the SDK, which raises it
			// when the ad closes.
			if (FyberCallback.AdFinished != null)
				FyberCallback.AdFinished (new AdResult { AdFormat = AdFormat });
		}
	}

	public class BannerAd : Ad {
		string place = "bottom";

		public BannerAd DisplayAtTop () {
			place = "top";
			return this;
		}

		public BannerAd DisplayAtBottom () {
			place = "bottom";
			return this;
		}

		public override void Start () { Debug.Log ("Fyber: banner shows at the " + place); }

		public void Hide () { Debug.Log ("Fyber: banner hidden"); }

		public void Destroy () { Debug.Log ("Fyber: banner removed"); }
	}

	public class AdResult {
		public AdFormat AdFormat;
	}

	public class IntegrationReport {
		public string AppId;
	}

	public class RequestError {
		public string Description;
	}

	public class VirtualCurrencyErrorResponse {
		public string Code;
		public string Message;
	}

	public class VirtualCurrencyResponse { }

	public class Requester {
		readonly AdFormat format;

		internal Requester (AdFormat format) { this.format = format; }

		/// <summary>
		/// In this stub the answer comes within Request itself, while the SDK answers later, after
		/// a network request.
		/// </summary>
		public void Request () {
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				if (FyberCallback.RequestFail != null)
					FyberCallback.RequestFail (new RequestError { Description = format + " request failed: no internet connection" });
			} else if (FyberCallback.AdAvailable != null) {
				FyberCallback.AdAvailable (format == AdFormat.BANNER ? new BannerAd { AdFormat = format } : new Ad { AdFormat = format });
			}
		}
	}

	public static class BannerRequester {
		public static Requester Create () { return new Requester (AdFormat.BANNER); }
	}

	public static class InterstitialRequester {
		public static Requester Create () { return new Requester (AdFormat.INTERSTITIAL); }
	}

	public static class RewardedVideoRequester {
		public static Requester Create () { return new Requester (AdFormat.REWARDED_VIDEO); }
	}

	public static class OfferWallRequester {
		public static Requester Create () { return new Requester (AdFormat.OFFER_WALL); }
	}

	public static class FyberCallback {
		public static Action<string> NativeError;
		public static Action<Ad> AdAvailable;
		public static Action<AdResult> AdFinished;
		public static Action<AdFormat> AdNotAvailable;
		public static Action<Ad> AdStarted;
		public static Action<AnalysisError?> AnalysisFailed;
		public static Action<IntegrationReport> AnalysisSucceeded;
		public static Action<BannerAd> BannerAdClicked;
		public static Action<BannerAd> BannerAdDidDismissModalView;
		public static Action<BannerAd, string> BannerAdError;
		public static Action<BannerAd> BannerAdLeftApplication;
		public static Action<BannerAd> BannerAdLoaded;
		public static Action<BannerAd> BannerAdWillPresentModalView;
		public static Action<RequestError> RequestFail;
		public static Action<bool> VideoCached;
		public static Action<VirtualCurrencyErrorResponse> VirtualCurrencyError;
		public static Action<VirtualCurrencyResponse> VirtualCurrencySuccess;
	}
}
