using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Ads and rewards on the ad service stand-in (AMEvents.Ad): a video asked for is watched at once, and the
// host's Interstitial.Close() is the service closing an interstitial.
public class AdsTests : EngineTest {
	public AdsTests() {
		// The remote config, from the GCC server stand-in as the game's first scene gets it.
		using (GccTests.Server("{\"app\":{\"version\":\"3\",\"config\":{\"rewardValue\":70,\"timerValue\":3}}}")) GccTests.Start();
	}

	/// <summary>
	/// With worldPositionStays false the new object keeps its local position, so it sits at its
	/// parent's origin.
	/// </summary>
	static GameObject Child(string name, Transform parent, params Type[] components) {
		GameObject go = new GameObject(name, components);
		go.transform.SetParent(parent, false);
		return go;
	}

	static RewardVideoButtonControl RewardButton(string name, Transform parent = null) {
		GameObject go = Inactive(name, parent);
		RewardVideoButtonControl reward = go.AddComponent<RewardVideoButtonControl>();
		// Time sits under a Timer child, a level deeper than the other parts.
		reward.timeLabel = Child("Time", Child("Timer", go.transform).transform).AddComponent<UILabel>();
		reward.rewardValueLabel = Child("Value", go.transform).AddComponent<UILabel>();
		reward.buttonReward = Child("rewardButtonInGame", go.transform).AddComponent<UIButton>();
		reward._off = Child("Off", go.transform);
		reward._offButton = Child("Off button", go.transform);
		go.SetActive(true);
		return reward;
	}

	[Fact]
	public void AWatchedVideoAddsTheConfigsRewardToTheCountingLabelAndTheButtonWaitsOutItsCooldown() {
		new GameObject("Coins sound", typeof(AudioSource), typeof(CoinsSoundPlay)).GetComponent<CoinsSoundPlay>().coins = new AudioClip[0];
		GameObject labels = Inactive("Coins");
		CoinsController coins = labels.AddComponent<CoinsController>();
		coins.mainLabel = labels.AddComponent<UILabel>();
		coins.otherLabels = new UILabel[0];
		labels.SetActive(true);
		RewardVideoButtonControl reward = RewardButton("RewardOfGold");
		EngineHost.Frame();
		// Gold is read after the first frame, so the check below counts only the reward.
		int gold = AppInfo.GetGold();
		Assert.True(reward.buttonReward.enabled);
		Assert.False(reward._offButton.activeSelf);

		reward.AhowAds();
		EngineHost.Run(10f);
		Assert.Equal(gold + 70, AppInfo.GetGold());
		Assert.Equal((gold + 70).ToString(), coins.mainLabel.text);
		Assert.False(reward.buttonReward.enabled);
		Assert.True(reward._off.activeSelf);
		// Ten seconds in, the remaining time reads 00:01:.., so the cooldown is longer than 70
		// seconds; moving the start two minutes back below ends it.
		Assert.StartsWith("00:01:", reward.timeLabel.text);
		reward.AhowAds();
		// A second watch during the cooldown adds nothing.
		Assert.Equal(gold + 70, AppInfo.GetGold());

		// The stored start two minutes back: the cooldown is over.
		PlayerPrefs.SetString("videotimerstart", DateTime.UtcNow.AddMinutes(-2).ToBinary().ToString());
		EngineHost.Frame();
		Assert.True(reward.buttonReward.enabled);
		Assert.False(reward._off.activeSelf);
	}

	[Fact]
	public void TheInGameRewardButtonStaysOnlyInTheGameSceneAndPopsInWhenReady() {
		RewardVideoButtonControl reward = null;
		// Each scene builder sets reward, so after a load it points at that scene's button: under
		// UI Root in the game scene, at the top level in the menu.
		EngineHost.RegisterScene("05_Game", () => reward = RewardButton("RewardOfGoldInGame", new GameObject("UI Root").transform));
		EngineHost.RegisterScene("02_Menu", () => reward = RewardButton("RewardOfGoldInGame"));
		EngineHost.LoadScene("05_Game");
		EngineHost.Frame();
		Assert.True(reward.gameObject.activeSelf);
		// The button starts at scale zero and has popped in by 31 seconds.
		Assert.Equal(0f, reward.buttonReward.transform.localScale.x);
		EngineHost.Run(31f);
		Assert.Equal(1f, reward.buttonReward.transform.localScale.x);

		EngineHost.LoadScene("02_Menu");
		EngineHost.Frame();
		// In the menu the same control turns its own object off.
		Assert.False(reward.gameObject.activeSelf);
	}

	// The menu's bonus panel, everything it shows under it.
	static BonusForRewardController Bar() {
		GameObject go = Inactive("Bonus for reward");
		BonusForRewardController bar = go.AddComponent<BonusForRewardController>();
		bar.bonusRootPanel = Child("Panel", go.transform);
		bar.closeButton = Child("Close", go.transform);
		bar.showRewardButton = Child("Watch", go.transform, typeof(UIButton), typeof(BoxCollider), typeof(UI2DSprite));
		bar.getBonusButton = Child("Get", go.transform);
		bar.lockSprite = Child("Lock", go.transform);
		bar.rewardDescriptionLabel = go.AddComponent<UILabel>();
		// The watch and get texts share one label.
		bar.watchVideoLabel = bar.getBonusLabel = Child("Labels", go.transform, typeof(UILabel)).GetComponent<UILabel>();
		bar.barFillSprite = Child("Fill", go.transform, typeof(UI2DSprite)).GetComponent<UI2DSprite>();
		// Four bonus animations and ten measure steps: the fill moves in ninths, one per closed
		// ad.
		bar.bonusList = Enumerable.Range(0, 4).Select(i => Child("Bonus", go.transform, typeof(Animation))).ToList();
		bar.measureElements = Enumerable.Range(0, 10).Select(i => Child("Step", go.transform, typeof(UI2DSprite))).ToList();
		go.SetActive(true);
		return bar;
	}

