using UnityEngine;

/// <summary>
/// Example script showing how to equip a random item on click.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Draws only from the first database's items.
		var list = InvDatabase.list[0].items;
		if (list.Count == 0) return;

		int qualCount = 12;

		// The int Range max is exclusive, so index is always a valid position.
		int index = Random.Range(0, list.Count);

		// Create a new item of a random quality
		var baseItem = list[index];
		// The id given is the list index.
		var item = new InvGameItem(index, baseItem);

		// Assign a random quality to it
		item.quality = (InvGameItem.Quality)Random.Range(0, qualCount);

		// Randomize its level
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip it
		equipment.Equip(item);
	}
}
