/*
 * Builds the ship arrangement scene in code: every object hangs under one root that stays inactive
 * until all of it is wired, then is switched on. The ShipPosController on ShipPos is the hub. The
 * params setter, the cell generator, each ship's DraggerChild and each highlight get a reference
 * to it, and its shipProps slots 1-10 receive the ship objects. Ship ids 1-10 index the lengths
 * table, the era masks built by Ships and shipProps alike, so all three share that numbering.
 */
using System;
using UnityEngine;

/// <summary>
/// The ship arrangement scene (04_Pos) as Unity loads it: the objects its scripts need, fields wired.
/// Each ship slot sits on the grid's centre and holds the Dragger handle and the ship (DraggerChild,
/// with its ShipSubScript highlight) side by side, both starting on the dock right of the grid.
/// </summary>
public static class ArrangementScene {
	// The grid widget: every era's cell counts divide it (9x6, 10x7, 12x8).
	public const int GridWidth = 720, GridHeight = 504;
	/// <summary>
	/// Cells per ship id, with slot 0 unused: ids 1-4 take one cell, 5-7 two, 8-9 three and 10
	/// four, the same counts as ShipPosController.Length.
	/// </summary>
	static readonly int[] lengths = { 0, 1, 1, 1, 1, 2, 2, 2, 3, 3, 4 };

	public static void Build() {
		GameObject root = new GameObject("UI Root");
		root.SetActive(false);
		Child(root, "Back", typeof(UISprite), typeof(backStartExit));

		GameObject control = Child(root, "ShipPos", typeof(ShipPosController), typeof(ShipPosParamsSetter));
		ShipPosController controller = control.GetComponent<ShipPosController>();
		ShipPosParamsSetter setter = control.GetComponent<ShipPosParamsSetter>();
		setter.controller = controller;
		// Masks are indexed by ship id. Antique gets three one-cell ships, two two-cell ships and
		// one three-cell ship. Medieval adds the second three-cell ship, id 9, and modern has all
		// ten.
		setter.activeShipsAntique = Ships(1, 2, 3, 5, 6, 8);
		setter.activeShipsMedieval = Ships(1, 2, 3, 5, 6, 8, 9);
		setter.activeShipsModern = Ships(1, 2, 3, 4, 5, 6, 7, 8, 9, 10);

		GameObject gridObj = Child(root, "Grid", typeof(UITexture), typeof(CellGeneratorBase));
		UITexture grid = gridObj.GetComponent<UITexture>();
		grid.width = GridWidth;
		grid.height = GridHeight;
		CellGeneratorBase cells = gridObj.GetComponent<CellGeneratorBase>();
		cells.controller = controller;
		cells.parent = gridObj.transform;
		cells.donor = Child(gridObj, "Cell", typeof(UISprite)).GetComponent<UISprite>();
		for (int i = 0; i < 4; i++) {
			cells.corners[i] = Child(gridObj, "Corner" + i).transform;
			// The corners go round from bottom-left: 0 at (-360, -252), 1 at (360, -252), 2 at
			// (360, 252) and 3 at (-360, 252), the grid's edges around its centre.
			cells.corners[i].localPosition = new Vector3((i == 1 || i == 2 ? 0.5f : -0.5f) * GridWidth, (i < 2 ? -0.5f : 0.5f) * GridHeight, 0f);
		}

		ShipSubProperties colors = new ShipSubProperties { rightColor = Color.green, wrongColor = Color.red };
		controller.shipProps[0] = new ShipPosProperties();
		for (int i = 1; i < 11; i++) {
			GameObject slot = Child(root, "Ship" + i);
			// Ships stack 45 units apart in a column at x 480, which is right of the grid's edge
			// at 360: ship 1 sits at y 225 and ship 10 at y -180.
			Vector3 dock = new Vector3(480f, 225f - 45f * (i - 1), 0f);
			GameObject handle = Child(slot, "Dragger" + i, typeof(Dragger));
			handle.transform.localPosition = dock;
			GameObject sprite = Child(slot, "Sprite" + i, typeof(UISprite), typeof(DraggerChild));
			sprite.transform.localPosition = dock;
			DraggerChild ship = sprite.GetComponent<DraggerChild>();
			ship.controller = controller;
			ship.grid = grid;
			ship.draggerTransform = handle.transform;
			ship.shipId = i;
			ShipSubScript highlight = Child(sprite, "Highlight" + i, typeof(UIWidget), typeof(BoxCollider2D), typeof(ShipSubScript)).GetComponent<ShipSubScript>();
			highlight.controller = controller;
			highlight.ship = ship;
			highlight.grid = grid;
			highlight.grade = lengths[i];
			highlight.antiqueColors = highlight.medievalColors = highlight.modernColors = colors;
			// The controller reads each DraggerChild off shipObj, so this must be the sprite and
			// not the slot.
			controller.shipProps[i] = new ShipPosProperties { shipObj = sprite };
		}

		GameObject random = Child(root, "RandomButton", typeof(UISprite), typeof(RandomButClick), typeof(RandomAnim), typeof(RandomButtonViewController));
		RandomButtonViewController randomView = random.GetComponent<RandomButtonViewController>();
		randomView.randomButtonTexture = random.GetComponent<UISprite>();
		randomView.normalTexName = "random";
		randomView.readyTexName = "random_ready";
		GameObject play = Child(root, "PlayButton", typeof(UISprite), typeof(BoxCollider), typeof(PlayButClick));
		Child(root, "PlayButtonView", typeof(PlayButtonViewController)).GetComponent<PlayButtonViewController>().playButton = play;
		Child(root, "FleetLabel", typeof(UILabel), typeof(ArrangeShipsText), typeof(FleetLabelVisibility));
		GameObject wait = Child(root, "WaitView", typeof(WaitingOpponentViewController));
		wait.GetComponent<WaitingOpponentViewController>().waitRoot = Child(wait, "WaitPanel", typeof(UILabel));

		root.SetActive(true);
	}

	static bool[] Ships(params int[] ids) {
		bool[] active = new bool[11];
		// An id above 10 throws, and a repeated id only sets the same flag again.
		foreach (int id in ids) active[id] = true;
		return active;
	}

	// Components are added under the inactive root, so they wake with their fields set, as a scene loads.
	internal static GameObject Child(GameObject parent, string name, params Type[] types) {
		GameObject go = new GameObject(name);
		// Passing false keeps the new object's default local transform under the parent, so the
		// positions set afterwards are relative to that parent.
		go.transform.SetParent(parent.transform, false);
		foreach (Type type in types) go.AddComponent(type);
		return go;
	}
}
