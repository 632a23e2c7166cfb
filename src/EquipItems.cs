using UnityEngine;

/// <summary>
/// Example script showing how to create inventory items and save them inside the equipment script.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// Null or empty itemIDs equip nothing; either way the script removes itself after this one
		// pass.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			// Adds InvEquipment when none exists, so the script works on a bare object.
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();

			// Integer Random.Range excludes the maximum, so qualities 0 through 11 are drawn.
			int itemMaxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];

				// Unknown ids only log a warning and are skipped.
				InvBaseItem template = InvDatabase.FindByID(id);

				// Template is valid
				if (template != null)
				{
					// Create a new item
					InvGameItem item = new InvGameItem(id, template);

					// Give it a random quality of magic (subjective, I know)
					item.quality = (InvGameItem.Quality)UnityEngine.Random.Range(0, itemMaxQuality);

					// It's a good idea to randomize item levels instead of having all crafted items be the same level.
					item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);

					// Finally, add the item to the equipment
					equipment.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// This script is no longer needed
		Destroy(this);
	}
}
