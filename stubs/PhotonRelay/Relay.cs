// Plain stand-in for Photon's cloud (its master and game servers): a TCP relay on this machine. It keeps the
// lobby's room list (name, players, max players, the custom properties listed for the lobby) and how many
// are online, lets clients create, join and leave rooms, tells a room's players who comes and goes, and
// forwards RPCs to the room's other players. One line of JSON per message (see stubs/Photon/RelayClient.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;

public class Relay {
	class Peer {
		public TcpClient tcp;
		public StreamWriter writer;
		public int id;
		public string nick;
		public Room room;
	}

	class Room {
		public string name;
		public int max;
		public JsonObject props;
		public JsonArray lobbyKeys;
		public readonly List<Peer> players = new List<Peer>();
	}

	readonly TcpListener listener;
	readonly List<Peer> peers = new List<Peer>();
	readonly List<Room> rooms = new List<Room>();
	int lastId;

	public Relay(IPEndPoint endPoint) {
		listener = new TcpListener(endPoint);
	}

	public int Port {
		get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
	}

	public void Start() {
		listener.Start();
		new Thread(Accept) { IsBackground = true }.Start();
	}

	public void Stop() {
		listener.Stop();
		lock (peers) foreach (Peer p in peers) p.tcp.Close();
	}

	void Accept() {
		try {
			while (true) {
				Peer p = new Peer { tcp = listener.AcceptTcpClient() };
				new Thread(() => Serve(p)) { IsBackground = true }.Start();
			}
		} catch (Exception) {
			// stopped
		}
	}

	void Serve(Peer p) {
		try {
			NetworkStream stream = p.tcp.GetStream();
			p.writer = new StreamWriter(stream) { AutoFlush = true };
			StreamReader reader = new StreamReader(stream);
			string line;
			while ((line = reader.ReadLine()) != null) {
				JsonObject m = JsonNode.Parse(line).AsObject();
				lock (peers) Handle(p, m);
			}
		} catch (Exception) {
			// the connection is gone
		}
		lock (peers) {
			Leave(p);
			if (peers.Remove(p)) ListRooms();
		}
		p.tcp.Close();
	}

	void Handle(Peer p, JsonObject m) {
		string name = (string)m["room"];
		Room room = rooms.Find(r => r.name == name);
		switch ((string)m["op"]) {
		case "hello":
			p.id = ++lastId;
			p.nick = (string)m["nick"];
			peers.Add(p);
			Send(p, new JsonObject { ["op"] = "welcome", ["id"] = p.id });
			ListRooms();
			break;
		case "lobby":
			Send(p, new JsonObject { ["op"] = "lobby" });
			ListRooms();
			break;
		case "create":
			if (room != null || p.room != null) {
				Send(p, new JsonObject { ["op"] = "createFailed" });
				break;
			}
			room = new Room { name = name, max = (int)m["max"], props = m["props"].AsObject(), lobbyKeys = m["lobbyKeys"].AsArray() };
			rooms.Add(room);
			Enter(p, room, true);
			break;
		case "join":
			if (room == null || p.room != null || room.players.Count >= room.max) {
				Send(p, new JsonObject { ["op"] = "joinFailed" });
				break;
			}
			Enter(p, room, false);
			break;
		case "leave":
			if (p.room == null) break;
			Leave(p);
			Send(p, new JsonObject { ["op"] = "left" });
			ListRooms();
			break;
		case "rpc":
			if (p.room == null) break;
			m["from"] = p.id;
			foreach (Peer other in p.room.players) {
				if (other != p) Send(other, m);
			}
			break;
		}
	}

	void Enter(Peer p, Room room, bool created) {
		foreach (Peer other in room.players) Send(other, new JsonObject { ["op"] = "entered", ["player"] = Player(p) });
		room.players.Add(p);
		p.room = room;
		JsonArray players = new JsonArray();
		foreach (Peer other in room.players) players.Add(Player(other));
		Send(p, new JsonObject { ["op"] = "joined", ["room"] = room.name, ["created"] = created, ["players"] = players });
		ListRooms();
	}

	// Out of its room, if in one; the others there hear it. An empty room closes.
	void Leave(Peer p) {
		Room room = p.room;
		if (room == null) return;
		room.players.Remove(p);
		p.room = null;
		if (room.players.Count == 0) rooms.Remove(room);
		foreach (Peer other in room.players) Send(other, new JsonObject { ["op"] = "gone", ["player"] = Player(p) });
	}

	static JsonObject Player(Peer p) {
		return new JsonObject { ["id"] = p.id, ["nick"] = p.nick };
	}

	// Everyone connected hears the room list, each room with the properties listed for the lobby, and the count online.
	void ListRooms() {
		JsonArray list = new JsonArray();
		foreach (Room r in rooms) {
			JsonObject props = new JsonObject();
			foreach (JsonNode key in r.lobbyKeys) {
				if (r.props.ContainsKey((string)key)) props[(string)key] = r.props[(string)key].DeepClone();
			}
			list.Add(new JsonObject { ["name"] = r.name, ["players"] = r.players.Count, ["max"] = r.max, ["props"] = props });
		}
		JsonObject m = new JsonObject { ["op"] = "rooms", ["rooms"] = list, ["count"] = peers.Count };
		foreach (Peer p in peers) Send(p, m);
	}

	static void Send(Peer p, JsonObject m) {
		try {
			p.writer.WriteLine(m.ToJsonString());
		} catch (Exception) {
			// its reader hears that it is gone
		}
	}
}
