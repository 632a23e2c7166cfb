using UnityEngine;
using System.Collections;

/// <summary>
/// The fleet of the arrangement scene. ShipPosParamsSetter gives it the grid size and the era's
/// ships; it lays the fleet out at random, keeps the flags the buttons and the label watch, and on
/// Play stores the layout for the game. A ship's place is its DraggerChild's local position: the
/// middle of its cells in the grid's units, the grid centred on 0, turned 90 degrees when vertical.
/// Column 0 is the left one and row 0 the bottom one, as in DraggerChild's tables.
/// </summary>
public class ShipPosController : MonoBehaviour
{
	/// <summary>
	/// [column, row]: the id of the ship on the cell, 0 for water.
	/// </summary>
	public static int[,]			playerShips;
	public static int[,]			enemyShips;
	/// <summary>
	/// Indexed by ship id; slot 0 is unused.
	/// </summary>
	public static Vector3[]			playerPos;
	public static Vector3[]			enemyPos;
	public static Quaternion[]		playerRot;
	public static Quaternion[]		enemyRot;

	/// <summary>
	/// onDesk: every ship of the era is on the grid. isReady: and no two of them touch.
	/// </summary>
	public static bool				isReady;
	public static bool				onDesk;

	/// <summary>
	/// True while the fleet is laid out at random; DraggerChild leaves its ship alone meanwhile.
	/// </summary>
	public static event GameEventManager.BoolDelegate shuffle;

	public int						horizontalCellCount;
	public int						verticalCellCount;
	public ShipPosProperties[]		shipProps = new ShipPosProperties[11];

	/// <summary>
	/// An even count has no middle cell, so DraggerChild shifts its tables by half a cell.
	/// </summary>
	public bool multX { get { return horizontalCellCount % 2 == 0; } }
	public bool multY { get { return verticalCellCount % 2 == 0; } }

	void Awake ()
	{
		isReady = false;
		onDesk = false;
	}

	void Start ()
	{
		for (int i = 1; i < 11; i++)
			shipProps[i].shipObj.SetActive (shipProps[i].active);
	}

	void OnEnable ()
	{
		GameEventManager.randomButClick += RandomPlace;
		GameEventManager.playButClick += PlayClick;
	}

	void OnDisable ()
	{
		GameEventManager.randomButClick -= RandomPlace;
		GameEventManager.playButClick -= PlayClick;
	}

	/// <summary>
	/// Runs after DraggerChild has snapped the ships. A dragger not held goes back onto its ship, so
	/// one dropped off the grid is on the dock again with its ship.
	/// </summary>
	void Update ()
	{
		bool desk = true, apart = true;
		for (int i = 1; i < 11; i++)
		{
			if (!shipProps[i].active) continue;
			DraggerChild ship = Ship (i);
			if (!ship.draggerTransform.GetComponent<Dragger> ().locked)
				ship.draggerTransform.localPosition = ship.transform.localPosition;

			int x, y, w, h;
			Cells (i, out x, out y, out w, out h);
			desk &= x >= 0 && y >= 0 && x + w <= horizontalCellCount && y + h <= verticalCellCount;
			for (int j = 1; j < i; j++)
				if (shipProps[j].active && Touching (i, j)) apart = false;
		}
		onDesk = desk;
		isReady = desk && apart;
	}

	/// <summary>
	/// Longest ships first, each at a random free place that touches no ship laid before it; a ship
	/// that finds none in 100 tries starts the layout over.
	/// </summary>
	void RandomPlace ()
	{
		if (shuffle != null) shuffle (true);

		int c = horizontalCellCount, r = verticalCellCount;
		int[] px = new int[11], py = new int[11];
		bool[] ph = new bool[11];
		bool laid = false;
		while (!laid)
		{
			laid = true;
			int[,] board = new int[c, r];
			for (int i = 10; i > 0 && laid; i--)
			{
				if (!shipProps[i].active) continue;
				laid = false;
				for (int t = 0; t < 100 && !laid; t++)
				{
					ph[i] = Random.value < 0.5f;
					int w = ph[i] ? Length (i) : 1, h = ph[i] ? 1 : Length (i);
					px[i] = Random.Range (0, c - w + 1);
					py[i] = Random.Range (0, r - h + 1);
					laid = Free (board, px[i] - 1, py[i] - 1, px[i] + w, py[i] + h);
					if (laid) Fill (board, px[i], py[i], px[i] + w - 1, py[i] + h - 1, i);
				}
			}
		}

		for (int i = 1; i < 11; i++)
		{
			if (!shipProps[i].active) continue;
			DraggerChild ship = Ship (i);
			int w = ph[i] ? Length (i) : 1, h = ph[i] ? 1 : Length (i);
			ship.horizontal = ph[i];
			ship.transform.localRotation = ph[i] ? Quaternion.identity : Quaternion.Euler (0f, 0f, 90f);
			// DraggerChild snaps to the cell at or below the dragger; a quarter cell past the middle
			// keeps rounding off the cell before.
			ship.draggerTransform.localPosition = new Vector3 ((px[i] + (w - c) / 2f + 0.25f) * CellWidth (ship),
				(py[i] + (h - r) / 2f + 0.25f) * CellHeight (ship), 0f);
		}

		if (shuffle != null) shuffle (false);
	}

