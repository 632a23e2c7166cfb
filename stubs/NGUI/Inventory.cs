// A plain stand-in for the items of NGUI's inventory example (InvBaseItem, InvGameItem, InvDatabase,
// InvEquipment): item templates in a database, items made from them, and the equipment that wears them.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>An item template: its id, name, the slot it is worn in, its level range and the model shown when worn.</summary>
[Serializable]
public class InvBaseItem {
	public enum Slot {
		None,
		Weapon,
		Shield,
		Body,
		Head,
	}

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 1;
	public GameObject attachment;
}

/// <summary>An item made from a template, with its quality and level.</summary>
public class InvGameItem {
	public enum Quality {
		Broken,
		Worn,
		Plain,
		Sturdy,
		Fine,
		Polished,
		Tempered,
		Masterwork,
		Runed,
		Blessed,
		Heroic,
		Mythic,
	}

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem) {
		this.id = id;
		this.baseItem = baseItem;
	}

	public string name {
		get { return baseItem.name; }
	}
}

/// <summary>A database of item templates; the enabled ones are listed in order.</summary>
public class InvDatabase : MonoBehaviour {
	public static readonly List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable() {
		list.Add(this);
	}

	void OnDisable() {
		list.Remove(this);
	}

	public static InvBaseItem FindByID(int id) {
		foreach (InvDatabase db in list) {
			foreach (InvBaseItem item in db.items) {
				if (item.id == id) return item;
			}
		}
		return null;
	}
}

/// <summary>What a character wears, one item per slot; a worn item's model hangs on the attachment point of its slot.</summary>
public class InvEquipment : MonoBehaviour {
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item) {
		return Replace(item.baseItem.slot, item);
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) {
		InvGameItem item;
		items.TryGetValue(slot, out item);
		return item;
	}

	// Puts the item in the slot and returns the one it held; an item of another slot is handed back.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item) {
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem prev = GetItem(slot);
		items[slot] = item;
		// The attachment points (InvAttachmentPoint) are the game's scripts, built after the stand-ins:
		// found by their type's name, their slot read and Attach called through reflection.
		foreach (MonoBehaviour point in GetComponentsInChildren<MonoBehaviour>(true)) {
			Type t = point.GetType();
			if (t.Name != "InvAttachmentPoint" || !Equals(t.GetField("slot").GetValue(point), slot)) continue;
			t.GetMethod("Attach").Invoke(point, new object[] { item != null ? item.baseItem.attachment : null });
		}
		return prev;
	}
}
