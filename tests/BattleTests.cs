/*
 * Drives the battle scene's components directly: the ships controller for placement, damage and
 * sinking, the splash and explosion effects, the quarter picker used by intelligence, the gold
 * indicator, ship icons and enemy labels. Helper builders create each piece inactive, fill its
 * fields and activate it. Fleet also stores the level and the active ship ids in AppInfo first, so
 * the controller can read them. Tests pass state between pieces through AppInfo, GameEventManager
 * events and static listeners, and each listener a test adds is removed in a finally block.
 */
using UnityEngine;
using Xunit;

// The game scene's parts, called as the battle controller (not in src) calls them.
public class BattleTests : EngineTest {
	// A board: the 3D root and the ten ships under the grid, the era's active ships stored as the
	// arrangement scene stores them, placed at (x, y) by ship id.
	static ShipsController Fleet(int level, int[] active, params Vector2[] at) {
		// The level and active ids are stored before the grid is activated and placed, so both
		// steps can read them.
		AppInfo.SetLevel(level);
		foreach (int id in active) AppInfo.SetShipActiveInGame(id);
		GameObject grid = Inactive("Grid");
		ShipsController fleet = grid.AddComponent<ShipsController>();
		fleet.root3D = new GameObject("3D").transform;
		fleet.gridTransform = grid.transform;
		// There are eleven slots so ship ids 1 to 10 index directly; slot 0 keeps a null transform
		// and is never created.
		fleet.ships = new Transform[11];
		Vector3[] positions = new Vector3[11];
		Quaternion[] rotations = new Quaternion[11];
		for (int i = 1; i < 11; i++) {
			fleet.ships[i] = new GameObject("Ship " + i).transform;
			fleet.ships[i].SetParent(grid.transform, false);
			// Positions come from the params list by id, so at[0] is never used and ids past its
			// end sit at the origin. For example, Fleet(2, ids, zero, (-2,1), (1,1)) puts ship 1
			// at (-2,1,0), ship 2 at (1,1,0) and ships 3 to 10 at zero.
			positions[i] = i < at.Length ? (Vector3)at[i] : Vector3.zero;
			rotations[i] = Quaternion.identity;
		}
		// Activated before SetShipsLocations, so the controller has started before it is asked to
		// place the ships.
		grid.SetActive(true);
		fleet.SetShipsLocations(positions, rotations);
		return fleet;
	}

	/// <summary>
	/// Creates a music player and a sound player and advances one frame so both have started; the
	/// sound source is returned so tests can count the clips it played.
	/// </summary>
	static AudioSource Sounds() {
		new GameObject("Music", typeof(AudioSource), typeof(MusicPlay));
		GameObject sounds = new GameObject("Sounds", typeof(AudioSource), typeof(SoundPlay));
		EngineHost.Frame();
		return sounds.GetComponent<AudioSource>();
	}

	/// <summary>
	/// Both effect controllers get two splash sprites and the given prefix; tests expect sprite
	/// names built from that prefix and a frame number, such as splash1 at start and explosion10
	/// later.
	/// </summary>
	static T Effects<T>(string prefix) where T : FXController {
		GameObject go = Inactive(prefix);
		T fx = go.AddComponent<T>();
		fx.prefix = prefix;
		fx.splashes = new[] { new GameObject("a").AddComponent<UISprite>(), new GameObject("b").AddComponent<UISprite>() };
		go.SetActive(true);
		return fx;
	}

	static UILabel Label<T>() where T : MonoBehaviour {
		return new GameObject(typeof(T).Name, typeof(UILabel), typeof(T)).GetComponent<UILabel>();
	}

	/// <summary>
	/// Uses Vector3's == operator, which in UnityEngine compares within a small tolerance, so float
	/// noise in computed positions does not fail the check.
	/// </summary>
	static void Near(Vector3 want, Vector3 got) {
		Assert.True(want == got, want + " != " + got);
	}

