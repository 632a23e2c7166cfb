// Plain stand-in for PUN classic's PhotonNetwork: one client of the relay in stubs/PhotonRelay (Photon's
// cloud stand-in). What the relay sends waits on the client's network thread; a hidden runner object reads
// it each frame and calls the PUN callbacks by name on every script, as PUN does, on the main loop.
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using ExitGames.Client.Photon;
using UnityEngine;

public static class PhotonNetwork {
	static RelayClient client;
	static PhotonRunner runner;
	static string room;
	static readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	static RoomInfo[] rooms = new RoomInfo[0];

	public static PhotonPlayer player = new PhotonPlayer();
	public static bool autoJoinLobby;
	public static ClientState connectionStateDetailed { get; private set; } = ClientState.PeerCreated;
	public static bool connected { get; private set; }
	public static bool insideLobby { get; private set; }
	public static int countOfPlayers { get; private set; }

	public static bool inRoom {
		get { return room != null; }
	}

	// The room's players, this one included; none outside a room.
	public static PhotonPlayer[] playerList {
		get { return players.ToArray(); }
	}

	public static RoomInfo[] GetRoomList() {
		return rooms;
	}

	public static bool ConnectUsingSettings(string gameVersion) {
		if (client != null) return false;
		if (runner == null) {
			GameObject go = new GameObject("~Photon");
			Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<PhotonRunner>();
		}
		RelayClient c = client = new RelayClient();
		string nick = player.NickName;
		connectionStateDetailed = ClientState.Connecting;
		Task.Run(() => c.Connect(nick));
		return true;
	}

	public static bool CreateRoom(string roomName, RoomOptions options, TypedLobby lobby) {
		if (!connected) return false;
		connectionStateDetailed = ClientState.Joining;
		client.Create(roomName, options.MaxPlayers, options.CustomRoomProperties, options.CustomRoomPropertiesForLobby);
		return true;
	}

	public static bool JoinRoom(string roomName) {
		if (!connected) return false;
		connectionStateDetailed = ClientState.Joining;
		client.Join(roomName);
		return true;
	}

	public static bool LeaveRoom() {
		if (!inRoom) return false;
		connectionStateDetailed = ClientState.Leaving;
		client.Leave();
		return true;
	}

	// Ends the connection; OnDisconnectedFromPhoton follows once it is closed.
	public static void Disconnect() {
		if (client == null) return;
		connectionStateDetailed = ClientState.Disconnecting;
		client.Close();
	}

	// Makes the resource of that name in this client's scene (the other players' copies are not made).
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group) {
		return (GameObject)Object.Instantiate(Resources.Load(prefabName, typeof(GameObject)), position, rotation);
	}

	internal static void SendRpc(int viewID, string method, object[] args) {
		if (inRoom) client.Rpc(viewID, method, args);
	}

	// Each frame on the main loop: what came from the relay, in order.
	internal static void Pump() {
		JsonObject m;
		while (client != null && (m = client.Take()) != null) Handle(m);
	}

	static void Handle(JsonObject m) {
		string op = (string)m["op"];
		switch (op) {
		case "unreachable":
			Forget(ClientState.Disconnected);
			Call("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect);
			break;
		case "welcome":
			connected = true;
			player.ID = (int)m["id"];
			connectionStateDetailed = ClientState.ConnectedToMaster;
			Call("OnConnectedToMaster");
			if (autoJoinLobby) client.JoinLobby();
			break;
		case "lobby":
			insideLobby = true;
			connectionStateDetailed = ClientState.JoinedLobby;
			Call("OnJoinedLobby");
			break;
		case "rooms":
			countOfPlayers = (int)m["count"];
			List<RoomInfo> list = new List<RoomInfo>();
			foreach (JsonNode r in m["rooms"].AsArray()) {
				RoomInfo info = new RoomInfo { Name = (string)r["name"], PlayerCount = (int)r["players"], MaxPlayers = (int)r["max"] };
				foreach (var p in r["props"].AsObject()) info.CustomProperties[p.Key] = RelayClient.FromJson(p.Value);
				list.Add(info);
			}
			rooms = list.ToArray();
			break;
		case "joined":
			insideLobby = false;
			room = (string)m["room"];
			foreach (JsonNode p in m["players"].AsArray()) players.Add((int)p["id"] == player.ID ? player : Player(p));
			connectionStateDetailed = ClientState.Joined;
			if ((bool)m["created"]) Call("OnCreatedRoom");
			Call("OnJoinedRoom");
			break;
		case "createFailed":
		case "joinFailed":
			connectionStateDetailed = insideLobby ? ClientState.JoinedLobby : ClientState.ConnectedToMaster;
			Call(op == "createFailed" ? "OnPhotonCreateRoomFailed" : "OnPhotonJoinRoomFailed");
			break;
		case "entered":
			PhotonPlayer entered = Player(m["player"]);
			players.Add(entered);
			Call("OnPhotonPlayerConnected", entered);
			break;
		case "gone":
			PhotonPlayer gone = players.Find(p => p.ID == (int)m["player"]["id"]);
			players.Remove(gone);
			Call("OnPhotonPlayerDisconnected", gone);
			break;
		case "left":
			room = null;
			players.Clear();
			connectionStateDetailed = ClientState.ConnectedToMaster;
			Call("OnLeftRoom");
			if (autoJoinLobby) client.JoinLobby();
			break;
		case "rpc":
			List<object> args = new List<object>();
			foreach (JsonNode a in m["args"].AsArray()) args.Add(RelayClient.FromJson(a));
			foreach (PhotonView view in Object.FindObjectsOfType<PhotonView>()) {
				if (view.viewID == (int)m["view"]) view.Receive((string)m["method"], args.ToArray());
			}
			break;
		case "closed":
			Forget(ClientState.Disconnected);
			Call("OnDisconnectedFromPhoton");
			break;
		}
	}

	static PhotonPlayer Player(JsonNode p) {
		return new PhotonPlayer { ID = (int)p["id"], NickName = (string)p["nick"] };
	}

	// Every script of the scene hears the callback, when it has a method of that name.
	static void Call(string message, params object[] args) {
		foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>()) Messages.Call(mb, message, args);
	}

	// Drops the connection and what it knew, with no callback.
	internal static void Forget(ClientState state) {
		client?.Close();
		client = null;
		connected = insideLobby = false;
		room = null;
		players.Clear();
		rooms = new RoomInfo[0];
		countOfPlayers = 0;
		connectionStateDetailed = state;
	}
}

// The hidden runner: the main loop's side of the connection. Destroyed with the engine's objects (a reset), it drops the connection.
class PhotonRunner : MonoBehaviour {
	void Update() {
		PhotonNetwork.Pump();
	}

	void OnDestroy() {
		PhotonNetwork.Forget(ClientState.PeerCreated);
	}
}