	void PlayClick ()
	{
		playerShips = new int[horizontalCellCount, verticalCellCount];
		playerPos = new Vector3[11];
		playerRot = new Quaternion[11];
		for (int i = 1; i < 11; i++)
		{
			if (!shipProps[i].active) continue;
			Transform ship = Ship (i).transform;
			playerPos[i] = ship.localPosition;
			playerRot[i] = ship.localRotation;
			int x, y, w, h;
			Cells (i, out x, out y, out w, out h);
			Fill (playerShips, x, y, x + w - 1, y + h - 1, i);
		}

		if (AppInfo.IsSinglePlayerMode ())
			AppInfo.LoadScene (Scenes.Game);
		else
			StartCoroutine (IEGoToGame ());
	}

	/// <summary>
	/// Online, the game scene follows once DataIOController has both layouts across.
	/// </summary>
	IEnumerator IEGoToGame ()
	{
		while (!DataIOController.goToGame)
			yield return null;
		AppInfo.LoadScene (Scenes.Game);
	}

	DraggerChild Ship (int id)
	{
		return shipProps[id].shipObj.GetComponent<DraggerChild> ();
	}

	/// <summary>
	/// Cells by ship id as DraggerChild counts them: 1-4 one, 5-7 two, 8-9 three, 10 four.
	/// </summary>
	static int Length (int id)
	{
		return id < 5 ? 1 : id < 8 ? 2 : id < 10 ? 3 : 4;
	}

	float CellWidth (DraggerChild ship)
	{
		return ship.grid.width / (float)horizontalCellCount;
	}

	float CellHeight (DraggerChild ship)
	{
		return ship.grid.height / (float)verticalCellCount;
	}

	/// <summary>
	/// The cells the ship covers where DraggerChild shows it: columns x to x + w - 1, rows y to
	/// y + h - 1.
	/// </summary>
	void Cells (int id, out int x, out int y, out int w, out int h)
	{
		DraggerChild ship = Ship (id);
		w = ship.horizontal ? Length (id) : 1;
		h = ship.horizontal ? 1 : Length (id);
		Vector3 p = ship.transform.localPosition;
		x = Mathf.RoundToInt (p.x / CellWidth (ship) + (horizontalCellCount - w) / 2f);
		y = Mathf.RoundToInt (p.y / CellHeight (ship) + (verticalCellCount - h) / 2f);
	}

	/// <summary>
	/// Ships touch when they are less than a cell apart, corners included.
	/// </summary>
	bool Touching (int a, int b)
	{
		int ax, ay, aw, ah, bx, by, bw, bh;
		Cells (a, out ax, out ay, out aw, out ah);
		Cells (b, out bx, out by, out bw, out bh);
		return ax <= bx + bw && bx <= ax + aw && ay <= by + bh && by <= ay + ah;
	}

	static bool Free (int[,] board, int x0, int y0, int x1, int y1)
	{
		for (int x = Mathf.Max (x0, 0); x <= Mathf.Min (x1, board.GetLength (0) - 1); x++)
			for (int y = Mathf.Max (y0, 0); y <= Mathf.Min (y1, board.GetLength (1) - 1); y++)
				if (board[x, y] != 0) return false;
		return true;
	}

	static void Fill (int[,] board, int x0, int y0, int x1, int y1, int id)
	{
		for (int x = x0; x <= x1; x++)
			for (int y = y0; y <= y1; y++)
				board[x, y] = id;
	}
}
