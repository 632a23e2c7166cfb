/*
 * Tests the profile screens on the engine host. Edit, Profile and Options each build one
 * controller inactive, wire it with fresh labels and textures and the shared avatar list, then
 * activate it. Each fact then drives these controllers through AppInfo, GameEventManager events or
 * direct calls. It checks what the labels, textures and stored values show. The constructor makes
 * an avatar manager object for every test, and Edit appends its scroll items to the items field,
 * which the facts index to centre the scroll.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ProfileTests : EngineTest {
	/// <summary>
	/// Every view built in a test gets this one list, so Assert.Same on a texture proves the view
	/// took its picture from it.
	/// </summary>
	readonly AvatarImageList avatars = ScriptableObject.CreateInstance<AvatarImageList>();
	/// <summary>
	/// Edit adds items in ID order 3, 5, 6 and hands this list to the controller, so items[1] is
	/// avatar 5 and items[2] is avatar 6.
	/// </summary>
	readonly List<AvatarScrollItemView> items = new List<AvatarScrollItemView>();

	public ProfileTests() {
		// The manager object exists before any controller is built; the buying fact reads its lock
		// state through AvatarImageManager.Instance.
		new GameObject("Avatar manager", typeof(AvatarImageManager));
	}

	static UILabel Label() {
		return new GameObject("Label").AddComponent<UILabel>();
	}

	static UITexture Picture() {
		return new GameObject("Picture").AddComponent<UITexture>();
	}

	EditProfileViewController Edit() {
		// The object stays inactive while every field below is assigned; SetActive(true) at the
		// end starts the controller with them all in place.
		GameObject go = Inactive("Edit profile");
		EditProfileViewController edit = go.AddComponent<EditProfileViewController>();
		go.AddComponent<NameGenerator_leader>();
		edit.mainPanel = go.AddComponent<UIPanel>();
		edit.labelNameProfile = Label();
		// Chained assignment makes the three fields one label object, so a write through any of
		// them shows on all.
		edit.editLabel = edit.unlockLabel = edit.noLabel = Label();
		// The price label and the popup's price label are one object, so the "300" checked later
		// is whatever either field wrote last.
		edit.priceLabel = edit.priceLabelOnPopup = Label();
		edit.inputField = new GameObject("Input").AddComponent<UIInput>();
		edit.avatarOnPopup = Picture();
		edit.buyButton = new GameObject("Buy");
		edit.buyPopup = new GameObject("Buy popup");
		edit.camera_ = new GameObject("Camera").AddComponent<Camera>();
		edit.centerOnChild = new GameObject("Scroll").AddComponent<UICenterOnChild>();
		edit.scalingCurve = edit.alphaCurve = new AnimationCurve();
		edit.avatarItemsList = avatars;
		// Only IDs 3, 5 and 6 exist as scroll items; the enemy fact's ID 4 needs only the image
		// list.
		foreach (int id in new[] { 3, 5, 6 }) {
			AvatarScrollItemView item = new GameObject("Avatar " + id).AddComponent<AvatarScrollItemView>();
			item.ID = id;
			item.costRoot = new GameObject("Cost").AddComponent<UIWidget>();
			item.lockIcon = new GameObject("Lock").AddComponent<UIWidget>();
			item.bg = new GameObject("Bg").AddComponent<UIWidget>();
			item.labelCost = Label();
			item.avatarTexture = Picture();
			items.Add(item);
		}
		edit.avatarViews = items;
		go.SetActive(true);
		// Two frames pass before the controller is returned, so the first fact can read the name
		// already placed on the label and input field.
		EngineHost.Frame(2);
		return edit;
	}

	ProfileViewController Profile() {
		GameObject go = Inactive("Profile");
		ProfileViewController profile = go.AddComponent<ProfileViewController>();
		profile.labelNameProfile = Label();
		profile.labelCountCombats = Label();
		profile.labelCountWins = Label();
		profile.labelCountLoss = Label();
		profile.winLabel = profile.lossLabel = Label();
		profile.progressWin = new GameObject("Wins bar").AddComponent<UIProgressBar>();
		profile.progressLoss = new GameObject("Losses bar").AddComponent<UIProgressBar>();
		profile.avatarImage = Picture();
		profile.avatarItemsList = avatars;
		go.SetActive(true);
		return profile;
	}

	OptionProfileViewController Options() {
		GameObject go = Inactive("Options profile");
		OptionProfileViewController options = go.AddComponent<OptionProfileViewController>();
		options.labelNameProfile = Label();
		options.avatarImage = Picture();
		options.avatarItemsList = avatars;
		go.SetActive(true);
		return options;
	}

	[Fact]
	public void TheFirstStartGivesAGeneratedNameOnce() {
		// On a first start the fact expects a generated name: not "Player", 3 to 8 characters,
		// shown on both the label and the input.
		EditProfileViewController edit = Edit();
		string name = AppInfo.GetPlayerName();
		Assert.NotEqual("Player", name);
		Assert.InRange(name.Length, 3, 8);
		Assert.Equal(name, edit.labelNameProfile.text);
		Assert.Equal(name, edit.inputField.text);

		// With a name stored, building a second editor must leave it unchanged, which is the
		// "once" the fact checks.
		AppInfo.SetPlayerName("KEPT");
		Edit();
		Assert.Equal("KEPT", AppInfo.GetPlayerName());
	}

	[Fact]
	public void AnEditedNameIsStoredInCapitalsAndShownOnEveryLabel() {
		EditProfileViewController edit = Edit();
		ProfileViewController profile = Profile();
		OptionProfileViewController options = Options();
		// PlayerNameText is a further name display outside the three controllers, so the rename is
		// also checked on a standalone label.
		UILabel nameText = new GameObject("Name", typeof(UILabel), typeof(PlayerNameText)).GetComponent<UILabel>();
		EngineHost.Frame();

		edit.inputField.value = "sea wolf";
		edit.SetPlayerName();
		// An empty entry follows the real one and is expected to change nothing, so the stored
		// name stays "SEA WOLF", upper-cased from the input.
		edit.inputField.value = "";
		edit.SetPlayerName();
		Assert.Equal("SEA WOLF", AppInfo.GetPlayerName());
		foreach (UILabel label in new[] { edit.labelNameProfile, profile.labelNameProfile, options.labelNameProfile, nameText })
			Assert.Equal("SEA WOLF", label.text);
	}

	[Fact]
	public void ClosingOnAnUnlockedAvatarStoresItAndALockedOneOffersItsPurchase() {
		// Avatar 5 is unlocked before the editor is built while 6 stays locked; the two halves of
		// the fact close on each.
		AppInfo.UnlockAvatar(5);
		EditProfileViewController edit = Edit();
		ProfileViewController profile = Profile();
		OptionProfileViewController options = Options();
		// A fourth display of the chosen avatar, built inactive like the others so its list is set
		// before it starts.
		GameObject square = Inactive("Player avatar");
		UITexture squareTex = square.AddComponent<UITexture>();
		square.AddComponent<PlayerAvatarSquare>().avatarList = avatars;
		square.SetActive(true);
		EngineHost.Frame();
		// The panel is opened first so that closing has something to fade.
		edit.ShowPanel();

		edit.centerOnChild.CenterOn(items[1].transform);
		GameEventManager.SendEditProfileCloseButClick();
		// One second gives the close fade time to bring the panel alpha to 0, checked to two
		// decimals.
		EngineHost.Run(1f);
		Assert.Equal(5, AppInfo.GetAvatarID());
		Assert.Equal(0f, edit.mainPanel.alpha, 2);
		foreach (UITexture tex in new[] { profile.avatarImage, options.avatarImage, squareTex })
			Assert.Same(avatars.GetNormalAvatar(5), tex.mainTexture);

		// On a locked avatar the buy button shows with its price; closing then opens the buy popup
		// instead of storing the ID, and a second close dismisses it, leaving ID 5 stored.
		edit.centerOnChild.CenterOn(items[2].transform);
		Assert.True(edit.buyButton.activeSelf);
		Assert.Equal("300", edit.priceLabel.text);
		GameEventManager.SendEditProfileCloseButClick();
		Assert.True(edit.buyPopup.activeSelf);
		GameEventManager.SendEditProfileCloseButClick();
		Assert.False(edit.buyPopup.activeSelf);
		Assert.Equal(5, AppInfo.GetAvatarID());
	}

	[Fact]
	public void BuyingAnAvatarTakesItsPriceOrRunsTheNotEnoughGoldPath() {
		EditProfileViewController edit = Edit();
		// -1 means no click heard; the not-enough-gold path is recognised by ButtonClick.click
		// raising ID 3.
		int clicked = -1;
		ButtonClick.Click heard = id => clicked = id;
		ButtonClick.click += heard;
		try {
			edit.centerOnChild.CenterOn(items[1].transform);
			edit.ShowBuyPopup();
			edit.UnlockAvatar();
			// If gold starts at 250 as the other facts expect, buying avatar 5 leaves 50, so it
			// cost 200. Avatar 6 at 300 is then out of reach, and gold stays 50.
			Assert.Equal(50, AppInfo.GetGold());
			Assert.False(AvatarImageManager.Instance.IsLocked(5));
			Assert.False(items[1].lockIcon.gameObject.activeSelf);
			Assert.False(edit.buyPopup.activeSelf);

			edit.centerOnChild.CenterOn(items[2].transform);
			edit.ShowBuyPopup();
			edit.UnlockAvatar();
			Assert.Equal(50, AppInfo.GetGold());
			Assert.True(AvatarImageManager.Instance.IsLocked(6));
			Assert.Equal(3, clicked);
			Assert.False(edit.buyPopup.activeSelf);
		} finally {
			// Removed in finally so a failing assertion does not leave the handler on the static
			// event for later tests.
			ButtonClick.click -= heard;
		}
	}

	[Fact]
	public void TheProfileShowsCombatsWinsAndLossesFromBothCounters() {
		ProfileViewController profile = Profile();
		EngineHost.Frame();
		Assert.Equal("0", profile.labelCountCombats.text);
		// With no combats the win bar is expected at 0.001, not 0.
		Assert.Equal(0.001f, profile.progressWin.value);

		// Offline and online counters are summed. Wins are 2 + 1 = 3, losses 0 + 1 = 1 and combats
		// 4. The bars are 3/4 = 0.75 and 1/4 = 0.25.
		AppInfo.SetWinsOffline(2);
		AppInfo.SetWinsOnline(1);
		AppInfo.SetLosesOnline(1);
		// The labels change only when this event is raised; setting the counters alone updates
		// nothing on screen.
		GameEventManager.SendUpdateView();
		Assert.Equal("4", profile.labelCountCombats.text);
		Assert.Equal("3", profile.labelCountWins.text);
		Assert.Equal("1", profile.labelCountLoss.text);
		Assert.Equal(0.75f, profile.progressWin.value, 3);
		Assert.Equal(0.25f, profile.progressLoss.value, 3);
	}

	[Fact]
	public void GoingOnlineMarksTheGameStartedAndStartsTheConnection() {
		EditProfileViewController edit = Edit();
		edit.ShowPanel();
		int connects = 0, panels = 0;
		// Each handler counts its event, so the fact can check OpenConnection raised connect and
		// showConnectingPanel once each.
		GameEventManager.Alert connect = () => connects++, panel = () => panels++;
		GameEventManager.connect += connect;
		GameEventManager.showConnectingPanel += panel;
		try {
			edit.OpenConnection();
		} finally {
			GameEventManager.connect -= connect;
			GameEventManager.showConnectingPanel -= panel;
		}
		Assert.True(AppInfo.IsGameStarted());
		Assert.Equal(1, connects);
		Assert.Equal(1, panels);
		// Going online also closes the editor opened above.
		Assert.False(edit.IsOpen);
	}

	[Fact]
	public void TheEnemysAvatarShowsTheReceivedIdAndHidesWhenTheEnemyLeaves() {
		GameObject go = Inactive("Enemy avatar");
		UITexture tex = go.AddComponent<UITexture>();
		go.AddComponent<EnemyAvatarSquare>().avatarList = avatars;
		go.SetActive(true);
		// 1.1 seconds covers the square's appear animation, after which alpha and y scale are
		// expected at 1.
		GameEventManager.SendEnemyAvatarId(4);
		EngineHost.Run(1.1f);
		Assert.Same(avatars.GetNormalAvatar(4), tex.mainTexture);
		Assert.Equal(1f, tex.alpha, 2);
		Assert.Equal(1f, go.transform.localScale.y, 2);

		// The circle is built after the ID was sent and gets no new event, so it must take ID 4
		// from what the earlier event left stored.
		AppInfo.SetGameMode(GameMode.Online);
		GameObject circle = Inactive("Enemy badge");
		UITexture circleTex = circle.AddComponent<UITexture>();
		circle.AddComponent<EnemyAvatarCircle>().avatarList = avatars;
		circle.SetActive(true);
		EngineHost.Frame();
		Assert.Same(avatars.GetCircleAvatar(4), circleTex.mainTexture);

		// The disconnect event reverses the square: after 1.1 seconds alpha and y scale are
		// expected at 0.
		GameEventManager.SendEnemyDisconnected();
		EngineHost.Run(1.1f);
		Assert.Equal(0f, tex.alpha, 2);
		Assert.Equal(0f, go.transform.localScale.y, 2);
	}
}
