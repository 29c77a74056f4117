// Stand-in for the analytics SDK (GameAnalyticsSDK): there is no analytics server here, so each
// event is printed as one line with all its values.
using UnityEngine;

namespace GameAnalyticsSDK {

	public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

	public static class GameAnalytics {
		/// <summary>
		/// Only printed in this stub; the real SDK sends events to its servers.
		/// </summary>
		public static void NewDesignEvent (string eventName) { Debug.Log ("GameAnalytics design " + eventName); }

		public static void NewDesignEvent (string eventName, float eventValue) { Debug.Log ("GameAnalytics design " + eventName + " " + eventValue); }

		public static void NewBusinessEvent (string currency, int amount, string itemType, string itemId, string cartType) {
			Debug.Log ("GameAnalytics business " + currency + " " + amount + " " + itemType + " " + itemId + " " + cartType);
		}

		public static void NewProgressionEvent (GAProgressionStatus status, string progression01, string progression02) {
			Debug.Log ("GameAnalytics progression " + status + " " + progression01 + " " + progression02);
		}

		public static void NewProgressionEvent (GAProgressionStatus status, string progression01, string progression02, int score) {
			Debug.Log ("GameAnalytics progression " + status + " " + progression01 + " " + progression02 + " score " + score);
		}

		public static void NewProgressionEvent (GAProgressionStatus status, string progression01, string progression02, string progression03, int score) {
			Debug.Log ("GameAnalytics progression " + status + " " + progression01 + " " + progression02 + " " + progression03 + " score " + score);
		}
	}
}
