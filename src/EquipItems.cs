using UnityEngine;

/// <summary>
/// Example script showing how to equip the specified items.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// The id of the item to equip.
	/// </summary>

	public int[] itemIDs;

	void Start ()
	{
		// A null or empty list equips nothing, yet the component still removes itself.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			var equip = GetComponent<InvEquipment>();
			if (equip == null) equip = gameObject.AddComponent<InvEquipment>();

			// Random.Range with ints excludes the max, so quality is 0 to 11.
			int qualCount = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				// Try to find this item
				var id = itemIDs[i];
				var baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					// Create the new item
					var item  = new InvGameItem(id, baseItem);

					// Assign a random quality to this item
					item.quality = (InvGameItem.Quality)Random.Range(0, qualCount);

					// Randomize its level
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

					// Equip this item
					equip.Equip(item);
				}
				else
				{
					Debug.LogWarning("Can't resolve the item ID of " + id);
				}
			}
		}
		// Removes only this component after one run; the InvEquipment stays.
		Destroy (this);
	}
}
