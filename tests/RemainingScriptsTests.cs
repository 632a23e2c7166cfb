/*
 * Tests the smaller scripts, one fact each: equipping and swapping items, the pro-version
 * activator, falling snow, the red warning screen and the tools that change saved data. Slot
 * builds an item slot of any UIItemSlot type inactive with its label, lets the caller wire its
 * source through the callback before activation, and returns the label the fact reads.
 */
using UnityEngine;
using Xunit;

public class RemainingScriptsTests : EngineTest {
	static UILabel Slot<T>(string name, System.Action<T> wire) where T : UIItemSlot {
		GameObject go = Inactive(name);
		UILabel label = go.AddComponent<UILabel>();
		T slot = go.AddComponent<T>();
		slot.label = label;
		wire(slot);
		go.SetActive(true);
		return label;
	}

	[Fact]
	public void ItemsAreEquippedShownSwappedAndTheirModelHeldByTheAttachmentPoint() {
		InvDatabase db = new GameObject("Database").AddComponent<InvDatabase>();
		// Only item 7 has a level range and an attachment model; item 8 is the shield the random
		// equip may pick.
		db.items.Add(new InvBaseItem { id = 7, name = "Sword", slot = InvBaseItem.Slot.Weapon, maxItemLevel = 5, attachment = new GameObject("Sword model") });
		db.items.Add(new InvBaseItem { id = 8, name = "Buckler", slot = InvBaseItem.Slot.Shield });
		GameObject hero = Inactive("Hero");
		// ID 99 is not in the database; the fact expects 7 still equipped and EquipItems gone from
		// the hero afterwards.
		hero.AddComponent<EquipItems>().itemIDs = new[] { 99, 7 };
		// The hand is a child of the hero, so the weapon's attachment point places the model under
		// it at zero local position.
		GameObject hand = Inactive("Hand", hero.transform);
		hand.AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
		hand.SetActive(true);
		hero.SetActive(true);
		EngineHost.Frame();
		InvEquipment equipment = hero.GetComponent<InvEquipment>();
		// The level is rolled, so only its range 1 to maxItemLevel 5 is checked.
		Assert.InRange(equipment.GetItem(InvBaseItem.Slot.Weapon).itemLevel, 1, 5);
		Assert.True(hero.GetComponent<EquipItems>() == null);
		Assert.Equal("Sword model(Clone)", hand.transform.GetChild(0).name);
		Assert.Equal(Vector3.zero, hand.transform.GetChild(0).localPosition);

		UILabel weapon = Slot<UIEquipmentSlot>("Weapon slot", s => { s.equipment = equipment; s.slot = InvBaseItem.Slot.Weapon; });
		UIItemStorage bag = new GameObject("Bag").AddComponent<UIItemStorage>();
		UILabel bagSlot = Slot<UIStorageSlot>("Bag slot", s => s.storage = bag);
		EngineHost.Frame();
		Assert.Equal("Sword", weapon.text);
		// Tapping the weapon slot then the bag slot moves the sword into storage: the weapon label
		// empties and the hand holds no model.
		EngineHost.Tap(weapon.gameObject);
		EngineHost.Tap(bagSlot.gameObject);
		EngineHost.Frame();
		Assert.Equal("", weapon.text);
		Assert.Equal("Sword", bagSlot.text);
		Assert.Equal(0, hand.transform.childCount);

		GameObject button = Inactive("Random item");
		button.AddComponent<EquipRandomItem>().equipment = equipment;
		button.SetActive(true);
		EngineHost.Tap(button);
		// Exactly one of weapon and shield must be filled, expressed as a not-equal between the
		// two presence checks.
		Assert.True((equipment.GetItem(InvBaseItem.Slot.Weapon) != null) != (equipment.GetItem(InvBaseItem.Slot.Shield) != null));
	}

	[Fact]
	public void ProVersionTurnsAdsOffWaitsForThePluginLoadsItsSceneAndHidesProObjects() {
		GameObject banner = null;
		// The callback runs when "game" loads and creates the object the pro version should hide.
		EngineHost.RegisterScene("game", () => banner = new GameObject("Banner", typeof(ProVersionObjDisabler)));
		new GameObject("Pro", typeof(PROversionActivator));
		// Ads go off as soon as the activator exists; the scene loads one frame later and the
		// banner hides a frame after that.
		Assert.Equal(1, AppInfo.GetNoAds());
		Assert.NotEqual("game", EngineHost.ActiveScene);
		EngineHost.Frame();
		Assert.Equal("game", EngineHost.ActiveScene);
		EngineHost.Frame();
		Assert.False(banner.activeSelf);
	}

