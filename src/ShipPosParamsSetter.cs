/*
 * In Awake, sets up the ship placement controller for the current epoch: the grid size, which ship
 * slots are active, and position shifts for the ship objects. In debug mode it first overwrites
 * the stored level with debugLevel. The activity of each slot is also recorded through AppInfo.
 */
using UnityEngine;

public class ShipPosParamsSetter : MonoBehaviour
{

	public ShipPosController	controller;

	public bool					debugMode = false;
	public bool[]				activeShipsAntique = new bool[11];
	public bool[]				activeShipsMedieval = new bool[11];
	public bool[]				activeShipsModern = new bool[11];

	public int					debugLevel = 1;

	void Awake ()
	{
		// All-false default; for any epoch outside 1 to 3 it is kept, along with a 0 by 0 grid.
		bool[]	activeShips = new bool[11];
		int horizontal = 0;
		int vertical = 0;

		if (debugMode)
		{
			AppInfo.SetLevel (debugLevel);
		}

		int epoch = AppInfo.GetLevel ();

		switch (epoch)
		{
		case 1:
			horizontal = 9;
			vertical = 6;
			activeShips = activeShipsAntique;
			break;

		case 2:
			horizontal = 10;
			vertical = 7;
			activeShips = activeShipsMedieval;
			break;

		case 3:
			horizontal = 12;
			vertical = 8;
			activeShips = activeShipsModern;
			break;
		}

		controller.horizontalCellCount = horizontal;
		controller.verticalCellCount = vertical;

		// Covers slots 1 to 10 and never reads index 0, so the arrays and controller.shipProps
		// need at least 11 entries. Offsets are added to the current positions, so they assume the
		// scene's authored layout.
		for (int i = 1; i < 11; i++) 
		{
			controller.shipProps[i].active = activeShips[i]; 

											
			// Medieval: ships 1 to 7 move right 60 (ship 1 nets 40, ship 3 nets 80), ships 8 to 10
			// move down 100, then every ship moves up 50, so ship 8 ends 50 lower. Epoch 3 gets no
			// shifts.
			if (epoch == 2)
			{
				if (i < 8)
				{
					controller.shipProps[i].shipObj.transform.localPosition += new Vector3 (60, 0, 0);
					switch (i)
					{
					case 1:
						controller.shipProps[i].shipObj.transform.localPosition += new Vector3 (-20, 0, 0);
						break;

					case 3:
						controller.shipProps[i].shipObj.transform.localPosition += new Vector3 (20, 0, 0);
						break;
					}

				} else {
					controller.shipProps[i].shipObj.transform.localPosition += new Vector3 (0, -100, 0);
				}

				controller.shipProps[i].shipObj.transform.localPosition += new Vector3 (0, 50, 0);
			} else
			if (epoch == 1)
			{
				// Antique: ships 1 to 7 move right 60. Ships 5 to 7 also move up 80, while ships 1
				// to 4 move up 40, with ship 1 netting 30 right and ship 3 netting 90 right. Ships
				// 8 to 10 stay put.
				if (i < 8)
				{
					controller.shipProps[i].shipObj.transform.localPosition += new Vector3 (60, 0, 0);

					if (i > 4)
					{
						controller.shipProps[i].shipObj.transform.localPosition += new Vector3 (0, 80, 0);
					} else{
						switch (i)
						{
						case 1:
							controller.shipProps[i].shipObj.transform.localPosition += new Vector3 (-30, 0, 0);
							break;
							
						case 3:
							controller.shipProps[i].shipObj.transform.localPosition += new Vector3 (30, 0, 0);
							break;
						}
						
						controller.shipProps[i].shipObj.transform.localPosition += new Vector3 (0, 40, 0);
					}
				}
			}

			SetShipActivity (i, activeShips [i]);
		
		}
	}

	/// <summary>
	/// Records one slot's in-game state in AppInfo.
	/// </summary>
	void SetShipActivity (int id, bool active)
	{
		if (active)
		{
			AppInfo.SetShipActiveInGame (id);
		} else {
			AppInfo.SetShipInactiveInGame (id);
		}
	}

}
