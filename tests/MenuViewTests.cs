/*
 * Covers the menu's panel controllers. Each view is built inactive with its UIPanel and then
 * activated. It is then driven by tapping button components or sending GameEventManager events,
 * with the engine run long enough for fades to finish. Panels start at alpha 0, fade to 1 when
 * opened and back to 0 when closed; the main panel instead fades out when a game is started. Other
 * tests cover the choose/create bar's title and back button, the harbour's era carousel, and the
 * era-unlocked popup. BackKeyAndRateUsTests covers the order in which escape closes windows and
 * when the rate-us window appears.
 */
using UnityEngine;
using Xunit;

public class MenuViewTests : EngineTest {
	/// <summary>
	/// The panel is assigned while the object is inactive, so the view already has it when it
	/// starts.
	/// </summary>
	static T View<T>(string name) where T : BaseViewController {
		GameObject go = Inactive(name);
		T view = go.AddComponent<T>();
		view.panel = go.AddComponent<UIPanel>();
		go.SetActive(true);
		return view;
	}

	[Fact]
	public void PanelsOpenAndCloseOnTheirButtonsAndEventsFadingToTheirAlpha() {
		ShopViewController shop = View<ShopViewController>("Shop");
		OptionsViewController options = View<OptionsViewController>("Options");
		MainPanelViewController main = View<MainPanelViewController>("Main");
		// The main view's alpha is set to 1 before the first frame; starting a game is expected to
		// fade its panel to 0.
		main.alpha = 1f;
		CoinsPanelViewController coins = View<CoinsPanelViewController>("Coins");
		GameObject backButton = new GameObject("Back button");
		// The back button starts hidden; starting a game from the menu is expected to show it.
		backButton.SetActive(false);
		GameObject bar = Inactive("Choose bar");
		bar.AddComponent<ChooseGameBarViewController>().backButton = backButton;
		bar.SetActive(true);
		EngineHost.Frame();
		Assert.Equal(0f, shop.panel.alpha);

		EngineHost.Tap(new GameObject("Shop button", typeof(ShopButClick)));
		// One second of frames lets each fade finish; alphas are compared to two decimals.
		EngineHost.Run(1f);
		Assert.Equal(1f, shop.panel.alpha, 2);
		EngineHost.Tap(new GameObject("Close shop", typeof(CloseShopButClick)));
		EngineHost.Run(1f);
		Assert.Equal(0f, shop.panel.alpha, 2);

		GameEventManager.SendOptionsButClick();
		EngineHost.Run(1f);
		Assert.Equal(1f, options.panel.alpha, 2);
		EngineHost.Tap(new GameObject("Close options", typeof(OptionsCloseButClick)));
		EngineHost.Run(1f);
		Assert.Equal(0f, options.panel.alpha, 2);

		GameEventManager.SendStartGameMenuButClick();
		EngineHost.Run(1f);
		Assert.Equal(0f, main.panel.alpha, 2);
		Assert.True(backButton.activeSelf);

		// Playing offline opens the coins panel, and connecting closes it again.
		GameEventManager.SendPlayOffline();
		EngineHost.Run(1f);
		Assert.Equal(1f, coins.panel.alpha, 2);
		GameEventManager.SendConnect();
		EngineHost.Run(1f);
		Assert.Equal(0f, coins.panel.alpha, 2);
	}

	[Fact]
	public void TheBarButtonsSwitchTheChooseAndCreateViewsAndTexts() {
		GameObject backButton = new GameObject("Back button");
		GameObject bar = Inactive("Choose bar");
		bar.AddComponent<ChooseGameBarViewController>().backButton = backButton;
		bar.SetActive(true);
		UILabel title = new GameObject("Title", typeof(UILabel), typeof(ChooseGameText)).GetComponent<UILabel>();
		EngineHost.Frame();
		// The title label shows choose_game by default after the first frame.
		Assert.Equal(Words.choose_game, title.text);

		// Create switches the title and hides the back button, and closing the create panel
		// restores both. Choose pressed after create also brings back the choose title.
		EngineHost.Tap(new GameObject("Create", typeof(CreateGameButtonInChoosePanel)));
		Assert.Equal(Words.create_game, title.text);
		Assert.False(backButton.activeSelf);
		EngineHost.Tap(new GameObject("Close create", typeof(CloseCreatePanelBut)));
		Assert.Equal(Words.choose_game, title.text);
		Assert.True(backButton.activeSelf);
		EngineHost.Tap(new GameObject("Create", typeof(CreateGameButtonInChoosePanel)));
		EngineHost.Tap(new GameObject("Choose", typeof(ChooseGameButClick)));
		Assert.Equal(Words.choose_game, title.text);
	}