	[Fact]
	public void ShipsArePlacedDamagedAndSunkTheirErasWayCountingTheFleetDown() {
		// Seven of the ten ids are active for level 2; ids 4, 7 and 10 are left out, which is why
		// ship 4 is expected hidden and the count starts at 7.
		int[] medieval = { 1, 2, 3, 5, 6, 8, 9 };
		ShipsController fleet = Fleet(2, medieval, Vector2.zero, new Vector2(-2, 1), new Vector2(1, 1));
		Sounds();
		Near(new Vector3(-2 * 1.2727273f, 1.2278309f, 0), fleet.ships[1].localPosition);
		Assert.Equal(1.0909f, fleet.ships[2].localScale.x, 3);
		Assert.False(fleet.ships[4].gameObject.activeSelf);
		Assert.True(fleet.ships[5].gameObject.activeSelf);
		Assert.Equal(7, fleet.shipsCount);

		// A ship with id 8 takes three hits to sink: after two it is still alive.
		fleet.DamageShip(8);
		fleet.DamageShip(8);
		Assert.False(fleet.IsShipKilled(8));
		fleet.DamageShip(8);
		Assert.True(fleet.IsShipKilled(8));
		// Every active ship except 2 is damaged until killed, leaving ship 2 as the only survivor;
		// each inner loop ends only when IsShipKilled turns true.
		foreach (int id in medieval) {
			while (id != 2 && !fleet.IsShipKilled(id)) fleet.DamageShip(id);
		}
		// With ship 2 the only live ship, the free position is expected to be its world position.
		Assert.Equal(fleet.ships[2].position, fleet.GetFreeShipPos());

		int noAds = 0;
		GameEventManager.Alert heard = () => noAds++;
		GameEventManager.showNoadsWindow += heard;
		try {
			// Ship 8 is hidden first, to show that KillShip reactivates the sunk ship's object.
			fleet.ships[8].gameObject.SetActive(false);
			fleet.KillShip(8);
			Assert.True(fleet.ships[8].gameObject.activeSelf);
			Assert.Equal(8, fleet.killedShipId);
			// The count drops by one per KillShip, from 7 to 6; the earlier DamageShip calls left
			// it unchanged even though they killed the ships.
			Assert.Equal(6, fleet.shipsCount);
			// After 0.8 s the sinking has spawned a clone under root3D whose first child is still
			// mostly opaque, and the music source's volume is checked at that moment.
			EngineHost.Run(0.8f);
			Transform holland = fleet.root3D.Find("Holland(Clone)");
			Assert.True(holland.GetChild(0).GetComponent<Renderer>().material.color.a > 0.1f);
			Assert.Equal(0.3f, MusicPlay.instance.GetComponent<AudioSource>().volume, 3);

			// Killing ship 1 is expected to raise showNoadsWindow exactly once, synchronously,
			// before any time is run.
			fleet.KillShip(1);
			Assert.Equal(1, noAds);
			// Eight seconds let the effects finish: root3D is emptied, ship 8 ends nearly flipped
			// about x, and ship 1 ends at local z 158.
			EngineHost.Run(8f);
			Assert.Equal(0, fleet.root3D.childCount);
			Assert.True(Quaternion.Angle(Quaternion.Euler(179, 0, 0), fleet.ships[8].localRotation) < 1);
			Assert.Equal(158f, fleet.ships[1].localPosition.z, 3);
		} finally {
			GameEventManager.showNoadsWindow -= heard;
		}
	}

	[Fact]
	public void TheAncientKrakenSplashesAndTheModernStrikerBombsTheShip() {
		Sounds();
		SplashController splashes = Effects<SplashController>("splash");
		ExplosionController explosions = Effects<ExplosionController>("explosion");
		// A level 1 fleet with only ship 8 active; the ship is turned 90 degrees about z before it
		// is sunk, and the first splash is then expected at (0, 0.09, 0.3).
		ShipsController ancient = Fleet(1, new[] { 8 });
		ancient.ships[8].localRotation = Quaternion.Euler(0, 0, 90);
		ancient.KillShip(8);
		EngineHost.Run(1.1f);
		Near(new Vector3(0, 0.09f, 0.3f), splashes.splashes[0].transform.position);
		// The level 1 sinking is expected to use splashes only, so the explosion sprites still
		// have no name.
		Assert.Null(explosions.splashes[0].spriteName);

		// The striker is not wired to any field, so the code must find it by these object names;
		// it has to exist before the level 3 ship is killed.
		GameObject striker = new GameObject("AirStriker");
		new GameObject("ShadowStriker").transform.SetParent(striker.transform, false);
		ShipsController modern = Fleet(3, new[] { 10 });
		// The grid is moved to x = -5, so the bomb is expected near world x -4.9 rather than at
		// the origin.
		modern.transform.position = new Vector3(-5, 0, 0);
		modern.KillShip(10);
		EngineHost.Run(0.5f);
		// Half a second in, the striker is still on its way (between x -15 and -12) and nothing
		// has exploded yet.
		Assert.InRange(striker.transform.position.x, -15f, -12f);
		Assert.Null(explosions.splashes[0].spriteName);
		// Three more seconds take the striker past the ship, and the second explosion sprite shows
		// its tenth frame.
		EngineHost.Run(3f);
		Assert.True(striker.transform.position.x > -5.5f);
		Near(new Vector3(-4.9f, 0.09f, 0), explosions.splashes[1].transform.position);
		Assert.Equal("explosion10", explosions.splashes[1].spriteName);
	}

