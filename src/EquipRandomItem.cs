using UnityEngine;

/// <summary>
/// Example script showing how to create a specified item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null)
			return;
		
		// Get the item database associated with this item
		var items = InvDatabase.list[0].items;
		// Expects InvDatabase.list to hold at least one database; an empty item list equips
		// nothing.
		if (items.Count == 0)
			return;

		// For the same of example, let's equip a random item
		int itemMaxQuality = 12;
		int index = Random.Range(0, items.Count);
		InvBaseItem template = items[index];
		// The list index is passed as the item id.
		InvGameItem item = new InvGameItem(index, template);
		item.quality = (InvGameItem.Quality)Random.Range(0, itemMaxQuality);
		item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);

		// Equip this item
		equipment.Equip(item);
	}
}
