using UnityEngine;
using Xunit;

public class MenuViewTests : EngineTest {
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
		main.alpha = 1f;
		CoinsPanelViewController coins = View<CoinsPanelViewController>("Coins");
		GameObject backButton = new GameObject("Back button");
		backButton.SetActive(false);
		GameObject bar = Inactive("Choose bar");
		bar.AddComponent<ChooseGameBarViewController>().backButton = backButton;
		bar.SetActive(true);
		EngineHost.Frame();
		Assert.Equal(0f, shop.panel.alpha);

		EngineHost.Tap(new GameObject("Shop button", typeof(ShopButClick)));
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
		Assert.Equal(Words.choose_game, title.text);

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
	public void CentringAnEraShowsItAndLockedErasStayDimmedAndBlocked() {
		AppInfo.UnlockEpoch(2);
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
		GameEventManager.IntDelegate share = id => shareId = id;
		GameEventManager.shareLinkId += share;
		try {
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