	[Fact]
	public void IntelligenceShowsTheQuartersAndTheTappedOneShowsItsLiveShips() {
		// Positions by id: ship 1 at (-2,1), ship 2 at (2,-1) and ship 5 at (-1,3); only ids 1, 2
		// and 5 are active.
		ShipsController fleet = Fleet(1, new[] { 1, 2, 5 }, Vector2.zero, new Vector2(-2, 1), new Vector2(2, -1), Vector2.zero, Vector2.zero, new Vector2(-1, 3));
		// All ships start hidden, then ship 5 takes two hits and stays afloat.
		fleet.SetVisibility(false, ShipsVisibilityMode.AllShips);
		fleet.DamageShip(5);
		fleet.DamageShip(5);
		GameObject go = Inactive("Quarters");
		QuarterManager manager = go.AddComponent<QuarterManager>();
		manager.label = Label<ChoosePartText>();
		// Slots 1 to 4 take the four quarter modes by casting their index; slot 0 is left empty.
		QuarterClick[] quarters = new QuarterClick[5];
		for (int i = 1; i < 5; i++) {
			quarters[i] = new GameObject("Quarter " + i, typeof(BoxCollider), typeof(UISprite), typeof(QuarterClick)).GetComponent<QuarterClick>();
			quarters[i].transform.SetParent(go.transform, false);
			quarters[i].quarter = (ShipsVisibilityMode)i;
		}
		go.SetActive(true);
		EngineHost.Frame();
		// The quarters start collapsed to zero scale until SendShowQuarters.
		Assert.Equal(Vector3.zero, quarters[1].transform.localScale);
		// The listener does what the battle controller does with a tapped quarter: it shows that
		// quarter's ships.
		QuarterClick.QListener show = quarter => fleet.SetVisibility(true, quarter);
		QuarterClick.qListener += show;
		try {
			GameEventManager.SendShowQuarters();
			Assert.Equal(1f, manager.label.alpha);
			// Two alpha readings 0.1 s apart are expected to differ, so the quarters keep
			// animating while they wait for a tap.
			EngineHost.Run(0.35f);
			float alpha = quarters[4].GetComponent<UISprite>().alpha;
			EngineHost.Run(0.1f);
			Assert.NotEqual(alpha, quarters[4].GetComponent<UISprite>().alpha);
			Assert.Equal(Vector3.one, quarters[4].transform.localScale);
			Assert.True(quarters[4].GetComponent<BoxCollider>().enabled);

			// Tapping quarter 1 is expected to collapse the others, disable the tapped one's
			// collider and fade the label out; of the three active ships, only ship 1 becomes
			// visible.
			EngineHost.Tap(quarters[1]);
			EngineHost.Run(1f);
			Assert.Equal(Vector3.one, quarters[1].transform.localScale);
			Assert.Equal(Vector3.zero, quarters[4].transform.localScale);
			Assert.False(quarters[1].GetComponent<BoxCollider>().enabled);
			Assert.Equal(1f, quarters[4].GetComponent<UISprite>().alpha);
			Assert.Equal(0f, manager.label.alpha);
			Assert.True(fleet.ships[1].gameObject.activeSelf);
			Assert.False(fleet.ships[2].gameObject.activeSelf);
			Assert.False(fleet.ships[5].gameObject.activeSelf);
		} finally {
			QuarterClick.qListener -= show;
		}
	}

