/*
 * The arrangement scene is built through the scene loader, then the ships' handles and the scene's
 * buttons are dragged and tapped by name, and positions, highlight colours and sizes and what
 * ShipPosController stores for the game scene are read back. Load runs first in each test: it sets
 * the era, registers both scenes and finds the controller. DragTo takes its targets as local
 * positions, and lengths gives each ship's cell count by id.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The ship arrangement scene (04_Pos), as the start builds it. Grid 720 x 504: era 1 has 9 x 6 cells of
// 80 x 84, era 2 10 x 7 of 72, era 3 12 x 8 of 60 x 63.
public class ArrangementTests : EngineTest {
	/// <summary>
	/// Cells per ship, by id 1 to 10; index 0 is unused.
	/// </summary>
	static readonly int[] lengths = { 0, 1, 1, 1, 1, 2, 2, 2, 3, 3, 4 };

	static ShipPosController Load(int era) {
		AppInfo.SetLevel(era);
		EngineHost.RegisterScene("04_Pos", ArrangementScene.Build);
		// An empty game scene, so that Play has a scene to load.
		EngineHost.RegisterScene("05_Game", () => { });
		EngineHost.LoadScene("04_Pos");
		EngineHost.Frame();
		return GameObject.Find("ShipPos").GetComponent<ShipPosController>();
	}

	static DraggerChild Ship(int id) {
		return GameObject.Find("Sprite" + id).GetComponent<DraggerChild>();
	}

	static UIWidget Highlight(int id) {
		return GameObject.Find("Highlight" + id).GetComponent<UIWidget>();
	}

	static void Tap(string name) {
		EngineHost.Tap(GameObject.Find(name));
		EngineHost.Run(0.5f);
	}

	static void DragTo(int id, Vector2 target) {
		GameObject handle = GameObject.Find("Dragger" + id);
		// The drag moves by target minus the handle's local position, so target is where the
		// handle is let go; the two frames let the drop settle.
		EngineHost.Drag(handle, target - (Vector2)handle.transform.localPosition);
		EngineHost.Frame(2);
	}

	[Fact]
	public void ByHandAShipSnapsTurnsShowsTouchingAndGoesBackToTheDock() {
		Load(1);
		DraggerChild ship = Ship(5);
		Vector3 dock = ship.transform.localPosition;
		DragTo(5, new Vector2(-50, -22));
		Assert.Equal(new Vector3(-120, -42, 0), ship.transform.localPosition);
		Tap("Dragger5");
		Assert.False(ship.horizontal);
		// Turned upright, the two-cell ship moves onto a column centre (-160, with 80-wide columns
		// from -360) and a row boundary (-84), so it covers two rows.
		Assert.Equal(new Vector3(-160, -84, 0), ship.transform.localPosition);
		DragTo(5, new Vector2(600, 0));
		// Dropped far off the grid it goes back to where it started and lies flat again.
		Assert.Equal(dock, ship.transform.localPosition);
		Assert.True(ship.horizontal);

		Tap("RandomButton");
		Assert.True(ShipPosController.isReady);
		Vector3 two = Ship(2).transform.localPosition;
		// Ship 1 lands one 80-wide cell from ship 2, toward the grid's middle and 10 off on each
		// axis; touching counts as a clash, so both highlights turn red and the layout is no
		// longer ready.
		DragTo(1, two + new Vector3((two.x > 0 ? -80 : 80) + 10, 10, 0));
		Assert.Equal(Color.red, Highlight(1).color);
		Assert.Equal(Color.red, Highlight(2).color);
		Assert.False(ShipPosController.isReady);
	}

	[Fact]
	public void RandomPutsEveryShipOfTheEraOnTheGridApartAndShowsPlay() {
		Load(3);
		Assert.False(ShipPosController.onDesk);
		Tap("RandomButton");
		// In era 3 all ten ships are placed, each visible and clear of the others.
		for (int id = 1; id < 11; id++) {
			ShipSubScript highlight = GameObject.Find("Highlight" + id).GetComponent<ShipSubScript>();
			Assert.True(highlight.isVisible);
			Assert.False(highlight.inCollision);
		}
		Assert.True(ShipPosController.isReady && ShipPosController.onDesk);
		Assert.Equal(Vector3.one, GameObject.Find("PlayButton").transform.localScale);
	}

	[Fact]
	public void PlayHidesTheControlsStoresTheLayoutAndLoadsTheGame() {
		Load(2);
		Tap("RandomButton");
		EngineHost.Tap(GameObject.Find("PlayButton"));
		Assert.Equal(Vector3.zero, GameObject.Find("PlayButton").transform.localScale);
		Assert.Equal(Vector3.zero, GameObject.Find("RandomButton").transform.localScale);
		// playerShips is indexed [column, row], 10 by 7 in era 2, so cell k of 0..69 is column k /
		// 7 and row k % 7.
		int[,] board = ShipPosController.playerShips;
		foreach (int id in new[] { 1, 2, 3, 5, 6, 8, 9 }) {
			int[] cells = Enumerable.Range(0, 70).Where(k => board[k / 7, k % 7] == id).ToArray();
			Assert.Equal(lengths[id], cells.Length);
			Assert.Equal(Ship(id).transform.localPosition, ShipPosController.playerPos[id]);
			Assert.Equal(Ship(id).transform.localRotation, ShipPosController.playerRot[id]);
			// A ship's stored centre is its cells' average measured from the grid middle: x =
			// (column - 4.5) * 72, y = (row - 3) * 72, so a one-cell ship at column 0, row 0 sits
			// at (-324, -216).
			Assert.Equal((cells.Average(k => k / 7) - 4.5) * 72, ShipPosController.playerPos[id].x, 2);
			Assert.Equal((cells.Average(k => k % 7) - 3) * 72, ShipPosController.playerPos[id].y, 2);
		}
		// Seven ships: three of 1 cell, two of 2 and two of 3, 13 cells in all.
		Assert.Equal(3 + 4 + 6, board.Cast<int>().Count(c => c != 0));
		Assert.True(EngineHost.RunUntil(() => EngineHost.ActiveScene == "05_Game"));
	}

	[Fact]
	public void OnlinePlayShowsTheWaitingViewAndStaysForTheOpponent() {
		AppInfo.SetGameMode(GameMode.Online);
		Load(1);
		Tap("RandomButton");
		Tap("PlayButton");
		Assert.Equal(Vector3.one, GameObject.Find("WaitPanel").transform.localScale);
		EngineHost.Run(2f);
		// Online, Play leaves the scene in place after two seconds, waiting.
		Assert.Equal("04_Pos", EngineHost.ActiveScene);
	}

	[Theory]
	[InlineData(1, 9, 6, new[] { 1, 2, 3, 5, 6, 8 })]
	[InlineData(2, 10, 7, new[] { 1, 2, 3, 5, 6, 8, 9 })]
	[InlineData(3, 12, 8, new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 })]
	public void EachEraHasItsGridCellsAndShips(int era, int columns, int rows, int[] ships) {
		ShipPosController controller = Load(era);
		Assert.Equal((columns, rows), (controller.horizontalCellCount, controller.verticalCellCount));
		// Cells are named column * 100 + row, both from 1, columns outermost: in era 1 the first
		// are 101 to 106, then 201; children of Grid whose names start with a non-digit are left
		// out.
		var names = from i in Enumerable.Range(1, columns) from j in Enumerable.Range(1, rows) select (i * 100 + j).ToString();
		Assert.Equal(names, GameObject.Find("Grid").transform.Cast<Transform>().Select(t => t.name).Where(n => char.IsDigit(n[0])));
		for (int id = 1; id < 11; id++) {
			Assert.Equal(ships.Contains(id), controller.shipProps[id].shipObj.activeSelf);
			Assert.Equal(ships.Contains(id), AppInfo.IsShipActiveInGame(id));
		}
	}

	// Dropped past the bottom-left and the top-right corner a ship snaps to the corner cells and its
	// highlight loses the margin there; a cell in from the corner it has the margin all round.
	[Theory]
	[InlineData(1, false)]
	[InlineData(1, true)]
	[InlineData(5, false)]
	[InlineData(5, true)]
	[InlineData(8, false)]
	[InlineData(8, true)]
	[InlineData(10, false)]
	[InlineData(10, true)]
	public void ShipsOfEveryLengthSnapToTheEdgesAndTheHighlightStopsThere(int id, bool vertical) {
		Load(3);
		// Cell size along the ship and across it: a vertical ship runs along the 63-high rows.
		int l = lengths[id], along = vertical ? 63 : 60, across = vertical ? 60 : 63;
		// Centre of a ship touching the top-right corner; for a horizontal four-cell ship (12 - 4)
		// * 30 = 240 and (8 - 1) * 31.5 = 220.5, half a ship and half a cell in from 360 and 252.
		Vector2 corner = new Vector2((12 - (vertical ? 1 : l)) * 30f, (8 - (vertical ? l : 1)) * 31.5f);
		Transform ship = Ship(id).transform;
		UIWidget highlight = Highlight(id);
		DragTo(id, -corner - new Vector2(60, 63));
		if (vertical) {
			Tap("Dragger" + id);
			// Turning moves the ship, so it is dragged to the corner again.
			DragTo(id, -corner - new Vector2(60, 63));
		}
		Assert.Equal(-corner, (Vector2)ship.localPosition);
		// At a corner the one-cell margin shows on the inner side only: l + 1 cells along and 2
		// across, so 300 by 126 for a horizontal four-cell ship.
		Assert.Equal(((l + 1) * along, 2 * across), (highlight.width, highlight.height));

		DragTo(id, corner + new Vector2(30, 63));
		Assert.Equal(corner, (Vector2)ship.localPosition);
		Assert.Equal(((l + 1) * along, 2 * across), (highlight.width, highlight.height));

		DragTo(id, corner - new Vector2(45, 47));
		// Dropped about a cell in, the ship snaps a whole cell (60, 63) in and the margin goes all
		// round: l + 2 by 3 cells.
		Assert.Equal(corner - new Vector2(60, 63), (Vector2)ship.localPosition);
		Assert.Equal(((l + 2) * along, 3 * across), (highlight.width, highlight.height));
	}
}
