using UnityEngine;

/// <summary>
/// Equipment of a character: one item a slot, shown on the attachment points of that slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equipment")]
public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[System.Enum.GetValues(typeof(InvBaseItem.Slot)).Length];

	/// <summary>
	/// Equip the item in its own slot, returning the item it replaces.
	/// </summary>

	public InvGameItem Equip (InvGameItem item) { return Replace(item.baseItem.slot, item); }

	/// <summary>
	/// Put the item in the slot and return what was there. An item of another slot is handed back unchanged.
	/// </summary>

	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;

		InvGameItem prev = mItems[(int)slot];
		mItems[(int)slot] = item;

		foreach (var point in GetComponentsInChildren<InvAttachmentPoint>())
			if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		return prev;
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot) { return mItems[(int)slot]; }
}
