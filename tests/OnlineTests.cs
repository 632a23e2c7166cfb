/*
 * Exercises online play against a relay started on a free loopback port for each test. The
 * constructor points RelayClient at that relay and subscribes recorders to the game's connection,
 * enemy and chat events, each of which appends a short text to heard. Dispose removes the
 * recorders, closes the second client, stops the relay and clears goToGame. Lobby loads the lobby
 * scene and connects, waiting for the success entry; InRoomWithRival and OtherCreates then put the
 * two sides into a room. Checks on what reached the other side go through Wait, which polls the
 * second client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// Online play in the lobby the start builds (03_NetLoader), against the relay run in-process; the other
// device is a second client of the relay, its view id 1 as the lobby's network object has it.
public class OnlineTests : EngineTest, IDisposable {
	/// <summary>
	/// Port 0 lets the system pick a free port, which the constructor reads from relay.Port after
	/// Start.
	/// </summary>
	readonly Relay relay = new Relay(new IPEndPoint(IPAddress.Loopback, 0));
	readonly RelayClient other = new RelayClient();
	/// <summary>
	/// Recorded events in arrival order, as text such as "lost TechnicalProblem" or "cell 1 2
	/// True".
	/// </summary>
	readonly List<string> heard = new List<string>();

	public OnlineTests() {
		relay.Start();
		RelayClient.address = "127.0.0.1:" + relay.Port;
		GameEventManager.connectionSuccess += Success;
		GameEventManager.connectionFailed += Failed;
		GameEventManager.enemyConnected += EnemyConnected;
		GameEventManager.connectionLostPopupShow += Lost;
		GameEventManager.enemyCellClick += EnemyCell;
		GameEventManager.enemyMessage += EnemyMessage;
	}

	public void Dispose() {
		GameEventManager.connectionSuccess -= Success;
		GameEventManager.connectionFailed -= Failed;
		GameEventManager.enemyConnected -= EnemyConnected;
		GameEventManager.connectionLostPopupShow -= Lost;
		GameEventManager.enemyCellClick -= EnemyCell;
		GameEventManager.enemyMessage -= EnemyMessage;
		other.Close();
		relay.Stop();
		// goToGame is static, so it is cleared here to keep one test's match from leaking into the
		// next.
		DataIOController.goToGame = false;
	}

	void Success() { heard.Add("success"); }
	void Failed() { heard.Add("failed"); }
	void EnemyConnected() { heard.Add("enemyConnected"); }
	void Lost(ConnectionLostReason reason) { heard.Add("lost " + reason); }
	/// <summary>
	/// Concatenating the bool yields True or False, which is what tests look for, as in "cell 1 2
	/// True".
	/// </summary>
	void EnemyCell(int x, int y, bool superbomb) { heard.Add("cell " + x + " " + y + " " + superbomb); }
	void EnemyMessage(int id) { heard.Add("message " + id); }

	static UILabel Label(string name) {
		return GameObject.Find(name).GetComponent<UILabel>();
	}

	static Transform Row(int i) {
		return GameObject.Find("RoomList").transform.Find("Row" + i);
	}

	/// <summary>
	/// With connect false only the scene is loaded; otherwise the connect event is sent and the
	/// test waits until the success recorder has fired.
	/// </summary>
	void Lobby(bool connect = true) {
		AppInfo.SetGameStarted();
		EngineHost.RegisterScene("03_NetLoader", LobbyScene.Build);
		EngineHost.LoadScene("03_NetLoader");
		if (!connect) return;
		GameEventManager.SendConnect();
		Assert.True(EngineHost.RunUntil(() => heard.Contains("success")));
	}

	// This side creates a room and the other device joins it.
	void InRoomWithRival() {
		EngineHost.Tap(GameObject.Find("CreateButton"));
		Assert.True(EngineHost.RunUntil(() => PhotonNetwork.inRoom));
		Assert.True(other.Connect("rival"));
		// The other client joins by the name shown on the RoomName label, then waits until the
		// relay confirms the join.
		other.Join(Label("RoomName").text);
		Wait("joined");
	}

	// The other device makes a room of the era, listed for the lobby.
	void OtherCreates(string room, int era) {
		Assert.True(other.Connect("rival"));
		// A two-player room whose epochId property is also listed for the lobby, so the lobby rows
		// can show the era.
		other.Create(room, 2, new ExitGames.Client.Photon.Hashtable { { "epochId", era } }, new[] { "epochId" });
		Wait("joined");
	}

	JsonObject Wait(string op, string method = null) {
		JsonObject m = null;
		// Take returns null until a matching message has arrived; if RunUntil gives up, the
		// assertion message names the operation and method awaited.
		Assert.True(EngineHost.RunUntil(() => (m = other.Take(op, method)) != null), "no " + op + " " + method);
		return m;
	}

	// Frames for a moment of real time, so that what is on its way arrives.
	static void Settle() {
		// The predicate is never true, so this always runs frames for the full 0.3 seconds; the
		// result is ignored.
		EngineHost.RunUntil(() => false, 0.3f);
	}

	static byte[] Bytes(JsonNode arg) {
		return (byte[])RelayClient.FromJson(arg);
	}

	[Fact]
	public void ConnectReachesTheLobbyAndSaysSoAndWithNoRelayTheOfflineButtonShows() {
		Lobby();
		EngineHost.Run(0.2f);
		// While connected the status reads JoinedLobby and the offline button stays at zero scale.
		Assert.StartsWith("Status: JoinedLobby", Label("Status").text);
		Transform offline = GameObject.Find("OfflineButton").transform;
		Assert.Equal(Vector3.zero, offline.localScale);

		// Stopping the relay drops the connection as TechnicalProblem; a new connect then fails,
		// the offline button shows, and the status turns Disconnected.
		relay.Stop();
		Assert.True(EngineHost.RunUntil(() => heard.Contains("lost TechnicalProblem")));
		GameEventManager.SendConnect();
		Assert.True(EngineHost.RunUntil(() => heard.Contains("failed")));
		Assert.Equal(Vector3.one, offline.localScale);
		EngineHost.Run(0.2f);
		Assert.StartsWith("Status: Disconnected", Label("Status").text);
	}

	[Fact]
	public void TheOtherDevicesRoomShowsAsARowWithItsEraAndJoinAndTheOnlineCountFollows() {
		Lobby();
		EngineHost.Run(1f);
		// With no rooms, the NoGames label is shown and the online count is 1, this side only.
		Assert.Equal(Vector3.one, GameObject.Find("NoGames").transform.localScale);
		Assert.Equal(Words.no_games_available, Label("NoGames").text);
		Assert.EndsWith(": 1", Label("Online").text);

		OtherCreates("game42", 2);
		Transform row = Row(0);
		Assert.True(EngineHost.RunUntil(() => row.Find("Name/Label").GetComponent<UILabel>().text == "game42"));
		Assert.Equal(Words.medieval, row.Find("Era/Label").GetComponent<UILabel>().text);
		// A room holding one of two players shows the players_1 sprite and an enabled join button.
		Assert.Equal("players_1", row.Find("Players/Sprite").GetComponent<UISprite>().spriteName);
		Assert.True(row.Find("Join/JoinButton").GetComponent<BoxCollider>().enabled);
		Assert.Equal("bt_join on", row.Find("Join/JoinButton").GetComponent<UISprite>().spriteName);
		Assert.Equal(Vector3.zero, GameObject.Find("NoGames").transform.localScale);
		Assert.True(EngineHost.RunUntil(() => Label("Online").text.EndsWith(": 2")));

		// Closing the other client empties its room, so the count falls back to 1, the row's name
		// clears and its join button is disabled.
		other.Close();
		Assert.True(EngineHost.RunUntil(() => Label("Online").text.EndsWith(": 1") && row.Find("Name/Label").GetComponent<UILabel>().text == ""));
		Assert.False(row.Find("Join/JoinButton").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void CreateMakesARoomOfTheStoredEraNamedOnTheLabelThatTheOtherDeviceSeesAndJoins() {
		// Level 3 is stored before connecting, so the created room is expected to carry epochId 3
		// and a name starting with game.
		AppInfo.SetLevel(3);
		Lobby();
		EngineHost.Tap(GameObject.Find("CreateButton"));
		Assert.True(EngineHost.RunUntil(() => PhotonNetwork.inRoom));
		string name = Label("RoomName").text;
		Assert.StartsWith("game", name);

		Assert.True(other.Connect("rival"));
		JsonObject listed;
		// The first room list can arrive empty, so lists are taken until one holds a room.
		do listed = Wait("rooms"); while (listed["rooms"].AsArray().Count == 0);
		Assert.Equal(name, (string)listed["rooms"][0]["name"]);
		Assert.Equal(3, (int)listed["rooms"][0]["props"]["epochId"]);

		other.Join(name);
		Wait("joined");
		Assert.True(EngineHost.RunUntil(() => heard.Contains("enemyConnected")));
		Assert.Equal(2, PhotonNetwork.playerList.Length);
	}

	[Fact]
	public void JoinOnARowEntersTheRoomInItsEraAndBothSidesHearTheEnemy() {
		Lobby();
		OtherCreates("game7", 2);
		Transform join = Row(0).Find("Join/JoinButton");
		Assert.True(EngineHost.RunUntil(() => join.GetComponent<UISprite>().spriteName == "bt_join on"));

		EngineHost.Tap(join);
		Assert.True(EngineHost.RunUntil(() => heard.Contains("enemyConnected")));
		Assert.True(PhotonNetwork.inRoom);
		// Joining an era-2 room stores level 2 on this side.
		Assert.Equal(2, AppInfo.GetLevel());
		Assert.Equal("game7", Label("RoomName").text);
		Assert.Equal("rival", PhotonNetwork.playerList[0].NickName);
		Wait("entered");
	}

	[Fact]
	public void TheMatchCrossesNamesReadinessShipsAndShots() {
		AppInfo.SetGameMode(GameMode.Online);
		AppInfo.SetPlayerName("ME");
		GameObject enemyTurn = null;
		EngineHost.RegisterScene("04_Pos", ArrangementScene.Build);
		EngineHost.RegisterScene("05_Game", () => {
			GameObject go = Inactive("EnemyTurn");
			go.AddComponent<EnemyTurnController>().backEnemyTurn = enemyTurn = new GameObject("BackEnemyTurn");
			go.SetActive(true);
		});
		Lobby();
		InRoomWithRival();

		// The handshake trades names first: this side sends its name and the other answers with
		// name, rating 12 and avatar 4. This side's acknowledgement, GetEnemyGotMyParams, is
		// awaited before the labels are checked.
		Assert.Equal("ME", (string)Wait("rpc", "GetEnemyParams")["args"][0]);
		other.Rpc(1, "GetEnemyParams", "Rival", 12, 4);
		Wait("rpc", "GetEnemyGotMyParams");
		Assert.Equal("Rival", Label("EnemyName").text);
		Assert.Equal("12", Label("EnemyRating").text);
		Assert.Equal(4, AppInfo.GetEnemyAvatarID());
		other.Rpc(1, "GetEnemyGotMyParams");

		// Both sides report ready, and only then does the positions scene load.
		EngineHost.Tap(GameObject.Find("ReadyButton"));
		Wait("rpc", "GetEnemyReadyToLocateShips");
		other.Rpc(1, "GetEnemyReadyToLocateShips");
		Assert.True(EngineHost.RunUntil(() => Label("EnemyReadyLabel").text == Words.ready));
		Assert.True(EngineHost.RunUntil(() => EngineHost.ActiveScene == "04_Pos"));

		EngineHost.Run(1f);
		EngineHost.Tap(GameObject.Find("RandomButton"));
		EngineHost.Run(1f);
		EngineHost.Tap(GameObject.Find("PlayButton"));
		// Ships travel as three serialized arguments (grid, positions, rotations); the grid and
		// the ninth position are compared with what this side placed.
		JsonNode mine = Wait("rpc", "GetShipsParams")["args"];
		Assert.Equal(ShipPosController.playerShips, DataIOController.Deserialize<int[,]>(Bytes(mine[0])));
		Assert.Equal(ShipPosController.playerPos[8], (Vector3)DataIOController.Deserialize<SerializableVector3[]>(Bytes(mine[1]))[8]);
		// The other side sends a 2 × 2 grid and two ships; goToGame stays false until the other
		// side acknowledges this side's ships.
		int[,] theirs = { { 0, 1 }, { 5, 5 } };
		SerializableVector3[] pos = { Vector3.zero, new Vector3(1, 2, 0) };
		SerializableQuaternion[] rot = { Quaternion.identity, Quaternion.Euler(0, 0, 90) };
		other.Rpc(1, "GetShipsParams", DataIOController.Serialize(theirs), DataIOController.Serialize(pos), DataIOController.Serialize(rot));
		Wait("rpc", "GetEnemyGotMyShips");
		Assert.Equal(theirs, ShipPosController.enemyShips);
		Assert.Equal(new Vector3(1, 2, 0), ShipPosController.enemyPos[1]);
		Assert.Equal(Quaternion.Euler(0, 0, 90), ShipPosController.enemyRot[1]);
		Assert.False(DataIOController.goToGame);
		other.Rpc(1, "GetEnemyGotMyShips");
		Assert.True(EngineHost.RunUntil(() => EngineHost.ActiveScene == "05_Game"));
		Assert.True(DataIOController.goToGame);

		// A shot goes out as [x, y, superbomb], and it arrives twice because it is resent until
		// acknowledged. The acknowledgement hides the enemy-turn back; the enemy's shot shows it
		// again and is acknowledged in turn.
		GameEventManager.SendPlayerCellClick(3, 4, false);
		Assert.Equal("[3,4,false]", Wait("rpc", "GetShot")["args"].ToJsonString());
		Wait("rpc", "GetShot");
		other.Rpc(1, "GetEnemyReceivedMyShot");
		Assert.True(EngineHost.RunUntil(() => !enemyTurn.activeSelf));
		other.Rpc(1, "GetShot", 1, 2, true);
		Assert.True(EngineHost.RunUntil(() => heard.Contains("cell 1 2 True")));
		Assert.True(enemyTurn.activeSelf);
		Wait("rpc", "GetEnemyReceivedMyShot");
	}

	[Fact]
	public void ChatSendsTheMessageIdHearsTheOthersAndThePanelOpens() {
		Lobby();
		InRoomWithRival();
		GameObject send = Inactive("Message");
		send.AddComponent<MessageSendClick>().messageId = 3;
		send.SetActive(true);
		EngineHost.Tap(send);
		// Tapping the message button sends id 3, and an incoming id 5 raises the enemy message
		// event.
		Assert.Equal(3, (int)Wait("rpc", "GetMessageId")["args"][0]);
		other.Rpc(1, "GetMessageId", 5);
		Assert.True(EngineHost.RunUntil(() => heard.Contains("message 5")));

		// The chat panel is built after the exchange. Its phrases start at zero scale; 1.5 seconds
		// after the chat button event, the button is 1290 wide, the icon shows the back sprite and
		// the second phrase carries its text.
		MessageSenderViewController chat = Inactive("Chat").AddComponent<MessageSenderViewController>();
		chat.chatButton = new GameObject("ChatButton", typeof(UIWidget)).GetComponent<UIWidget>();
		chat.chatIcon = new GameObject("ChatIcon", typeof(UISprite)).GetComponent<UISprite>();
		chat.backSpriteName = "back";
		chat.messageWidgets = new UIWidget[2];
		for (int i = 0; i < 2; i++) {
			chat.messageWidgets[i] = new GameObject("Phrase", typeof(UIWidget)).GetComponent<UIWidget>();
			new GameObject("Label", typeof(UILabel)).transform.SetParent(chat.messageWidgets[i].transform, false);
		}
		chat.gameObject.SetActive(true);
		EngineHost.Frame();
		Assert.Equal(Vector3.zero, chat.messageWidgets[1].transform.localScale);
		GameEventManager.SendChatButtonClick();
		EngineHost.Run(1.5f);
		Assert.Equal(1290, chat.chatButton.width);
		Assert.Equal("back", chat.chatIcon.spriteName);
		Assert.Equal(Vector3.one, chat.messageWidgets[1].transform.localScale);
		Assert.Equal(Words.chatPhrases[1], chat.messageWidgets[1].GetComponentInChildren<UILabel>().text);
	}

	[Fact]
	public void LeaveTakesThisSideOutAndTheOtherLeavingResetsTheEnemyAndTheHandshake() {
		Lobby();
		InRoomWithRival();
		other.Rpc(1, "GetEnemyParams", "Rival", 12, 4);
		other.Rpc(1, "GetEnemyGotMyParams");
		Assert.True(EngineHost.RunUntil(() => Label("EnemyRating").text == "12"));

		// The other side leaving is reported as OpponentLeftGame and clears the enemy labels.
		// Leftover RPCs are drained after settling, so the rejoin is seen to restart the handshake
		// with GetEnemyParams.
		other.Leave();
		Assert.True(EngineHost.RunUntil(() => heard.Contains("lost OpponentLeftGame")));
		Assert.Equal("", Label("EnemyName").text);
		Assert.Equal("", Label("EnemyRating").text);
		Settle();
		while (other.Take("rpc") != null) { }
		other.Join(Label("RoomName").text);
		Wait("rpc", "GetEnemyParams");

		other.Rpc(1, "GetEnemyParams", "Rival", 12, 4);
		// Leaving from a ready state takes this side out of the room, clears the enemy name and
		// resets the ready sprite; the relay reports the departure as gone.
		EngineHost.Tap(GameObject.Find("ReadyButton"));
		Assert.True(EngineHost.RunUntil(() => Label("EnemyName").text == "Rival"));
		Assert.Equal("ready", GameObject.Find("ReadyButton").GetComponent<UISprite>().spriteName);
		EngineHost.Tap(GameObject.Find("LeaveButton"));
		Assert.True(EngineHost.RunUntil(() => !PhotonNetwork.inRoom));
		Assert.Equal("", Label("EnemyName").text);
		Assert.Equal("not_ready", GameObject.Find("ReadyButton").GetComponent<UISprite>().spriteName);
		Wait("gone");
	}

	[Fact]
	public void EachStepIsResentUntilAcknowledgedAndThePositionsSceneWaitsForBothSidesReady() {
		Lobby();
		InRoomWithRival();
		// Each step is awaited twice because it is resent until acknowledged; without the other's
		// ready, the scene stays in the lobby.
		Wait("rpc", "GetEnemyParams");
		Wait("rpc", "GetEnemyParams");
		other.Rpc(1, "GetEnemyGotMyParams");
		EngineHost.Tap(GameObject.Find("ReadyButton"));
		Wait("rpc", "GetEnemyReadyToLocateShips");
		Wait("rpc", "GetEnemyReadyToLocateShips");
		Assert.Equal("03_NetLoader", EngineHost.ActiveScene);
		// Once parameters are acknowledged, their resends stop: after draining and settling, no
		// further GetEnemyParams arrives.
		Settle();
		while (other.Take("rpc", "GetEnemyParams") != null) { }
		Settle();
		Assert.Null(other.Take("rpc", "GetEnemyParams"));
	}

	[Fact]
	public void ShipBytesOfATypeTheBinderRefusesAreNotTaken() {
		// enemyShips is nulled so the test can see whether anything was accepted; a serialized
		// List<int> is refused, while an int[1,1] grid is taken.
		ShipPosController.enemyShips = null;
		Lobby();
		InRoomWithRival();
		MemoryStream stream = new MemoryStream();
		new BinaryFormatter().Serialize(stream, new List<int> { 1 });
		byte[] pos = DataIOController.Serialize(new SerializableVector3[1]);
		byte[] rot = DataIOController.Serialize(new SerializableQuaternion[1]);
		this.other.Rpc(1, "GetShipsParams", stream.ToArray(), pos, rot);
		Settle();
		Assert.Null(ShipPosController.enemyShips);

		this.other.Rpc(1, "GetShipsParams", DataIOController.Serialize(new int[1, 1]), pos, rot);
		Assert.True(EngineHost.RunUntil(() => ShipPosController.enemyShips != null));
	}

	[Fact]
	public void PlayOfflineFromTheLobbySetsSingleModeAndDisconnects() {
		Lobby();
		Assert.Equal(GameMode.Online, AppInfo.GetGameMode());
		// The offline button switches the mode to Single and disconnects.
		EngineHost.Tap(GameObject.Find("OfflineButton"));
		Assert.True(EngineHost.RunUntil(() => !PhotonNetwork.connected));
		Assert.Equal(GameMode.Single, AppInfo.GetGameMode());
	}

	[Fact]
	public void OnJoiningARoomThePunDemoSpawnsThePlayerAndTheCameraFollowsIt() {
		Lobby();
		GameObject camera = Inactive("Camera");
		camera.AddComponent<BRAVELINSmoothFollow>();
		GameObject init = Inactive("Init player");
		init.AddComponent<InitPlayer>().cam = camera.GetComponent<BRAVELINSmoothFollow>();
		init.SetActive(true);
		// The camera runs before the player is there.
		camera.SetActive(true);
		// The room is created directly rather than through the lobby's button. InitPlayer is
		// expected to spawn a Player-tagged object at (33.5, 1.5, 20.5), which the camera then
		// trails at the same x, 10 behind in z and 5 above.
		PhotonNetwork.CreateRoom("demo", new RoomOptions { MaxPlayers = 2 }, TypedLobby.Default);
		Assert.True(EngineHost.RunUntil(() => GameObject.FindGameObjectWithTag("Player") != null));
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		Assert.Equal(new Vector3(33.5f, 1.5f, 20.5f), player.position);
		EngineHost.Run(3f);
		Assert.Equal(player.position.x, camera.transform.position.x, 2);
		Assert.Equal(player.position.z - 10f, camera.transform.position.z, 2);
		Assert.Equal(player.position.y + 5f, camera.transform.position.y, 1);
	}
}
