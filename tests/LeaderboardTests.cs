/*
 * Drives the leaderboard menu end to end against an in-process leaderboard server. Each test
 * builds the leaderboard part of the menu scene in code and stores rival profiles through the
 * Firebase component. It then opens the board and checks the rows, spinner and status label the
 * controller produces. The constructor points the engine's host table at the server's port, and
 * Dispose stops the server. Scene must run before any tap, because it wires the controller's
 * prefabs and lists and waits until every seeded profile has been stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LeaderboardTests : EngineTest, IDisposable {
	/// <summary>
	/// One server per test instance: its port is read in the constructor, and it is disposed with
	/// the test, or earlier by the test that takes the server down.
	/// </summary>
	readonly LeaderboardServer server = new LeaderboardServer();
	/// <summary>
	/// The controller and AssertRows are handed the same avatar list, so icon checks compare
	/// texture references taken from it.
	/// </summary>
	readonly AvatarImageList avatars = ScriptableObject.CreateInstance<AvatarImageList>();
	LeaderBoardController board;
	UILabel status;
	GameObject spinner;

	public LeaderboardTests() {
		// Maps the leaderboard host name to loopback and this server's port, so every request the
		// controller makes lands here.
		EngineHost.hosts["game-leaderboard.example"] = "127.0.0.1:" + server.port;
	}

	public void Dispose() {
		server.Dispose();
	}

	/// <summary>
	/// Passing false to SetParent keeps the label's local position and scale rather than its world
	/// ones.
	/// </summary>
	static UILabel Label(Transform parent) {
		GameObject go = new GameObject("Label");
		go.transform.SetParent(parent, false);
		return go.AddComponent<UILabel>();
	}

	// The leaderboard's part of the menu scene, with its row prefab, and the profiles already stored.
	void Scene(int others) {
		// The seeding loop below reaches storage through Firebase.Instance, so the Firebase object
		// is created before the rest of the scene.
		new GameObject("Firebase", typeof(Firebase));
		GameObject row = new GameObject("Row", typeof(BoxCollider));
		LeaderBoardItem item = row.AddComponent<LeaderBoardItem>();
		item.numberLabel = Label(row.transform);
		item.namePlayerLabel = Label(row.transform);
		item.winLoselabel = Label(row.transform);
		item.winPercentLabel = Label(row.transform);
		item.levelRatingLabel = Label(row.transform);
		item.idIconTexture = new GameObject("Icon").AddComponent<UITexture>();
		item.idIconTexture.transform.SetParent(row.transform, false);
		new GameObject("Frame", typeof(UI2DSprite)).transform.SetParent(item.idIconTexture.transform, false);
		item.darkBlack = new GameObject("Dark", typeof(UI2DSprite));
		item.playerBack = new GameObject("Player back");
		// The player back starts hidden; AssertRows expects it shown on the player's own row only.
		item.playerBack.SetActive(false);
		item.darkBlack.transform.SetParent(row.transform, false);
		item.playerBack.transform.SetParent(row.transform, false);

		// The controller's object stays inactive until every reference below is assigned; it is
		// then activated and one frame is run so its components start with a complete setup.
		GameObject go = Inactive("Leaderboard");
		go.AddComponent<ManagerPlayerData>();
		board = go.AddComponent<LeaderBoardController>();
		board.itemPrefab = item;
		board.itemEmptyPrefab = new GameObject("Ad row");
		board.avatarItemsList = avatars;
		board.listItemPlayerData = new List<LeaderBoardItem>();
		board.leaderboardParent = new GameObject("Table").transform;
		// The table hangs under a scroll view; the Scroll property climbs back to it through this
		// parent to read which row is centred.
		board.leaderboardParent.SetParent(new GameObject("Scroll", typeof(UIScrollView)).transform, false);
		board._managerPlayerData = go.GetComponent<ManagerPlayerData>();
		GameObject spin = Inactive("Spinner");
		spinner = new GameObject("Spinner root");
		spin.AddComponent<LeaderBoardSpinnerViewController>().spinnerRoot = spinner;
		status = new GameObject("Status", typeof(UILabel), typeof(LeaderBoardConnectionText)).GetComponent<UILabel>();
		go.SetActive(true);
		spin.SetActive(true);
		EngineHost.Frame();

		int stored = 0;
		// Profile i is named P(i+1), with rating and wins 40 − 2i and icon i mod 7; for example, i
		// = 10 gives P11, rating 20, icon 3.
		for (int i = 0; i < others; i++) {
			int rating = 40 - 2 * i;
			string json = "{\"_uid\":\"u" + i + "\",\"namePlayer\":\"P" + (i + 1) + "\",\"idIcon\":" + i % 7 + ",\"winCount\":" + rating +
				",\"loseCount\":2,\"winPercent\":90,\"levelRating\":" + rating + "}";
			Firebase.Instance.PutProfileData("u" + i, json, s => stored++, null);
		}
		// Waits until every put has called back; with no others it passes at once.
		Assert.True(EngineHost.RunUntil(() => stored == others));
	}

	/// <summary>
	/// Checks rows in order: names, 1-based rank numbers and ratings as text, the circle avatar for
	/// each icon id, and that the player back is shown on the row at index mine and on no other.
	/// </summary>
	void AssertRows(string[] names, int[] numbers, int[] ratings, int[] icons, int mine) {
		List<LeaderBoardItem> rows = board.listItemPlayerData;
		Assert.Equal(names, rows.Select(r => r.namePlayerLabel.text));
		Assert.Equal(numbers.Select(n => n.ToString()), rows.Select(r => r.numberLabel.text));
		Assert.Equal(ratings.Select(n => n.ToString()), rows.Select(r => r.levelRatingLabel.text));
		for (int i = 0; i < rows.Count; i++) {
			Assert.Same(avatars.GetCircleAvatar(icons[i]), rows[i].idIconTexture.mainTexture);
			Assert.Equal(i == mine, rows[i].playerBack.activeSelf);
		}
	}

	UIScrollView Scroll {
		get { return board.leaderboardParent.parent.GetComponent<UIScrollView>(); }
	}

	[Fact]
	public void OpeningSendsTheProfileAndShowsTheTopRowsThenThePlayersNeighbourhoodAndClosingDestroysThem() {
		// Two offline wins plus one online win and one online loss show on the own row as 3/1, 75
		// % (3 of 4 games) and a rating of 3.
		AppInfo.SetPlayerName("ME");
		AppInfo.SetAvatarID(5);
		AppInfo.SetWinsOffline(2);
		AppInfo.SetWinsOnline(1);
		AppInfo.SetLosesOnline(1);
		Scene(12);
		string atSuccess = null;
		// Captures the status text at the moment the success event fires; the handler is removed
		// in finally because the event is static.
		LeaderBoardController.Alert success = () => atSuccess = status.text;
		LeaderBoardController.connectedSuccess += success;
		Time.timeScale = 30f; // half a second a frame: the spinner is in before the answer comes
		try {
			EngineHost.Tap(new GameObject("Leaderboard button", typeof(LeaderBoardButClick)));
			// The connecting text is already set straight after the tap, before any frame runs.
			Assert.Equal(Words.connecting, status.text);
			Assert.Equal(Vector3.one, status.transform.localScale);
			EngineHost.Frame();
			Assert.Equal(Vector3.one, spinner.transform.localScale);
			Assert.True(EngineHost.RunUntil(() => board.listItemPlayerData.Count > 0));
		} finally {
			LeaderBoardController.connectedSuccess -= success;
		}
		Assert.Equal(Words.connect_suc, atSuccess);
		// Twelve rivals rate 40 down to 18, so the player ranks 13th. The board shows ranks 1–7,
		// then 11 and 12, then the player's own row: ten rows, with the own row at index 9.
		AssertRows(new[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P11", "P12", "ME" },
			new[] { 1, 2, 3, 4, 5, 6, 7, 11, 12, 13 }, new[] { 40, 38, 36, 34, 32, 30, 28, 20, 18, 3 },
			new[] { 0, 1, 2, 3, 4, 5, 6, 3, 4, 5 }, 9);
		Assert.Equal("3/1", board.listItemPlayerData[9].winLoselabel.text);
		Assert.Equal("75 %", board.listItemPlayerData[9].winPercentLabel.text);
		EngineHost.Frame();
		// One more frame hides the spinner and clears and shrinks the status label.
		Assert.Equal(Vector3.zero, spinner.transform.localScale);
		Assert.Equal("", status.text);
		Assert.Equal(Vector3.zero, status.transform.localScale);
		// The scroll centres on index 8, the row just above the player's.
		Assert.Same(board.listItemPlayerData[8].gameObject, Scroll.centerOnChild.centeredObject);
		string stored = null;
		// Reads all stored profiles back to check that opening the board saved the player's own
		// profile under the device id, with name, icon and counts.
		Firebase.Instance.GetProfilesData(s => stored = s, null);
		Assert.True(EngineHost.RunUntil(() => stored != null));
		string me = SystemInfo.deviceUniqueIdentifier;
		Assert.Contains("\"" + me + "\":{\"_uid\":\"" + me + "\",\"namePlayer\":\"ME\",\"idIcon\":5,\"winCount\":3,\"loseCount\":1", stored);

		// The rows are copied first because closing empties the list; afterwards each destroyed
		// row compares equal to null under Unity's overloaded ==.
		List<LeaderBoardItem> rows = board.listItemPlayerData.ToList();
		EngineHost.Tap(new GameObject("Close", typeof(LeaderBoardMenuCloseButClick)));
		EngineHost.Frame();
		Assert.Empty(board.listItemPlayerData);
		Assert.All(rows, r => Assert.True(r == null));
	}

	[Fact]
	public void AShortListShowsEveryoneAndCentresOnItsOwnRows() {
		// Thirty wins put the player below the two rivals rated 40 and 38, so all three fit: ranks
		// 1–3, with the own row last and the middle row centred.
		AppInfo.SetWinsOffline(30);
		Scene(2);
		GameEventManager.SendLeaderBoardButClick();
		Assert.True(EngineHost.RunUntil(() => board.listItemPlayerData.Count > 0));
		// Half a second lets the spinner hide after the rows arrive.
		EngineHost.Run(0.5f);
		Assert.Equal(Vector3.zero, spinner.transform.localScale);
		AssertRows(new[] { "P1", "P2", AppInfo.GetPlayerName() }, new[] { 1, 2, 3 }, new[] { 40, 38, 30 }, new[] { 0, 1, 3 }, 2);
		Assert.Same(board.listItemPlayerData[1].gameObject, Scroll.centerOnChild.centeredObject);
	}

	[Fact]
	public void WithTheServerDownTheStatusSaysTheConnectionFailedAndTheSpinnerGoesOnClose() {
		// The server is down before the scene is built, so the request fails: the status shows
		// connect_fail, no rows are made, and the spinner stays until the board is closed.
		server.Dispose();
		Scene(0);
		Time.timeScale = 30f;
		EngineHost.Tap(new GameObject("Leaderboard button", typeof(LeaderBoardButClick)));
		EngineHost.Frame();
		Assert.Equal(Vector3.one, spinner.transform.localScale);
		Assert.True(EngineHost.RunUntil(() => status.text == Words.connect_fail));
		Assert.Equal(Vector3.one, status.transform.localScale);
		Assert.Empty(board.listItemPlayerData);

		EngineHost.Tap(new GameObject("Close", typeof(LeaderBoardMenuCloseButClick)));
		EngineHost.Frame();
		Assert.Equal(Vector3.zero, spinner.transform.localScale);
	}
}
