/*
 * Drives Photon networking for two-player games. It connects on request, polls the room list every
 * half second while in the lobby and pushes it to listeners through updateRows. It also creates,
 * joins or leaves rooms in response to button and GameEventManager events. Join indexes the games
 * array filled by the polling coroutine, so row indices from JoinButtonClick must match the most
 * recent list sent. Photon callbacks turn connection, room and player changes into spinner events
 * and GameEventManager notifications.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Photon;
using UnityEngine;
using Random = UnityEngine.Random;
using Hashtable = ExitGames.Client.Photon.Hashtable;


public class ConnectionController : PunBehaviour {

	public delegate void UpdateRows(RoomInfo[] r);
	public static event UpdateRows updateRows;

	public delegate void Alert ();
	public static event Alert showSpinner;
	public static event Alert hideSpinner;

    /// <summary>
    /// Room list from the latest lobby poll; null until the first poll inside the lobby, and both
    /// Join and SetEpoch index into it.
    /// </summary>
    RoomInfo[] games;

    void Awake() {
		
		//Always-on screen policy
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Integer Random.Range excludes the upper bound, so nicknames run from 0 to 9998 and two
		// players can share one.
		PhotonNetwork.player.NickName = UnityEngine.Random.Range(0, 9999).ToString();
        // After connecting, the client enters the lobby on its own, which fires OnJoinedLobby and
        // lets the polling loop start reporting rooms.
        PhotonNetwork.autoJoinLobby = true;

		// The loop starts before any connection and does nothing until insideLobby becomes true.
		StartCoroutine(IEUpdate());
		
	}

	void OnEnable() {
		GameEventManager.connect += Connect;
		CreateButClick.click += Create;
		JoinButtonClick.click += Join;
		GameEventManager.leaveRoom += Leave;
		// Playing offline reuses Leave, which only acts when currently in a room.
		GameEventManager.playOfflineClick += Leave;
	}

	void OnDisable() {
		GameEventManager.connect -= Connect;
		CreateButClick.click -= Create;
		JoinButtonClick.click -= Join;
		GameEventManager.leaveRoom -= Leave;
		GameEventManager.playOfflineClick -= Leave;
	}

	IEnumerator IEUpdate() {

		while (true) {
			if (PhotonNetwork.insideLobby) {
				games = PhotonNetwork.GetRoomList();
				SendUpdateRows(games);
				Debug.Log("games=" + games.Length);
			} else if (PhotonNetwork.inRoom) {

			}
			yield return new WaitForSeconds(0.5f);
		}

	}

	void Connect() {
		SendShowSpinner();
		SendConnecting();
		StartCoroutine(IEConnect());
	}

	IEnumerator IEConnect() {
		// The connection call starts 0.1 s after the spinner and connecting events have been
		// raised.
		yield return new WaitForSeconds(0.1f);
		PhotonNetwork.ConnectUsingSettings("v1.0.1");
	}

	void Create() {

		Hashtable props = new Hashtable();
        // The current level travels with the room as epochId and is listed in the lobby, so a
        // joining client can read it in SetEpoch.
        props.Add("epochId", AppInfo.GetLevel());

		string[] roomPropsInLobby = { "epochId" };

		RoomOptions op = new RoomOptions() { MaxPlayers = 2 };
		op.CustomRoomProperties = props;
		op.CustomRoomPropertiesForLobby = roomPropsInLobby;

		// For example game4217; the number is random, so the name can repeat an existing room.
		string roomName = "game" + Random.Range(0, 9999).ToString();
		PhotonNetwork.CreateRoom(roomName, op, TypedLobby.Default);
		GameEventManager.SendRoomName(roomName);
	}

	void Join(int roomId) {
		// roomId must be a valid index into games; the epoch and room name are sent right after
		// the request, before the join is confirmed.
		PhotonNetwork.JoinRoom(games[roomId].Name);
        SetEpoch(roomId);
		GameEventManager.SendRoomName(games[roomId].Name);
	}

    void SetEpoch(int roomId) {
        // The unboxing cast expects epochId to be present and an int, as Create stores it.
        int level = (int)games[roomId].CustomProperties["epochId"];
        AppInfo.SetLevel(level);
    }

	void Leave() {
		if (PhotonNetwork.inRoom) {
			PhotonNetwork.LeaveRoom();
		}
	}

	public override void OnConnectedToMaster() {
		Debug.Log("OnConnectedToMaster() was called by PUN. Now this client is connected and could join a room. Calling: PhotonNetwork.JoinRandomRoom();");
	}

	public override void OnJoinedLobby() {
		Debug.Log("OnJoinedLobby(). This client is connected and does get a room-list, which gets stored as PhotonNetwork.GetRoomList(). This script now calls: PhotonNetwork.JoinRandomRoom();");
		// Reaching the lobby counts as a successful connection, so the spinner hides here rather
		// than in OnConnectedToMaster.
		SendHideSpinner();
		GameEventManager.SendConnectionSuccess();
	}

	void OnCreatedRoom() {
		Debug.Log("Created A New Game Room!");
		GameEventManager.SendHideCreateBut();
	}

	void OnPhotonCreateRoomFailed() {
		Debug.Log("Oh No! Creating room failed! Why?????");
	}

	public override void OnFailedToConnectToPhoton(DisconnectCause cause) {
		Debug.LogError("Cause: " + cause);
		SendHideSpinner();
		GameEventManager.SendConnectionFailed();
	}

	public override void OnPhotonRandomJoinFailed() {
		Debug.Log("OnPhotonRandomJoinFailed() was called by PUN. No random room available, so we create one. Calling: PhotonNetwork.CreateRoom(null, new RoomOptions() {maxPlayers = 4}, null);");
	}


	/*
	 *CALLBACK WHEN CLIENT ENTERS ROOM ********
	 */

	public void OnJoinedRoom()
    {
		Debug.Log("OnJoinedRoom() called by PUN. Now this client is in a room. From here on, your game would be running. For reference, all callbacks are listed in enum: PhotonNetworkingMessage");
		// More than one player on entry means the opponent is already inside; the room's creator
		// learns of a later arrival through OnPhotonPlayerConnected instead.
		if (PhotonNetwork.playerList.Length > 1) {
			GameEventManager.SendEnemyConnected();
		}
	}

	public void OnLeftRoom() {
		Debug.Log("OnLeftRoom()");
	}

	void OnPhotonPlayerDisconnected(PhotonPlayer player) {
		Debug.Log("Player " + player.NickName + " has disconnected");
		// With MaxPlayers at 2, any other player leaving is the opponent.
		GameEventManager.SendEnemyDisconnected();
		
		GameEventManager.SendConnectionLostPopupShow(ConnectionLostReason.OpponentLeftGame);

	}

	void OnPhotonPlayerConnected(PhotonPlayer player) {
		Debug.Log("Player " + player.NickName + " is connected to the game");
		GameEventManager.SendEnemyConnected();
	}


	void OnDisconnectedFromPhoton() {
		Debug.Log("Disconnected from photon");
		GameEventManager.SendConnectionLostPopupShow(ConnectionLostReason.TechnicalProblem);
	}
		
	void SendUpdateRows(RoomInfo[] rooms) {
		if (updateRows != null) updateRows(rooms);
	}

	void SendShowSpinner() {
		if (showSpinner != null) showSpinner();
	}

	void SendHideSpinner() {
		if (hideSpinner != null) hideSpinner();
	}

	void SendConnecting() {
		GameEventManager.SendConnecting();
	}
}
