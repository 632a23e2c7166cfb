using System;
using UnityEngine;

/// <summary>
/// The online lobby (03_NetLoader) as Unity loads it: the network object kept across scenes
/// (ConnectionController, DataIOController with its PhotonView, NetSingleton), the status, online
/// count and room name labels, the room list with its donor row, Create, Ready with both sides' ready
/// views, the enemy's name and rating, Leave and Play offline, and the NetLoadController.
/// </summary>
public static class LobbyScene {
	public static void Build() {
		GameObject net = new GameObject("Network");
		net.SetActive(false);
		PhotonView view = net.AddComponent<PhotonView>();
		view.viewID = 1;
		net.AddComponent<ConnectionController>();
		net.AddComponent<DataIOController>().photonView = view;
		net.AddComponent<NetSingleton>();
		net.SetActive(true);

		GameObject root = new GameObject("UI Root");
		root.SetActive(false);
		Child(root, "Back", typeof(UISprite), typeof(backStartExit));
		Child(root, "Status", typeof(UILabel), typeof(ConnectionStatusText));
		Child(root, "Online", typeof(UILabel), typeof(TotalPlayersOnlineText));
		Child(root, "RoomName", typeof(UILabel), typeof(RoomNameText));
		Child(root, "CreateButton", typeof(UISprite), typeof(BoxCollider), typeof(CreateButClick));

		// Each row: the room's name, its era, its player count and its Join button.
		GameObject list = Child(root, "RoomList");
		GameObject row = Child(list, "Row", typeof(UISprite), typeof(RowId));
		Child(Child(row, "Name"), "Label", typeof(UILabel));
		Child(Child(row, "Era"), "Label", typeof(UILabel));
		Child(Child(row, "Players"), "Sprite", typeof(UISprite));
		GameObject join = Child(Child(row, "Join"), "JoinButton", typeof(UISprite), typeof(BoxCollider), typeof(JoinButtonClick));
		join.GetComponent<JoinButtonClick>().rowId = row.GetComponent<RowId>();
		Child(join, "Label", typeof(UILabel));
		RoomListViewController rooms = list.AddComponent<RoomListViewController>();
		rooms.parent = list.transform;
		rooms.donorRow = row.transform;
		rooms.noRoomsTransform = Child(list, "NoGames", typeof(UILabel), typeof(NoGamesAvailableText)).transform;
		rooms.headerLineRoot = Child(list, "Header").transform;

		GameObject ready = Child(root, "ReadyButton", typeof(UISprite), typeof(BoxCollider), typeof(ReadyButClick));
		PlayerReadyButtonViewController mine = Child(root, "PlayerReady").AddComponent<PlayerReadyButtonViewController>();
		mine.button = ready;
		mine.label = Child(ready, "Label", typeof(UILabel)).GetComponent<UILabel>();
		mine.handRoot = Child(root, "Hand").transform;
		mine.readySpriteName = "ready";
		mine.notReadySpriteName = "not_ready";
		EnemyReadyButtonViewController theirs = Child(root, "EnemyReady").AddComponent<EnemyReadyButtonViewController>();
		theirs.button = Child(root, "EnemyReadyButton", typeof(UISprite));
		theirs.label = Child(theirs.button, "EnemyReadyLabel", typeof(UILabel)).GetComponent<UILabel>();
		theirs.readySpriteName = "ready";
		theirs.notReadySpriteName = "not_ready";
		Child(root, "EnemyName", typeof(UILabel), typeof(EnemyRealNameText));
		Child(root, "EnemyRating", typeof(UILabel), typeof(EnemyRating));

		GameObject leave = Child(root, "LeaveButton", typeof(UISprite), typeof(BoxCollider), typeof(LeaveButClick), typeof(LeaveButViewController));
		leave.GetComponent<LeaveButViewController>().button = leave.transform;
		GameObject offline = Child(root, "OfflineButton", typeof(UISprite), typeof(BoxCollider), typeof(PlayOfflineClick), typeof(OfflineButViewController));
		offline.GetComponent<OfflineButViewController>().button = offline.transform;
		offline.GetComponent<OfflineButViewController>().hideOnAwake = true;

		// The profile panel (createProfilePanel) is the profile's: the player comes here with a profile made
		// (AppInfo.IsGameStarted), so it is not built here.
		GameObject loader = Child(root, "NetLoader");
		loader.AddComponent<NetLoadController>().connectingRoot = Child(root, "Connecting");
		root.SetActive(true);
	}

	static GameObject Child(GameObject parent, string name, params Type[] types) {
		return ArrangementScene.Child(parent, name, types);
	}
}