	[Fact]
	public void ClosedInterstitialsFillTheBarWhoseStepsGrantTheirBonusesAndItStartsOverAtItsEnd() {
		BonusForRewardController bar = Bar();
		EngineHost.Frame();
		int bombs = AppInfo.GetBombsCount(1), homings = AppInfo.GetHomingsCount(2);

		bar.ShowInterstitial();
		// The lock shows from the request until the interstitial is closed.
		Assert.True(bar.lockSprite.activeSelf);
		AMEvents.Ad.Interstitial.Close();
		Assert.False(bar.lockSprite.activeSelf);
		Assert.Equal(Words.toNextBonus + "1" + Words.countToNextBonus, bar.rewardDescriptionLabel.text);
		AMEvents.Ad.Interstitial.Close();
		Assert.True(bar.getBonusButton.activeSelf);
		Assert.False(bar.showRewardButton.activeSelf);
		// Two closed ads make two of nine steps, so the fill is 2/9 (about 0.222) and the get
		// button has replaced the watch button.
		Assert.Equal(2f / 9f, bar.barFillSprite.fillAmount);
		bar.GetBonus();
		// The bonus at step 2 is one bomb of type 1.
		Assert.Equal(bombs + 1, AppInfo.GetBombsCount(1));
		Assert.False(bar.getBonusButton.activeSelf);

		// Steps 3 to 9, taking each bonus as it comes ready: 3 bombs and 4 homings of type 2 in
		// all, and the ninth step empties the fill.
		for (int step = 3; step <= 9; step++) {
			AMEvents.Ad.Interstitial.Close();
			if (bar.getBonusButton.activeSelf) bar.GetBonus();
		}
		Assert.Equal(bombs + 3, AppInfo.GetBombsCount(1));
		Assert.Equal(homings + 4, AppInfo.GetHomingsCount(2));
		Assert.Equal(0f, bar.barFillSprite.fillAmount);
		AMEvents.Ad.Interstitial.Close();
		// A close after the end starts the bar over at currentRewardId 1.
		Assert.Equal(1, PlayerPrefs.GetInt("currentRewardId"));

		// The menu loaded again brings the panel again: the kept one alone counts the next ad.
		EngineHost.RegisterScene("02_Menu", () => Bar());
		EngineHost.LoadScene("02_Menu");
		EngineHost.Frame(2);
		AMEvents.Ad.Interstitial.Close();
		// Worked through: one close moves currentRewardId from 1 to 2 and the old bar's fill to
		// 2/9, one step each.
		Assert.Equal(2, PlayerPrefs.GetInt("currentRewardId"));
		Assert.Equal(2f / 9f, bar.barFillSprite.fillAmount);
	}

	[Fact]
	public void TheNoAdsOfferWaitsOutTheConfigsTimerAndNotForAPurchaseOrAfterAnInterstitial() {
		new GameObject("Counter", typeof(Counter));
		int shown = 0;
		GameEventManager.Alert heard = () => shown++;
		GameEventManager.showCat += heard;
		try {
			// With timerValue 3 from the config, the offer is refused at 2.5 seconds and allowed
			// at 3.5.
			EngineHost.Frame();
			EngineHost.Run(2.5f);
			GameEventManager.SendShowNoadsWindow();
			Assert.Equal(0, shown);
			EngineHost.Run(1f);
			GameEventManager.SendShowNoadsWindow();
			Assert.Equal(1, shown);
			// While a purchase is under way the offer is held back; it is allowed again once the
			// purchase ends.
			GameEventManager.SendIsPurchasingNow();
			GameEventManager.SendShowNoadsWindow();
			Assert.Equal(1, shown);
			GameEventManager.SendIsNOTPurchasingNow();
			GameEventManager.SendShowNoadsWindow();
			Assert.Equal(2, shown);
			// A closed interstitial holds the offer back again, still so one second later.
			AMEvents.Ad.Interstitial.Close();
			EngineHost.Run(1f);
			GameEventManager.SendShowNoadsWindow();
			Assert.Equal(2, shown);
		} finally {
			// showCat is static, so the listener comes off even when an assert fails.
			GameEventManager.showCat -= heard;
		}
	}

	static UpCamera Marked(typeThisObject type, float y) {
		UpCamera marked = new GameObject(type.ToString(), typeof(UpCamera)).GetComponent<UpCamera>();
		marked.currentType = type;
		marked.transform.localPosition = new Vector3(0f, y, 0f);
		return marked;
	}

	[Fact]
	public void OnAScreenThatLeavesRoomForTheBannerTheMarkedWidgetsMoveUpUntilAdsAreDisabled() {
		// Created at the default height of 720, this one is left where it is.
		UpCamera wide = Marked(typeThisObject.panel, 10f);
		EngineHost.Frame();
		Screen.height = 800;
		try {
			UpCamera panel = Marked(typeThisObject.panel, 10f), button = Marked(typeThisObject.button, -5f);
			// At 800 the screen leaves room for the banner: the panel moves from 10 to 70 (up 60)
			// and the button from -5 to 20 (up 25); disabling ads puts both back.
			EngineHost.Frame();
			Assert.Equal(10f, wide.transform.localPosition.y);
			Assert.Equal(70f, panel.transform.localPosition.y);
			Assert.Equal(20f, button.transform.localPosition.y);
			GameEventManager.SendDisableAds();
			Assert.Equal(10f, panel.transform.localPosition.y);
			Assert.Equal(-5f, button.transform.localPosition.y);
		} finally {
			// Screen.height is static, so the default is restored even on failure.
			Screen.height = 720;
		}
	}
}