	[Fact]
	public void SnowFlakesFallAreRemovedBelowTheBorderAndStopWithTheSnow() {
		// The template flake sits under an inactive parent, so it stays out of the running scene
		// while copies are made from it.
		GameObject flake = Inactive("Flake", Inactive("Prefabs").transform);
		flake.AddComponent<SnowItem>();
		flake.AddComponent<ConstantForce>();
		flake.AddComponent<Rigidbody>();
		flake.tag = "snow";
		flake.SetActive(true);
		Snowing snowing = new GameObject("Snow").AddComponent<Snowing>();
		snowing.snowPrefab = flake;
		snowing.upBorder = new GameObject("Up");
		// The up border is at y 360 and the down border at the origin, which the fact treats as
		// the floor.
		snowing.upBorder.transform.localPosition = new Vector3(0f, 360f, 0f);
		snowing.downBorder = new GameObject("Down");
		Transform snow = snowing.transform;

		snowing.StartSnowing();
		Assert.Equal(40, snow.childCount);
		Transform high = null;
		for (int i = 0; i < snow.childCount; i++) {
			// Any flake above 100 serves to measure the fall.
			if (snow.GetChild(i).localPosition.y > 100f) high = snow.GetChild(i);
		}
		float y = high.localPosition.y;
		EngineHost.Run(1f);
		// In one second it must drop more than 4 units; no flake may be below 0, and a new one
		// near the top, above 355, must exist.
		Assert.True(high.localPosition.y < y - 4f);
		bool fresh = false;
		for (int i = 0; i < snow.childCount; i++) {
			Assert.True(snow.GetChild(i).localPosition.y >= 0f);
			fresh |= snow.GetChild(i).localPosition.y > 355f;
		}
		Assert.True(fresh);

		snowing.StopSnowing();
		EngineHost.Run(1f);
		// Once stopped, fallen flakes are not replaced, so one second later none are left.
		Assert.Equal(0, snow.childCount);
	}

	[Fact]
	public void TheRedScreenPulsesAndBlocksClicksUntilHidden() {
		GameObject go = Inactive("Red screen");
		RedScreenController red = go.AddComponent<RedScreenController>();
		red.sprite = new GameObject("Red", typeof(UISprite), typeof(BoxCollider)).GetComponent<UISprite>();
		red.bg = new GameObject("Back").AddComponent<UIPanel>();
		go.SetActive(true);
		BoxCollider blocker = red.sprite.GetComponent<BoxCollider>();
		// The collider starts off so the fact can see Show turn it on.
		blocker.enabled = false;

		// Nothing in the scripts calls these yet; they are run as a caller would.
		red.Show();
		EngineHost.Run(0.5f);
		Assert.True(red.sprite.alpha > 0f);
		Assert.True(blocker.enabled);
		Assert.Equal(1f, red.bg.alpha);
		red.Hide();
		EngineHost.Run(0.5f);
		Assert.Equal(0f, red.sprite.alpha);
		Assert.False(blocker.enabled);
		Assert.Equal(0f, red.bg.alpha);
	}

	[Fact]
	public void ToolsClearTheDataUnlockTheErasAndAddGold() {
		// The extra 50 is wiped by the cleaner, which is expected to bring gold back to 250.
		AppInfo.AddGold(50);
		new GameObject("Cleaner", typeof(PlayerPrefsCleaner));
		Assert.Equal(250, AppInfo.GetGold());
		// Each tool acts as soon as its object is created.
		new GameObject("Unlocker", typeof(UnlockEpochs));
		Assert.False(AppInfo.IsEpochLocked(2));
		Assert.False(AppInfo.IsEpochLocked(3));
		new GameObject("Gold", typeof(AddGold));
		// AddGold puts 9999 on top of the cleared 250.
		Assert.Equal(250 + 9999, AppInfo.GetGold());
	}
}
