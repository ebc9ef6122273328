using UnityEngine;

/// <summary>
/// Script responsible for handling an indicidual equipment slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without equipment the item is handed back unchanged, and observedItem reads null.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
