// Plain stand-in for PUN classic's small types: players, room entries and options, the lobby, causes, states,
// RPC targets and attribute, the observable interface, and Photon's Hashtable.
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace ExitGames.Client.Photon {
	// Custom properties: a missing key reads as null.
	public class Hashtable : Dictionary<object, object> {
		public new object this[object key] {
			get { return TryGetValue(key, out object v) ? v : null; }
			set { base[key] = value; }
		}
	}
}

public class PhotonPlayer {
	internal int ID;
	public string NickName = string.Empty;
	public Hashtable CustomProperties = new Hashtable();
}

// A room as the lobby lists it: only the custom properties listed for the lobby.
public class RoomInfo {
	public string Name;
	public int PlayerCount;
	public int MaxPlayers;
	public Hashtable CustomProperties = new Hashtable();
}

public class RoomOptions {
	public int MaxPlayers;
	public Hashtable CustomRoomProperties;
	public string[] CustomRoomPropertiesForLobby;
}

public class TypedLobby {
	public static readonly TypedLobby Default = new TypedLobby();
}

public enum DisconnectCause {
	ExceptionOnConnect
}

public enum ClientState {
	PeerCreated, Connecting, ConnectedToMaster, JoinedLobby, Joining, Joined, Leaving, Disconnecting, Disconnected
}

public enum PhotonTargets {
	Others
}

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute {
}

public interface IPunObservable {
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}

public class PhotonStream {
	public bool isWriting;
}

public struct PhotonMessageInfo {
}
