// The start: plays Unity's part in the first scene (ct_main: the sign-in and the remote config, whose version
// it prints) and in the ship arrangement scene. It stores the era level given (1-3, default 1), loads 04_Pos,
// taps Random, then Play, and prints the board and the scene loaded next.
//   dotnet run --project example -- [era]
// Online (the relay running, see the README): the lobby (03_NetLoader) connects, creates a room or joins
// the first one listed, taps Ready, then Random and Play in 04_Pos, and prints the enemy's name, the enemy
// board received and the scene loaded next. Two copies, one creating and one joining, play each other.
//   dotnet run --project example -- online create|join
using System;
using UnityEngine;

// The game's first scene holds ct_main: the sign-in and the remote config.
new GameObject("ct_main", typeof(ct_main));
EngineHost.Frame();
Console.WriteLine("Config version: " + GCCconfigsHandler.version_congig_save);

bool online = args.Length > 1 && args[0] == "online";
if (online) {
	// The profile panel's "play online" marks the game started before the lobby.
	AppInfo.SetGameStarted();
} else {
	AppInfo.SetLevel(args.Length > 0 ? int.Parse(args[0]) : 1);
	AppInfo.SetGameMode(GameMode.Single);
}
EngineHost.RegisterScene("03_NetLoader", LobbyScene.Build);
EngineHost.RegisterScene("04_Pos", ArrangementScene.Build);
EngineHost.RegisterScene("05_Game", () => { });

if (online) {
	EngineHost.LoadScene("03_NetLoader");
	// The profile panel's "play online" raises this.
	GameEventManager.SendConnect();
	if (!EngineHost.RunUntil(() => PhotonNetwork.insideLobby || GameObject.Find("OfflineButton").transform.localScale == Vector3.one)
		|| !PhotonNetwork.insideLobby) {
		Console.WriteLine("No relay at " + RelayClient.address);
		return 1;
	}
	if (args[1] == "create") {
		EngineHost.Tap(GameObject.Find("CreateButton"));
	} else {
		Console.WriteLine("Waiting for a room...");
		EngineHost.RunUntil(() => GameObject.Find("JoinButton") != null && GameObject.Find("JoinButton").GetComponent<BoxCollider>().enabled, 120f);
		EngineHost.Tap(GameObject.Find("JoinButton"));
	}
	EngineHost.RunUntil(() => PhotonNetwork.inRoom);
	Console.WriteLine("Room: " + GameObject.Find("RoomName").GetComponent<UILabel>().text + ", waiting for the enemy...");
	EngineHost.RunUntil(() => GameObject.Find("EnemyName").GetComponent<UILabel>().text != string.Empty, 120f);
	Console.WriteLine("Enemy: " + GameObject.Find("EnemyName").GetComponent<UILabel>().text + ", rating " + GameObject.Find("EnemyRating").GetComponent<UILabel>().text);
	EngineHost.Tap(GameObject.Find("ReadyButton"));
	EngineHost.RunUntil(() => EngineHost.ActiveScene == "04_Pos", 60f);
} else {
	EngineHost.LoadScene("04_Pos");
}
EngineHost.Run(1f);
EngineHost.Tap(GameObject.Find("RandomButton"));
EngineHost.Run(1f);
EngineHost.Tap(GameObject.Find("PlayButton"));
EngineHost.RunUntil(() => EngineHost.ActiveScene != "04_Pos", 60f);
// Online, it stays until the enemy leaves (5 s at most), so that the enemy's handshake ends too.
if (online) EngineHost.RunUntil(() => PhotonNetwork.playerList.Length < 2, 5f);

PrintBoard("Board (ship ids, . for water):", ShipPosController.playerShips);
if (online) PrintBoard("Enemy board received:", ShipPosController.enemyShips);
Console.WriteLine("Next scene: " + EngineHost.ActiveScene);
PlayerPrefs.Save();
return 0;

static void PrintBoard(string title, int[,] board) {
	Console.WriteLine(title);
	for (int y = board.GetLength(1) - 1; y >= 0; y--) {
		string row = "";
		for (int x = 0; x < board.GetLength(0); x++) row += board[x, y] == 0 ? "  ." : board[x, y].ToString().PadLeft(3);
		Console.WriteLine(row);
	}
}