	[Fact]
	public void EffectsPlayWhereSentGoldShowsOverItsShipAndASunkIconDims() {
		AudioSource sound = Sounds();
		SplashController splashes = Effects<SplashController>("splash");
		ExplosionController explosions = Effects<ExplosionController>("explosion");
		// The bool pair picks the offset pattern: (true, false) for splashes moves sprite 1 by 0.1
		// on x, and (false, true) for explosions moves it by 0.1 on z, both at height 0.09.
		GameEventManager.SendShowManySplashes(new Vector3(1, 0, 2), true, false);
		GameEventManager.SendShowManyExplosions(new Vector3(1, 0, 2), false, true);
		Near(new Vector3(1.1f, 0.09f, 2), splashes.splashes[1].transform.position);
		Near(new Vector3(1, 0.09f, 2.1f), explosions.splashes[1].transform.position);
		Assert.Equal("splash1", splashes.splashes[0].spriteName);
		EngineHost.Run(1.5f);
		Assert.Equal("splash10", splashes.splashes[0].spriteName);
		Assert.Equal(10, sound.played.Count);

		// After SetSuperbombSize the next explosion starts at three times scale and is back to one
		// after 1.5 s.
		explosions.SetSuperbombSize();
		GameEventManager.SendShowExplosion(new Vector3(3, 0, 3));
		Near(new Vector3(3, 0.09f, 3), explosions.splashes[0].transform.position);
		Assert.Equal(3 * Vector3.one, explosions.splashes[0].transform.localScale);
		EngineHost.Run(1.5f);
		Assert.Equal(Vector3.one, explosions.splashes[0].transform.localScale);
		// A single splash uses the first sprite, at the sent point with no offset.
		GameEventManager.SendShowSplash(new Vector3(5, 0, 5));
		Near(new Vector3(5, 0.09f, 5), splashes.splashes[0].transform.position);

		// Only at[3] is non-zero, so ship 3 sits at (2,2) and ship 1 at the origin.
		ShipsController fleet = Fleet(1, new[] { 1, 3 }, Vector2.zero, Vector2.zero, Vector2.zero, new Vector2(2, 2));
		GameObject go = Inactive("Gold 3");
		UILabel gold = go.AddComponent<UILabel>();
		go.AddComponent<ShipGoldIndicator>().enemyShipsController = fleet;
		go.GetComponent<ShipGoldIndicator>().shipId = 3;
		go.SetActive(true);
		Assert.Equal(0f, gold.alpha);
		// 0.2 s lets the indicator move onto ship 3's local position, still invisible until gold
		// is shown.
		EngineHost.Run(0.2f);
		Assert.Equal(fleet.ships[3].localPosition, go.transform.localPosition);
		// Gold for another ship id is ignored; only shipId 3 shows, formatted with a plus sign.
		GameEventManager.ShowShipGoldIndicator(1, 10);
		Assert.Equal(0f, gold.alpha);
		GameEventManager.ShowShipGoldIndicator(3, 25);
		Assert.Equal("+25", gold.text);
		Assert.Equal(1f, gold.alpha);
		// Three seconds fade the label to zero while it drifts to local z -400.
		EngineHost.Run(3f);
		Assert.Equal(0f, gold.alpha, 3);
		Assert.Equal(-400f, go.transform.localPosition.z, 3);

		GameObject icons = Inactive("Icons");
		ShipIconsViewController view = icons.AddComponent<ShipIconsViewController>();
		// Slots 1 to 3 are filled; after a frame, icon 2 is expected hidden, matching the active
		// set of 1 and 3 stored by Fleet.
		view.shipIcons = new UIWidget[4];
		for (int i = 1; i < 4; i++) view.shipIcons[i] = new GameObject("Icon " + i).AddComponent<UISprite>();
		icons.SetActive(true);
		EngineHost.Frame();
		Assert.False(view.shipIcons[2].gameObject.activeSelf);
		// DeactivateShip dims only that ship's icon, to alpha 0.2, and the others stay at 1.
		view.DeactivateShip(3);
		Assert.Equal(0.2f, view.shipIcons[3].alpha, 3);
		Assert.Equal(1f, view.shipIcons[1].alpha);
	}

	[Fact]
	public void TheEnemysLabelsShowTheBotOfflineAndTheOpponentOnline() {
		GameObject names = Inactive("Names");
		// The name list holds a single name, so the generated bot name can only be that entry.
		names.AddComponent<NameGenerator>().textAsset = new TextAsset("Blackbeard");
		names.SetActive(true);
		AppInfo.SetPlayerName("Nemo");
		// Offline, the enemy-ships label shows the generated name upper-cased, and the player
		// label shows the stored player name as written.
		UILabel enemyShips = Label<EnemyShipsText>(), playerShips = Label<PlayerShipsText>();
		EngineHost.Frame();
		Assert.Equal("BLACKBEARD", enemyShips.text);
		Assert.Equal("Nemo", playerShips.text);
		UILabel enemyName = Label<EnemyNameText>();
		EngineHost.Frame();
		Assert.Equal("Blackbeard", enemyName.text);

		// After the switch to online, new labels are made, and both enemy labels are expected to
		// show the stored enemy name unchanged.
		AppInfo.SetGameMode(GameMode.Online);
		AppInfo.SetEnemyName("Drake");
		enemyShips = Label<EnemyShipsText>();
		enemyName = Label<EnemyNameText>();
		EngineHost.Frame();
		Assert.Equal("Drake", enemyShips.text);
		Assert.Equal("Drake", enemyName.text);
	}
}
