/*
 * Tests sharing against the Android calls the engine host records. VSSHARE_SIMPLE writes a
 * screenshot PNG and builds an intent for each app button. VSSHARE_NGUI captures a screenshot into
 * a preview that opens, shares and closes. The share card texts fill from AppInfo and events. The
 * call list is cleared after each button so each check sees only that tap's calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TalroDor.SharingSystem;
using UnityEngine;
using Xunit;

public class SharingTests : EngineTest {
	[Fact]
	public void EachShareButtonWritesTheScreenshotAndStartsAnIntentWithTheTextLinkAndFile() {
		GameObject go = Inactive("Share");
		VSSHARE_SIMPLE share = go.AddComponent<VSSHARE_SIMPLE>();
		NewCommonAppSettings settings = share.commonAppSettings = go.AddComponent<NewCommonAppSettings>();
		share.screenshotMaker = go.AddComponent<ScreenshotMaker>();
		SharePopupViewController popup = go.AddComponent<SharePopupViewController>();
		popup.panel = go.AddComponent<UIPanel>();
		go.SetActive(true);
		int shared = 0;
		GameEventManager.Alert count = () => shared++;
		GameEventManager.successShare += count;
		EngineHost.Frame();
		EngineHost.Tap(new GameObject("Share button", typeof(ShareButClick)));
		// The share button shows the popup at full alpha.
		Assert.Equal(1f, popup.alpha);

		List<string> calls = EngineHost.androidCalls;
		string intent = "android.content.Intent.", png = Path.Combine(Application.persistentDataPath, "ScreenshotVSSHARE.png");
		string start = "com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)";
		// Each app button with its expected package; the native button has none and must not call
		// setPackage.
		var apps = new (Type, string)[] { (typeof(TwitterShareButClick), "com.twitter.android"),
			(typeof(InstagramShareButClick), "com.instagram.android"), (typeof(WhatsappShareButClick), "com.whatsapp"),
			(typeof(NativeShareButClick), null) };
		foreach ((Type button, string app) in apps) {
			// Deleting first proves each tap writes a new file.
			File.Delete(png);
			EngineHost.Tap(new GameObject(button.Name, button));
			byte[] file = File.ReadAllBytes(png);
			// Bytes 1 to 3 of a PNG header read "PNG", and IHDR stores width and height big-endian
			// at bytes 16 to 19 and 20 to 23. Only the low two bytes are read, enough for sizes
			// below 65536.
			Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(file, 1, 3));
			Assert.Equal(Screen.width, file[18] << 8 | file[19]);
			Assert.Equal(Screen.height, file[22] << 8 | file[23]);
			Assert.Contains(intent + "putExtra(" + intent + "EXTRA_TEXT, " + settings.shareText + ")", calls);
			Assert.Contains(intent + "putExtra(" + intent + "EXTRA_STREAM, android.net.Uri.parse(file://" + png + "))", calls);
			Assert.Equal(app != null, calls.Contains(intent + "setPackage(" + app + ")"));
			// startActivity must come last, after every extra is set.
			Assert.Equal(start, calls[calls.Count - 1]);
			calls.Clear();
		}

		// Facebook takes only the link of the share id given, as text.
		GameEventManager.SendShareLinkId(3);
		EngineHost.Tap(new GameObject("Facebook", typeof(FacebookShareButClick)));
		Assert.Contains(intent + "putExtra(" + intent + "EXTRA_TEXT, https://share.example/link3)", calls);
		Assert.Contains(intent + "setType(text/plain)", calls);
		Assert.Contains(intent + "setPackage(com.facebook.katana)", calls);
		Assert.Equal(start, calls[calls.Count - 1]);
		// The four app buttons and the link share make 5 successShare events.
		Assert.Equal(5, shared);
		GameEventManager.successShare -= count;

		EngineHost.Tap(new GameObject("Close", typeof(ShareCloseButClick)));
		// Closing hides the popup again, alpha 0.
		Assert.Equal(0f, popup.alpha);
	}

	[Fact]
	public void AScreenshotShowsInTheShareElementWhoseWindowOpensAndCloses() {
		GameObject go = Inactive("Share NGUI");
		go.AddComponent<AudioSource>();
		VSSHARE_NGUI share = go.AddComponent<VSSHARE_NGUI>();
		share.shareSettings = new ShareSettings();
		share.commonAppSettings = go.AddComponent<NewCommonAppSettings>();
		// One empty array serves both lists, so nothing is hidden or shown for the shot.
		share.objectsToHideOnTheScreenshot = share.objectsToShowOnTheScreenshot = new GameObject[0];
		share.openScreenshotBut = new GameObject("Open", typeof(ScreenshotWindowOpenButClick));
		share.closeScreenshotBut = new GameObject("Close", typeof(ScreenshotWindowCloseButClick));
		share.flash = new GameObject("Flash").AddComponent<UIWidget>();
		share.shareElement = new GameObject("Share element");
		share.shareBut = new GameObject("Share but", typeof(BoxCollider), typeof(NativeShareButClick));
		share.screenshotImage = new GameObject("Image").AddComponent<UITexture>();
		// The preview's closed scale is 1 and its opened scale 2, the values the later checks
		// read.
		share.defaultLocalScale = Vector2.one;
		share.openedLocalScale = Vector2.one * 2;
		go.SetActive(true);
		new GameObject("Controller", typeof(ShareScreenshotController));
		EngineHost.Frame();

		// With no screenshot yet the element stays hidden.
		EngineHost.Tap(new GameObject("Show", typeof(ShowScreenshotBut)));
		Assert.False(share.shareElement.activeSelf);
		Assert.Equal(ButtonShareState.isClosed, VSSHARE_NGUI.GetButtonShareState());

		EngineHost.Tap(new GameObject("Screenshot", typeof(ScreenshotBut)));
		// Half a second lets the capture finish and the flash fade back to 0.
		EngineHost.Run(0.5f);
		Texture shot = share.screenshotImage.mainTexture;
		Assert.Equal(Screen.width, shot.width);
		Assert.Equal(Screen.height, shot.height);
		Assert.Equal(0f, share.flash.alpha);

		EngineHost.Tap(new GameObject("Show", typeof(ShowScreenshotBut)));
		EngineHost.Run(0.5f);
		Assert.True(share.shareElement.activeSelf);
		// With a screenshot taken, the element appears as an icon at the default scale.
		Assert.Equal(ButtonShareState.isIcon, VSSHARE_NGUI.GetButtonShareState());
		Assert.Equal(1f, share.shareElement.transform.localScale.x, 2);

		EngineHost.Tap(share.openScreenshotBut);
		EngineHost.Run(0.5f);
		Assert.Equal(2f, share.shareElement.transform.localScale.x, 2);
		Assert.True(share.closeScreenshotBut.activeSelf);
		Assert.True(share.shareBut.GetComponent<BoxCollider>().enabled);
		Assert.Equal(ButtonShareState.isShareWindows, VSSHARE_NGUI.GetButtonShareState());
		// A second tap on the opened preview shares it.
		EngineHost.Tap(share.openScreenshotBut);
		// The second tap goes through the system chooser rather than a set package.
		Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent.createChooser(android.content.Intent, Share))", EngineHost.androidCalls);

		// Closing returns to scale 1, hides the close button and disables the share collider.
		EngineHost.Tap(share.closeScreenshotBut);
		EngineHost.Run(0.5f);
		Assert.Equal(1f, share.shareElement.transform.localScale.x, 2);
		Assert.False(share.closeScreenshotBut.activeSelf);
		Assert.False(share.shareBut.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void TheShareCardsShowTheEraAchievementAndWinsForTheIdsAndCountsGiven() {
		// 3 offline plus 4 online wins make the 7 in the total label.
		AppInfo.SetWinsOffline(3);
		AppInfo.SetWinsOnline(4);
		UILabel era = new GameObject("Era", typeof(UILabel), typeof(ShareEpochNameText)).GetComponent<UILabel>();
		UILabel achieve = new GameObject("Achieve", typeof(UILabel), typeof(ShareAchieveNameText)).GetComponent<UILabel>();
		UILabel wins = new GameObject("Wins", typeof(UILabel), typeof(ShareTotalWinsText)).GetComponent<UILabel>();
		EngineHost.Frame();
		Assert.Equal(Words.total_number_of_my_victories + " 7", wins.text);

		// Era 2 maps to the medieval word, while era 1 is expected to give an empty name.
		GameEventManager.SendShowAgeSelectPopup(2);
		Assert.Equal(Words.medieval, era.text);
		GameEventManager.SendShowAgeSelectPopup(1);
		Assert.Equal(string.Empty, era.text);
		GameEventManager.SendShowAchieveById(7);
		Assert.Equal("PetOfFortune", achieve.text);
	}
}
