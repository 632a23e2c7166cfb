// Plain stand-in for the ad SDK's BannerImpressionShower, in ZalreLia.Appodeal, the one SDK namespace its caller
// (BonusForRewardController) imports: an interstitial is always loaded.
namespace ZalreLia.Appodeal {
	public static class BannerImpressionShower {
		public static bool isComercialReady = true;
	}
}
