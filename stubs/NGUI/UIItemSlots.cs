// A plain stand-in for the slots of NGUI's inventory example (UIItemSlot, UIItemStorage): a slot shows the
// item it observes and a tap swaps it with the item carried.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A slot showing an item's name; a tap puts down the carried item and picks up the one the slot held.</summary>
public abstract class UIItemSlot : MonoBehaviour {
	public UILabel label;

	static InvGameItem carried;

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick() {
		carried = Replace(carried);
	}

	void Update() {
		InvGameItem item = observedItem;
		if (label != null) label.text = item != null ? item.name : "";
	}
}

/// <summary>A store of items by slot number.</summary>
public class UIItemStorage : MonoBehaviour {
	readonly Dictionary<int, InvGameItem> items = new Dictionary<int, InvGameItem>();

	public InvGameItem GetItem(int slot) {
		InvGameItem item;
		items.TryGetValue(slot, out item);
		return item;
	}

	public InvGameItem Replace(int slot, InvGameItem item) {
		InvGameItem prev = GetItem(slot);
		items[slot] = item;
		return prev;
	}
}