	[Fact]
	public void TheHarbourOpensClosesOnButtonAndEscapeAndShowsCentredEraLockedDimmed() {
		// With era 2 unlocked, centring on the medieval widget hides its block and keeps full
		// alpha. Centring on the modern widget shows its block and halves its alpha.
		AppInfo.UnlockEpoch(2);
		// The escape controller must exist for the Escape key to close the harbour as its close
		// button does.
		new GameObject("Escape", typeof(GameEcapeButController));
		GameObject go = Inactive("Harbour");
		HarbourViewConteroller harbour = go.AddComponent<HarbourViewConteroller>();
		harbour.panel = go.AddComponent<UIPanel>();
		harbour.centerOnChild = new GameObject("Center").AddComponent<UICenterOnChild>();
		harbour.antiqWidget = new GameObject("Ancient").AddComponent<UISprite>();
		harbour.middleWidget = new GameObject("Medieval").AddComponent<UISprite>();
		harbour.modernWidget = new GameObject("Modern").AddComponent<UISprite>();
		harbour.antiwBlock = new GameObject("Ancient block");
		harbour.middleBlock = new GameObject("Medieval block");
		harbour.modernBlock = new GameObject("Modern block");
		go.SetActive(true);
		EngineHost.Frame();
		Assert.Equal(0f, harbour.panel.alpha);

		GameEventManager.SendHarbourButClick();
		EngineHost.Run(1f);
		Assert.Equal(1f, harbour.panel.alpha, 2);
		EngineHost.Tap(new GameObject("Close harbour", typeof(CloseHarbourButClick)));
		EngineHost.Run(1f);
		Assert.Equal(0f, harbour.panel.alpha, 2);
		GameEventManager.SendHarbourButClick();
		EngineHost.Run(1f);
		EngineHost.Key(KeyCode.Escape);
		EngineHost.Run(1f);
		Assert.Equal(0f, harbour.panel.alpha, 2);

		harbour.centerOnChild.CenterOn(harbour.middleWidget.transform);
		Assert.False(harbour.middleBlock.activeSelf);
		Assert.True(harbour.antiwBlock.activeSelf);
		Assert.Equal(1f, harbour.middleWidget.alpha);
		harbour.centerOnChild.CenterOn(harbour.modernWidget.transform);
		Assert.True(harbour.modernBlock.activeSelf);
		Assert.Equal(0.5f, harbour.modernWidget.alpha);
	}

	[Fact]
	public void TheEraUnlockedPopupShowsThatErasPictureAndShareIdAndCloses() {
		GameObject go = Inactive("Age popup");
		AgeSelectPopupViewController popup = go.AddComponent<AgeSelectPopupViewController>();
		popup.popupPanel = go.AddComponent<UIPanel>();
		popup.iconTex = new[] { new GameObject("Icon").AddComponent<UITexture>() };
		popup.medievalImage = new Texture2D(1, 1);
		popup.modernImage = new Texture2D(1, 1);
		go.SetActive(true);
		int shareId = 0;
		// The share handler is removed in finally because shareLinkId is a static event that would
		// otherwise outlive the test.
		GameEventManager.IntDelegate share = id => shareId = id;
		GameEventManager.shareLinkId += share;
		try {
			// Era 3 is expected to show the modern image and to share link id 12, with the panel
			// opening at once, without a fade.
			GameEventManager.SendShowAgeSelectPopup(3);
			Assert.Equal(1f, popup.popupPanel.alpha);
			Assert.Same(popup.modernImage, popup.iconTex[0].mainTexture);
			Assert.Equal(12, shareId);
			EngineHost.Tap(new GameObject("Close", typeof(AgePopupCloseButClick)));
			Assert.Equal(0f, popup.popupPanel.alpha);
		} finally {
			GameEventManager.shareLinkId -= share;
		}
	}
}

public class BackKeyAndRateUsTests : EngineTest {
	[Fact]
	public void EscapeClosesTheTopmostWindowThenPausesAndResumes() {
		new GameObject("Escape", typeof(GameEcapeButController));
		GameObject waitRoot = new GameObject("Wait root");
		GameObject wait = Inactive("Wait");
		wait.AddComponent<WaitAlert>().root = waitRoot.transform;
		wait.SetActive(true);
		new GameObject("Wait close", typeof(WaitAlertClose));
		bool noInternet = false;
		NoInternetAlertClose.CloseClick closeNoInternet = () => noInternet = false;
		NoInternetAlertClose.closeClick += closeNoInternet;
		new GameObject("No internet close", typeof(NoInternetAlertClose));
		new GameObject("Purchaser", typeof(Purchaser));
		int paused = 0, resumed = 0;
		GameEventManager.Alert pause = () => paused++, resume = () => resumed++;
		GameEventManager.pause += pause;
		GameEventManager.resume += resume;
		try {
			EngineHost.Frame();
			// The first purchase is made with internet off and the second with it on; noInternet
			// is set between them and is cleared only by the close event.
			InternetChecker.internetOn = false;
			GameEventManager.SendOptionsButClick();
			GameEventManager.SendShopButClick();
			PurchaseClick.SendBuyId(1, typeButton.Normal);
			noInternet = true;
			InternetChecker.internetOn = true;
			PurchaseClick.SendBuyId(1, typeButton.Normal);
			EngineHost.Frame();
			Assert.Equal(Vector3.one, waitRoot.transform.localScale);

			// The first escape goes to the no-internet alert and leaves the wait alert up; the
			// second escape hides the wait alert.
			EngineHost.Key(KeyCode.Escape);
			Assert.False(noInternet);
			Assert.Equal(Vector3.one, waitRoot.transform.localScale);
			EngineHost.Key(KeyCode.Escape);
			Assert.Equal(Vector3.zero, waitRoot.transform.localScale);
			EngineHost.Run(1.5f);

			int shopClosed = 0, optionsClosed = 0;
			GameEventManager.Alert shop = () => shopClosed++, options = () => optionsClosed++;
			GameEventManager.closeShopButClick += shop;
			GameEventManager.closeOptionsButClick += options;
			// The shop was opened after options, so it closes first.
			EngineHost.Key(KeyCode.Escape);
			Assert.Equal((1, 0), (shopClosed, optionsClosed));
			EngineHost.Key(KeyCode.Escape);
			Assert.Equal((1, 1), (shopClosed, optionsClosed));
			GameEventManager.closeShopButClick -= shop;
			GameEventManager.closeOptionsButClick -= options;

			// With every window closed, escape raises pause once, and the next escape raises
			// resume once.
			EngineHost.Key(KeyCode.Escape);
			Assert.Equal((1, 0), (paused, resumed));
			EngineHost.Key(KeyCode.Escape);
			Assert.Equal((1, 1), (paused, resumed));
		} finally {
			NoInternetAlertClose.closeClick -= closeNoInternet;
			GameEventManager.pause -= pause;
			GameEventManager.resume -= resume;
		}
	}

