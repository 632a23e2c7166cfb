/*
 * Achievement scripts are exercised on the engine host: each test builds the objects it needs from
 * components (the shower with its popup, cards, a board, buttons), drives them with taps and
 * simulated seconds, then checks labels, colours, scales and the values stored in PlayerPrefs. The
 * shared list is the asset the built components read, and popup is set only by Shower, so a test
 * calls Shower before reading it. A test that changes static state (an ach listener, Debug.quiet,
 * Console.Error) puts it back before it ends.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AchievementTests : EngineTest {
	/// <summary>
	/// xUnit makes a fresh instance for each test, so every test gets its own list and popup.
	/// </summary>
	readonly AchievementList list = ScriptableObject.CreateInstance<AchievementList>();
	AchievePopupViewController popup;

	static UILabel Label() {
		return new GameObject("Label").AddComponent<UILabel>();
	}

	// The scene's achievement shower with its popup; its Start loads the states and counts the day.
	void Shower() {
		GameObject go = Inactive("Achievements");
		AchievementShow show = go.AddComponent<AchievementShow>();
		show.achievesList = list;
		popup = show.popupController = go.AddComponent<AchievePopupViewController>();
		popup.iconTex = new GameObject("Icon").AddComponent<UITexture>();
		popup.nameAchieveLabel = Label();
		popup.descriptionAchieveLabel = Label();
		// Activated last, so the components start with every field already filled in.
		go.SetActive(true);
	}

	static AchieveClick Card(int id, Camera camera) {
		GameObject go = Inactive("Card " + id);
		go.AddComponent<BoxCollider>();
		go.AddComponent<UIDragScrollView>();
		AchieveClick card = go.AddComponent<AchieveClick>();
		card.achieveID = id;
		card.uiCamera = camera;
		card.iconTex = new GameObject("Icon").AddComponent<UITexture>();
		card.titleAchieveLabel = Label();
		card.descriptionAchieveLabel = Label();
		card.bg = new GameObject("Bg").AddComponent<UISprite>();
		card.bgScaled = new GameObject("Bg scaled").AddComponent<UISprite>();
		go.SetActive(true);
		return card;
	}

	[Fact]
	public void TheBoardFadesInWithEachCardsLookZoomsACardBackAndFadesOut() {
		// One stored sniper win is what makes card 4 count as unlocked: its icon comes out white
		// and card 1's black.
		AppInfo.SetSniper(1);
		Shower();
		Camera camera = new GameObject("UI camera").AddComponent<Camera>();
		AchieveClick sniper = Card(4, camera), wolf = Card(1, camera);
		// Moved off the origin so that the later check of the card returning to its slot tests a
		// real position.
		wolf.transform.localPosition = new Vector3(300f, -200f, 0f);
		GameObject go = Inactive("Board");
		AchieveBoardShow board = go.AddComponent<AchieveBoardShow>();
		board.panel = go.AddComponent<UIPanel>();
		board.unlockColor = Color.white;
		board.lockColor = Color.black;
		board.achieveList = list;
		board.achieveClickItems = new[] { sniper, wolf };
		go.SetActive(true);
		// Two frames let the board and cards run their start-up before the menu button is tapped.
		EngineHost.Frame(2);

		EngineHost.Tap(new GameObject("Achievements button", typeof(AchievementMenuButClick)));
		EngineHost.Run(1f);
		// Checked to two decimals, so a fade that ends at 0.999 still passes.
		Assert.Equal(1f, board.panel.alpha, 2);
		Assert.Equal(Words.sn, sniper.titleAchieveLabel.text);
		Assert.Equal(Words.sw1, wolf.descriptionAchieveLabel.text);
		Assert.Same(list.GetAchieve(1).texIcon, wolf.iconTex.mainTexture);
		Assert.Equal(Color.white, sniper.iconTex.color);
		Assert.Equal(Color.black, wolf.iconTex.color);
		// A locked card also greys its title, on top of the black icon.
		Assert.Equal(Color.gray, wolf.titleAchieveLabel.color);

		EngineHost.Tap(wolf);
		EngineHost.Run(0.5f);
		// Half a second after a tap the card is zoomed to 2.5 times with its description shown; a
		// second tap shrinks it back to 1 and hides the description.
		Assert.Equal(2.5f, wolf.transform.localScale.x, 2);
		Assert.True(wolf.descriptionAchieveLabel.enabled);
		EngineHost.Tap(wolf);
		EngineHost.Run(0.5f);
		Assert.Equal(1f, wolf.transform.localScale.x, 2);
		Assert.False(wolf.descriptionAchieveLabel.enabled);
		// A tap while the card shrinks back zooms it again; it still returns to its slot.
		Vector3 slot = wolf.transform.localPosition;
		EngineHost.Tap(wolf);
		EngineHost.Run(0.5f);
		EngineHost.Tap(wolf);
		EngineHost.Run(0.1f);
		EngineHost.Tap(wolf);
		EngineHost.Run(0.5f);
		EngineHost.Tap(wolf);
		EngineHost.Run(0.5f);
		// Assert.Equal goes through Vector3.Equals, which compares the floats exactly rather than
		// with the 1e-5 tolerance of ==, so the card must end on the very same position.
		Assert.Equal(slot, wolf.transform.localPosition);

		EngineHost.Tap(new GameObject("Close", typeof(AchievementMenuCloseButClick)));
		EngineHost.Run(1f);
		Assert.Equal(0f, board.panel.alpha, 2);
	}

	[Fact]
	public void EarnedAchievementsPopUpOneAtATimeOnceEachAndFillTheShareCard() {
		Shower();
		UILabel shareName = new GameObject("Share name", typeof(UILabel), typeof(ShareAchieveNameText)).GetComponent<UILabel>();
		UITexture shareIcon = new GameObject("Share icon", typeof(UITexture), typeof(ShareAchieveIconSetter)).GetComponent<UITexture>();
		AchieveController battle = new GameObject("Battle", typeof(AchieveController)).GetComponent<AchieveController>();
		int shown = 0;
		// Counts each ach alert, one per popup shown.
		GameEventManager.Alert count = () => shown++;
		GameEventManager.ach += count;
		EngineHost.Frame();

		// Fifty sea wolf checks in a row unlock achievement 1 just once: one popup, named and
		// described from row 1 of achWords, and the share card gets the name SeaWolf and the same
		// icon.
		for (int i = 0; i < 50; i++)
			battle.CheckSeaWolfProgress();
		EngineHost.Run(1f);
		Assert.Equal(1, shown);
		Assert.Equal(AchieveBoardShow.achWords[1, 0], popup.nameAchieveLabel.text);
		Assert.Equal(AchieveBoardShow.achWords[1, 1], popup.descriptionAchieveLabel.text);
		Assert.Same(list.GetAchieve(1).texIcon, popup.iconTex.mainTexture);
		Assert.Equal("SeaWolf", shareName.text);
		Assert.Same(list.GetAchieve(1).texIcon, shareIcon.mainTexture);

		// The fleet admiral's popup waits for the first one to close.
		battle.IncreaseAchieveKilledShipQueue();
		// Two killed ships are enough for the fleet admiral check to unlock achievement 2; shown
		// stays 1 until the close tap, then turns 2 with row 2's name.
		battle.IncreaseAchieveKilledShipQueue();
		battle.CheckFleetAdmiralProgress();
		EngineHost.Run(1f);
		Assert.Equal(1, shown);
		EngineHost.Tap(new GameObject("Close", typeof(AchieveCloseBut)));
		EngineHost.Run(1f);
		Assert.Equal(2, shown);
		Assert.Equal(AchieveBoardShow.achWords[2, 0], popup.nameAchieveLabel.text);
		EngineHost.Tap(new GameObject("Close", typeof(AchieveCloseBut)));

		// Checking again after both popups are closed neither pops anything up nor leaves the
		// window flag set.
		battle.CheckFleetAdmiralProgress();
		EngineHost.Run(1f);
		Assert.Equal(2, shown);
		Assert.False(GameController.isOpenAchievmentWindow);
		// ach is static, so the counter is taken off again or it would keep counting in later
		// tests.
		GameEventManager.ach -= count;

		// A new list loading the stored states sees achievement 2 unlocked and marked shown, and 3
		// untouched, so the states persist through PlayerPrefs.
		AchievementList next = ScriptableObject.CreateInstance<AchievementList>();
		next.LoadStates();
		Assert.True(next.GetAchieve(2).unlocked && next.GetAchieve(2).showed);
		Assert.False(next.GetAchieve(3).unlocked || next.GetAchieve(3).showed);
	}

	[Fact]
	public void ThreeDaysInARowOfStartsUnlockElitePlayerAndAGapRestartsTheRun() {
		// Yesterday's day of the year with a run of 2 stored: today's start makes the run 3, which
		// sets ElitePlayerCount to 3 and unlocks achievement 10 with its popup.
		PlayerPrefs.SetInt("PrevDateTime", DateTime.Now.AddDays(-1).DayOfYear);
		PlayerPrefs.SetInt("DateTimeQueue", 2);
		Shower();
		EngineHost.Run(1f);
		Assert.Equal(3, PlayerPrefs.GetInt("ElitePlayerCount"));
		Assert.True(list.GetAchieve(10).unlocked);
		Assert.Equal(AchieveBoardShow.achWords[10, 0], popup.nameAchieveLabel.text);

		// A start later the same day keeps the run; one after a gap restarts it.
		Shower();
		EngineHost.Frame();
		// Worked through: a second start today keeps DateTimeQueue at 3; with PrevDateTime moved
		// three days back, the third start sets ElitePlayerCount to 1.
		Assert.Equal(3, PlayerPrefs.GetInt("DateTimeQueue"));
		PlayerPrefs.SetInt("PrevDateTime", DateTime.Now.AddDays(-3).DayOfYear);
		Shower();
		EngineHost.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("ElitePlayerCount"));
	}

	[Fact]
	public void GameCenterRunsWithoutASignedInUserAndChangesNothing() {
		// Stored values that the Game Center code must leave as they are.
		AppInfo.SetWinsOffline(3);
		PlayerPrefs.SetInt("SeaWolfCount", 75);
		GameObject gameCenter = new GameObject("GameCenter");
		ManagerGC manager = new GameObject("GC manager", typeof(ManagerGC)).GetComponent<ManagerGC>();
		EngineHost.Tap(new GameObject("GC button", typeof(ClickGC)));
		EngineHost.Frame(2);
		// With no signed-in user the tap hides GameCenter (scale zero) and turns the manager's
		// object off within two frames.
		Assert.Equal(Vector3.zero, gameCenter.transform.localScale);
		Assert.False(manager.gameObject.activeSelf);

		// Nothing in the scripts calls these yet; they are run as a caller would.
		StringWriter log = new StringWriter();
		TextWriter stderr = Console.Error;
		// Error output goes into log and Debug.quiet is lifted only around the calls, so log holds
		// just their messages; both are restored before the asserts.
		Console.SetError(log);
		Debug.quiet = false;
		foreach (string call in new[] { "ShowGCLeaderBoard", "ShowGCAchievements", "SetSocials" })
			typeof(ManagerGC).GetMethod(call, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, null);
		Console.SetError(stderr);
		Debug.quiet = true;
		string text = log.ToString();
		// Each report fails for want of authentication: the gvc score and the seawolf3 achievement
		// are tried, while no .ow score and no .sniper achievement are.
		Assert.Contains("[leaderboard] can't report score, not authenticated", text);
		Assert.Contains("report score Failed: com.selritia.BattleshipWarThreeDlite.gvc", text);
		Assert.DoesNotContain(".ow", text);
		Assert.Contains("report achieve Failed: com.selritia.BattleshipWarThreeDlite.seawolf3", text);
		Assert.DoesNotContain(".sniper", text);
		Assert.Equal(3, AppInfo.GetWinsOffline());
		Assert.Equal(75, PlayerPrefs.GetInt("SeaWolfCount"));
	}
}
