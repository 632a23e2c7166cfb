// The start: plays Unity's part in the ship arrangement scene. It stores the era level given (1-3,
// default 1), loads 04_Pos, taps Random, then Play, and prints the board and the scene loaded next.
//   dotnet run --project example -- [era]
using System;
using UnityEngine;

AppInfo.SetLevel(args.Length > 0 ? int.Parse(args[0]) : 1);
AppInfo.SetGameMode(GameMode.Single);
EngineHost.RegisterScene("04_Pos", ArrangementScene.Build);
EngineHost.RegisterScene("05_Game", () => { });

EngineHost.LoadScene("04_Pos");
EngineHost.Run(1f);
EngineHost.Tap(GameObject.Find("RandomButton"));
EngineHost.Run(1f);
EngineHost.Tap(GameObject.Find("PlayButton"));
EngineHost.RunUntil(() => EngineHost.ActiveScene != "04_Pos");

int[,] board = ShipPosController.playerShips;
Console.WriteLine("Board (ship ids, . for water):");
for (int y = board.GetLength(1) - 1; y >= 0; y--) {
	string row = "";
	for (int x = 0; x < board.GetLength(0); x++) row += board[x, y] == 0 ? "  ." : board[x, y].ToString().PadLeft(3);
	Console.WriteLine(row);
}
Console.WriteLine("Next scene: " + EngineHost.ActiveScene);
PlayerPrefs.Save();
