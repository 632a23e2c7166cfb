using System;
using System.Collections.Generic;
using System.Net;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// Online play against the relay run in-process; the other device is a second client of the relay.
public class OnlineTests : EngineTest, IDisposable {
	readonly Relay relay = new Relay(new IPEndPoint(IPAddress.Loopback, 0));
	readonly RelayClient other = new RelayClient();
	readonly List<string> heard = new List<string>();
	readonly GameEventManager.Alert success, failed, enemyConnected;

	public OnlineTests() {
		relay.Start();
		RelayClient.address = "127.0.0.1:" + relay.Port;
		GameEventManager.connectionSuccess += success = () => heard.Add("success");
		GameEventManager.connectionFailed += failed = () => heard.Add("failed");
		GameEventManager.enemyConnected += enemyConnected = () => heard.Add("enemyConnected");
	}

	public void Dispose() {
		GameEventManager.connectionSuccess -= success;
		GameEventManager.connectionFailed -= failed;
		GameEventManager.enemyConnected -= enemyConnected;
		other.Close();
		relay.Stop();
	}

	static T Make<T>(string name) where T : Component {
		return new GameObject(name, typeof(UILabel), typeof(UISprite), typeof(BoxCollider), typeof(T)).GetComponent<T>();
	}

	// The lobby's network object, connected, with the room list as the lobby scene has it.
	RoomListViewController Lobby() {
		GameObject net = Inactive("Network");
		net.AddComponent<ConnectionController>();
		net.AddComponent<PhotonView>().viewID = 1;
		net.SetActive(true);

		GameObject list = Inactive("RoomList");
		GameObject row = new GameObject("Row", typeof(UISprite), typeof(RowId));
		row.transform.SetParent(list.transform, false);
		for (int i = 0; i < 4; i++) {
			Transform cell = new GameObject("Cell").transform;
			cell.SetParent(row.transform, false);
			Make<UIWidget>("Widget").transform.SetParent(cell, false);
		}
		Transform join = row.transform.GetChild(3).GetChild(0);
		join.gameObject.AddComponent<JoinButtonClick>().rowId = row.GetComponent<RowId>();
		Make<UIWidget>("Label").transform.SetParent(join, false);
		RoomListViewController view = list.AddComponent<RoomListViewController>();
		view.donorRow = row.transform;
		view.noRoomsTransform = new GameObject("NoRooms").transform;
		view.headerLineRoot = new GameObject("Header").transform;
		list.SetActive(true);

		GameEventManager.SendConnect();
		Assert.True(EngineHost.RunUntil(() => heard.Contains("success")));
		return view;
	}

	JsonObject Wait(string op, string method = null) {
		JsonObject m = null;
		Assert.True(EngineHost.RunUntil(() => (m = other.Take(op, method)) != null), "no " + op + " " + method);
		return m;
	}

	// The other device makes a room of the era, listed for the lobby.
	void OtherCreates(string room, int era) {
		Assert.True(other.Connect("rival"));
		other.Create(room, 2, new ExitGames.Client.Photon.Hashtable { { "epochId", era } }, new[] { "epochId" });
		Wait("joined");
	}

	[Fact]
	public void ConnectReachesTheLobbyAndSaysSoAndWithNoRelayTheOfflineButtonShows() {
		UILabel status = Make<ConnectionStatusText>("Status").GetComponent<UILabel>();
		OfflineButViewController offline = Inactive("Offline").AddComponent<OfflineButViewController>();
		offline.button = offline.transform;
		offline.hideOnAwake = true;
		offline.gameObject.SetActive(true);
		Lobby();
		EngineHost.Run(0.2f);
		Assert.StartsWith("Status: JoinedLobby", status.text);
		Assert.Equal(Vector3.zero, offline.button.localScale);

		relay.Stop();
		Assert.True(EngineHost.RunUntil(() => !PhotonNetwork.connected));
		GameEventManager.SendConnect();
		Assert.True(EngineHost.RunUntil(() => heard.Contains("failed")));
		Assert.Equal(Vector3.one, offline.button.localScale);
		EngineHost.Run(0.2f);
		Assert.StartsWith("Status: Disconnected", status.text);
	}

	[Fact]
	public void TheOtherDevicesRoomShowsAsARowWithItsEraAndJoinAndTheOnlineCountFollows() {
		UILabel online = Make<TotalPlayersOnlineText>("Online").GetComponent<UILabel>();
		RoomListViewController view = Lobby();
		Transform row = view.transform.Find("Row0");
		EngineHost.Run(1f);
		Assert.Equal(Vector3.one, view.noRoomsTransform.localScale);
		Assert.EndsWith(": 1", online.text);

		OtherCreates("game42", 2);
		Assert.True(EngineHost.RunUntil(() => row.GetChild(0).GetChild(0).GetComponent<UILabel>().text == "game42"));
		Assert.Equal(Words.medieval, row.GetChild(1).GetChild(0).GetComponent<UILabel>().text);
		Assert.Equal("players_1", row.GetChild(2).GetChild(0).GetComponent<UISprite>().spriteName);
		Transform join = row.GetChild(3).GetChild(0);
		Assert.True(join.GetComponent<BoxCollider>().enabled);
		Assert.Equal("bt_join on", join.GetComponent<UISprite>().spriteName);
		Assert.Equal(Vector3.zero, view.noRoomsTransform.localScale);
		Assert.True(EngineHost.RunUntil(() => online.text.EndsWith(": 2")));

		other.Close();
		Assert.True(EngineHost.RunUntil(() => online.text.EndsWith(": 1") && view.noRoomsTransform.localScale == Vector3.one));
	}

	[Fact]
	public void CreateMakesARoomOfTheStoredEraNamedOnTheLabelThatTheOtherDeviceSeesAndJoins() {
		AppInfo.SetLevel(3);
		UILabel name = Make<RoomNameText>("RoomName").GetComponent<UILabel>();
		Lobby();
		EngineHost.Tap(Make<CreateButClick>("Create"));
		Assert.True(EngineHost.RunUntil(() => PhotonNetwork.inRoom));
		Assert.StartsWith("game", name.text);

		Assert.True(other.Connect("rival"));
		JsonObject listed;
		do listed = Wait("rooms"); while (listed["rooms"].AsArray().Count == 0);
		JsonNode room = listed["rooms"][0];
		Assert.Equal(name.text, (string)room["name"]);
		Assert.Equal(3, (int)room["props"]["epochId"]);

		other.Join(name.text);
		Wait("joined");
		Assert.True(EngineHost.RunUntil(() => heard.Contains("enemyConnected")));
		Assert.Equal(2, PhotonNetwork.playerList.Length);
	}

	[Fact]
	public void JoinOnARowEntersTheRoomInItsEraAndBothSidesHearTheEnemy() {
		UILabel name = Make<RoomNameText>("RoomName").GetComponent<UILabel>();
		RoomListViewController view = Lobby();
		OtherCreates("game7", 2);
		Transform join = view.transform.Find("Row0").GetChild(3).GetChild(0);
		Assert.True(EngineHost.RunUntil(() => join.GetComponent<UISprite>().spriteName == "bt_join on"));

		EngineHost.Tap(join);
		Assert.True(EngineHost.RunUntil(() => heard.Contains("enemyConnected")));
		Assert.True(PhotonNetwork.inRoom);
		Assert.Equal(2, AppInfo.GetLevel());
		Assert.Equal("game7", name.text);
		Assert.Equal("rival", PhotonNetwork.playerList[0].NickName);
		Wait("entered");
	}
}
