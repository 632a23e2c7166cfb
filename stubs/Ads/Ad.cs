// Plain stand-in for the publisher's ad service (AMEvents.Ad): no ad is shown. An interstitial and a rewarded
// video are always loaded; a rewarded video asked for is reported watched at once, and the next one is loaded;
// the host's Interstitial.Close() stands for the service closing an interstitial it showed.
using System;

namespace AMEvents {
	public static class Ad {
		public static class Interstitial {
			public static event Action Closed;
			public static event Action CommercialReady;

			// Host side: the interstitial is closed, and the next one is loaded.
			public static void Close() {
				if (Closed != null) Closed();
				if (CommercialReady != null) CommercialReady();
			}
		}

		public static class Banner {
			public static bool visible = true;

			public static void SetBannerVisible(bool value) {
				visible = value;
			}

			// Nobody paid the ad service to remove its ads.
			public static bool IsAdDisabled() {
				return false;
			}
		}

		public static class RewardedVideo {
			public static event Action Ready;
			public static event Action<int> Success;

			public static bool IsReady() {
				return true;
			}

			// The one video asked for is watched to its end, and the next one is loaded.
			public static void Show() {
				if (Success != null) Success(1);
				if (Ready != null) Ready();
			}
		}
	}
}