	/// <summary>
	/// Both fields are reassigned by MenuScene on every load of the menu scene, so they point to
	/// the newest objects.
	/// </summary>
	RateUsController rate;
	RateUsScreenBlocker blocker;

	// The menu scene with the rate-us window, its five stars and a screen blocker.
	void MenuScene() {
		GameObject go = Inactive("Rate us");
		rate = go.AddComponent<RateUsController>();
		rate.RateUsWindow = new GameObject("Window");
		rate.RateUsWindow.SetActive(false);
		rate.GoogleThanksWindow = new GameObject("Thanks");
		// All six labels share one label object; the test only needs them assigned.
		rate.rateUsLabel = rate.closeLabel = rate.laterLabel = rate.thanksLabel = rate.feedbackLabel = rate.rateBtnLabel = new GameObject("Label").AddComponent<UILabel>();
		// Stars get ids 1–5, each with a Light sprite as its first child, whose alpha Lights
		// reads.
		for (int id = 1; id <= 5; id++) {
			GameObject star = new GameObject("Star " + id);
			star.AddComponent<RateUsStarId>().starId = id;
			new GameObject("Light", typeof(UI2DSprite)).transform.SetParent(star.transform);
			rate.stars.Add(star.GetComponent<RateUsStarId>());
		}
		GameObject block = Inactive("Blocker");
		blocker = block.AddComponent<RateUsScreenBlocker>();
		blocker.rateUs = rate;
		rate.screenBlockers = new[] { blocker };
		go.SetActive(true);
		block.SetActive(true);
	}

	/// <summary>
	/// Returns each star's light alpha in star order, 1 meaning lit.
	/// </summary>
	float[] Lights() {
		return rate.stars.ConvertAll(s => s.transform.GetChild(0).GetComponent<UI2DSprite>().alpha).ToArray();
	}

	[Fact]
	public void RateUsOpensWhenDueLightsTheStarsRatesOnceOrPostpones() {
		EngineHost.RegisterScene("02_Menu", MenuScene);
		EngineHost.LoadScene("02_Menu");
		// A blocker at full scale on the first load means the rate-us window is due.
		Assert.Equal(Vector3.one, blocker.transform.localScale);
		EngineHost.Tap(blocker.gameObject);
		Assert.True(rate.RateUsWindow.activeSelf);
		// Choosing the second star (id 2) lights the first two and leaves the other three dark.
		rate.RateUs(rate.stars[1].gameObject);
		Assert.Equal(new[] { 1f, 1f, 0f, 0f, 0f }, Lights());

		// Later hides the window and the blocker, and the next load keeps the blocker hidden.
		rate.Later();
		Assert.False(rate.RateUsWindow.activeSelf);
		Assert.Equal(Vector3.zero, blocker.transform.localScale);
		EngineHost.LoadScene("02_Menu");
		Assert.Equal(Vector3.zero, blocker.transform.localScale);

		// Deleting LimitForNextShow makes the window due again on the next load.
		PlayerPrefs.DeleteKey("LimitForNextShow");
		EngineHost.LoadScene("02_Menu");
		EngineHost.Tap(blocker.gameObject);
		// Five stars followed by Rate open the store page for this app's identifier and show the
		// thanks window; the window closes after 1.5 seconds and is not due on the next load.
		rate.RateUs(rate.stars[4].gameObject);
		rate.Rate();
		Assert.Contains(EngineHost.openedUrls, u => u.EndsWith("details?id=" + Application.identifier));
		Assert.True(rate.GoogleThanksWindow.activeSelf);
		EngineHost.Run(1.5f);
		Assert.False(rate.RateUsWindow.activeSelf);
		EngineHost.LoadScene("02_Menu");
		Assert.Equal(Vector3.zero, blocker.transform.localScale);
	}
}
