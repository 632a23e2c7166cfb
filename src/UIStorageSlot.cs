using UnityEngine;

/// <summary>
/// Free-standing item slot that isn't associated with an atlas and can only hold items of specific types.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// Index into the storage; defaults to the first slot.
	/// </summary>
	public int slot = 0;

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no storage the offered item is returned unchanged to the caller.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
