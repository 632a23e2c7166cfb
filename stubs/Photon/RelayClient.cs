// Plain stand-in for the Photon client library's connection to Photon's cloud: one line of JSON per message
// over TCP to the relay in stubs/PhotonRelay. PhotonNetwork talks through one; a test may open another one
// to play the other device.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using ExitGames.Client.Photon;

public class RelayClient {
	// The relay's address, host:port: a setting (see the README).
	public static string address = Environment.GetEnvironmentVariable("PHOTON_RELAY") ?? "127.0.0.1:5055";

	readonly TcpClient tcp = new TcpClient();
	StreamWriter writer;
	readonly List<JsonObject> inbox = new List<JsonObject>();

	// Connects and says hello under the nickname. With no relay listening it queues "unreachable" and says false.
	public bool Connect(string nick) {
		int colon = address.LastIndexOf(':');
		try {
			tcp.Connect(address.Substring(0, colon), int.Parse(address.Substring(colon + 1)));
		} catch (SocketException) {
			Queue(Op("unreachable"));
			return false;
		}
		NetworkStream stream = tcp.GetStream();
		writer = new StreamWriter(stream) { AutoFlush = true };
		StreamReader reader = new StreamReader(stream);
		new Thread(() => Read(reader)) { IsBackground = true }.Start();
		Send(new JsonObject { ["op"] = "hello", ["nick"] = nick });
		return true;
	}

	// The network thread: what the relay sends waits in the inbox; "closed" ends it.
	void Read(StreamReader reader) {
		try {
			string line;
			while ((line = reader.ReadLine()) != null) Queue(JsonNode.Parse(line).AsObject());
		} catch (Exception) {
		}
		Queue(Op("closed"));
	}

	void Queue(JsonObject m) {
		lock (inbox) inbox.Add(m);
	}

	// Takes the first message received with the op (any when null) and RPC method (any when null); null when none has come.
	public JsonObject Take(string op = null, string method = null) {
		lock (inbox) {
			JsonObject m = inbox.Find(x => (op == null || (string)x["op"] == op) && (method == null || (string)x["method"] == method));
			inbox.Remove(m);
			return m;
		}
	}

	public void Send(JsonObject m) {
		try {
			lock (inbox) writer.WriteLine(m.ToJsonString());
		} catch (Exception) {
			// A lost connection is heard by the network thread.
		}
	}

	public void Close() {
		tcp.Close();
	}

	public void JoinLobby() {
		Send(Op("lobby"));
	}

	public void Create(string room, int maxPlayers, Hashtable props, string[] lobbyKeys) {
		JsonObject p = new JsonObject();
		if (props != null) foreach (var e in props) p[e.Key.ToString()] = ToJson(e.Value);
		JsonArray keys = new JsonArray();
		foreach (string k in lobbyKeys ?? new string[0]) keys.Add(k);
		Send(new JsonObject { ["op"] = "create", ["room"] = room, ["max"] = maxPlayers, ["props"] = p, ["lobbyKeys"] = keys });
	}

	public void Join(string room) {
		Send(new JsonObject { ["op"] = "join", ["room"] = room });
	}

	public void Leave() {
		Send(Op("leave"));
	}

	public void Rpc(int view, string method, params object[] args) {
		JsonArray a = new JsonArray();
		foreach (object v in args) a.Add(ToJson(v));
		Send(new JsonObject { ["op"] = "rpc", ["view"] = view, ["method"] = method, ["args"] = a });
	}

	static JsonObject Op(string op) {
		return new JsonObject { ["op"] = op };
	}

	// Values cross as JSON: strings, ints and bools as they are, byte arrays as {"bytes": base64}.
	public static JsonNode ToJson(object v) {
		if (v is byte[] b) return new JsonObject { ["bytes"] = Convert.ToBase64String(b) };
		return JsonSerializer.SerializeToNode(v);
	}

	public static object FromJson(JsonNode n) {
		switch (n.GetValueKind()) {
		case JsonValueKind.String: return (string)n;
		case JsonValueKind.Number: return (int)n;
		case JsonValueKind.True: return true;
		case JsonValueKind.False: return false;
		case JsonValueKind.Object: return Convert.FromBase64String((string)n["bytes"]);
		}
		return null;
	}
}
